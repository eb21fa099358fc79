using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using valsaVia.Domain;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class DisplaySizeEditTests
    {
        /// <summary>
        /// A name typed into a display size's cell changes only that row; a reset of the whole list
        /// while the cell was being saved made the grid save it again, until the stack overflowed.
        /// </summary>
        [Fact]
        public void EditedNameCellChangesOnlyItsRow()
        {
            using (Form frm = new Form())
            {
                DisplaySizesControl control = new DisplaySizesControl();
                frm.Controls.Add(control);
                DisplaySizes sizes = new DisplaySizes();
                sizes.AddItem(new DisplaySize("720p", 1280, 720));
                sizes.AddItem(new DisplaySize("1080p", 1920, 1080));
                control.SetData(sizes);
                frm.Show();
                DataGridView grid = control.Controls.Find("_gridSizes", true).OfType<DataGridView>().Single();
                ListChangedType? change = null;
                ((BindingSource)grid.DataSource).ListChanged += (s, e) => change = e.ListChangedType;

                grid.Rows[1].Cells[0].Value = "Wall";

                Assert.Equal(ListChangedType.ItemChanged, change);
                control.GetData(sizes);
                Assert.Equal("Wall", sizes[1].Name);
            }
        }
    }
}
