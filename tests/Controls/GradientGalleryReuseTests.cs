using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;
using static valsaVia.Tests.Controls.PropertyDialogHarness;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// The gradient gallery of the reused Shape Properties dialog: each Load of its gradient panel
    /// updates the gallery's drop-down, which must still hold the preset picker afterwards and show
    /// it whole in its row.
    /// </summary>
    public class GradientGalleryReuseTests
    {
        /// <summary>
        /// Shows a gradient panel with the given number of presets in the form; its gallery button.
        /// </summary>
        private static SelectGalleryItemButton ShowGallery(Form form, int presets)
        {
            Gradients gradients = new Gradients();
            for (int i = 0; i < presets; i++)
                gradients.AddItem(new GradientGalleryItem { Name = "g" + i });
            UCGradientColor panel = new UCGradientColor();
            panel.Init(gradients);
            form.Controls.Add(panel);
            form.Show();
            return Find<SelectGalleryItemButton>(panel, "_btnGradients");
        }

        [Fact]
        public void GalleryDropDownKeepsItsPickerWhenThePanelLoadsAgain()
        {
            using (Form form = new Form())
            {
                // The first Load fills the drop-down.
                SelectGalleryItemButton gallery = ShowGallery(form, 2);
                using (ContextMenuStrip menu = gallery.DropDownControl)
                {
                    Control picker = ((ToolStripControlHost)menu.Items[0]).Control;

                    // The Load of the dialog shown again.
                    gallery.UpdateContent();

                    Assert.Same(menu, picker.Parent);
                }
            }
        }

        [Fact]
        public void GalleryPickerFillsItsRowInEveryOpening()
        {
            using (Form form = new Form())
            {
                SelectGalleryItemButton gallery = ShowGallery(form, 7);
                using (ContextMenuStrip menu = gallery.DropDownControl)
                {
                    ToolStripControlHost row = (ToolStripControlHost)menu.Items[0];
                    // The first opening, then one after the Load of the dialog shown again.
                    for (int opening = 0; opening < 2; opening++)
                    {
                        if (opening > 0)
                            gallery.UpdateContent();
                        menu.Show(gallery, 0, gallery.Height);
                        Assert.Equal(row.Bounds, row.Control.Bounds);
                        menu.Close();
                    }
                }
            }
        }
    }
}
