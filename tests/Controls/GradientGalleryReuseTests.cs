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
    /// updates the gallery's drop-down, which must still hold the preset picker afterwards.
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
    }
}
