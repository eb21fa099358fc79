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
        [Fact]
        public void GalleryDropDownKeepsItsPickerWhenThePanelLoadsAgain()
        {
            Gradients gradients = new Gradients();
            gradients.AddItem(new GradientGalleryItem { Name = "one" });
            gradients.AddItem(new GradientGalleryItem { Name = "two" });
            using (Form form = new Form())
            {
                UCGradientColor panel = new UCGradientColor();
                panel.Init(gradients);
                form.Controls.Add(panel);
                // The first Load fills the drop-down.
                form.Show();
                SelectGalleryItemButton gallery = Find<SelectGalleryItemButton>(panel, "_btnGradients");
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
            Gradients gradients = new Gradients();
            for (int i = 0; i < 7; i++)
                gradients.AddItem(new GradientGalleryItem { Name = "g" + i });
            using (Form form = new Form())
            {
                UCGradientColor panel = new UCGradientColor();
                panel.Init(gradients);
                form.Controls.Add(panel);
                form.Show();
                SelectGalleryItemButton gallery = Find<SelectGalleryItemButton>(panel, "_btnGradients");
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
