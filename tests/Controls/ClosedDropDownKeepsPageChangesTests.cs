using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;
using static valsaVia.Tests.Controls.PropertyDialogHarness;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// A drop-down of a Shape Properties page closed without a pick raises DataUnchanged; the
    /// page's earlier change must stay unsaved (dirty), or the dialog's OK applies nothing.
    /// </summary>
    public class ClosedDropDownKeepsPageChangesTests
    {
        [Fact]
        public void LineWidthStaysChangedAfterColorDropDownClosedWithoutPick()
        {
            using (Form form = new Form())
            {
                UCLineSettings line = new UCLineSettings();
                form.Controls.Add(line);
                form.CreateControl();
                line.SetData(new OutlineSettings());
                line.StartInput();

                Find<NumericUpDown>(line, "_spinWidth").Value = 6;
                SelectColorButton color = Find<SelectColorButton>(line, "_btnColor");
                color.DropDownControl.Show(color, new Point(0, color.Height));
                color.DropDownControl.Close(ToolStripDropDownCloseReason.Keyboard);

                Assert.True(line.IsDirty);
            }
        }
    }
}
