using System.Linq;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class PageSizeEditTests
    {
        /// <summary>
        /// Tools > Options > Image Sizes > Paper size: a width that is no number is refused with a
        /// message, as the display sizes refuse it; the grid took it and then left the row out.
        /// </summary>
        [Fact]
        public void WidthThatIsNoNumberIsRefusedAndTheRowKept()
        {
            PageSizes sizes = new PageSizes();
            sizes.AddItem("Letter", 8.5, 11);
            sizes.AddItem("A4", 8.27, 11.69);
            int messages = MainWindowHarness.RunClosingMessageBoxes(() =>
            {
                using (Form frm = new Form())
                {
                    PageSizesControl control = new PageSizesControl();
                    frm.Controls.Add(control);
                    control.SetData(sizes);
                    frm.Show();
                    DataGridView grid = control.Controls.OfType<DataGridView>().Single();

                    // "abc" typed into Letter's width, then Enter.
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "abc";
                    grid.EndEdit();
                    control.GetData(sizes);
                }
            });

            Assert.Equal(1, messages);
            Assert.Equal(2, sizes.Count);
            Assert.Equal(8.5, sizes.FindSizeByName("Letter").Width);
        }
    }
}
