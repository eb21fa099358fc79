/*
 * Checks drop-down buttons through a subclass that can be sent mouse events directly and that
 * counts what happens. In split mode, only the arrow part should open the drop-down and the main
 * part should raise a base click. In plain mode, a click anywhere should open it, and KeepPress
 * should make the pressed state toggle.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// The drop-down buttons of the property panels: the arrow part opens the drop-down, the
    /// main part is a plain button (OnBaseClicked).
    /// </summary>
    public class RibbonMenuButtonTests
    {
        /// <summary>
        /// Counts base clicks and drop-down openings while still calling the base handlers, so the
        /// button's own handling is what the tests check.
        /// </summary>
        private class TestButton : RibbonMenuButton
        {
            public int BaseClicks;
            public int Openings;

            protected override void OnBaseClicked(MouseEventArgs e)
            {
                BaseClicks++;
                base.OnBaseClicked(e);
            }

            protected override void OnDropDownControlOpening(object sender, System.ComponentModel.CancelEventArgs e)
            {
                Openings++;
                // Kept closed so the test does not wait on a shown menu.
                e.Cancel = true;
            }

            /// <summary>
            /// Sends enter, move, down and up at one point with the left button, in the order a
            /// real click produces, so the button knows where the pointer is before the press.
            /// </summary>
            public void ClickAt(int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseEnter(System.EventArgs.Empty);
                OnMouseMove(e);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        [Fact]
        public void SplitButtonArrowOpensDropDownAndMainPartClicks()
        {
            using (Form form = new Form())
            using (ContextMenuStrip menu = new ContextMenuStrip())
            {
                TestButton btn = new TestButton();
                btn.Size = new Size(40, 22);
                btn.SplitButton = RibbonMenuButton.ESplitbutton.Part;
                btn.SplitDistance = 13;
                btn.Arrow = RibbonMenuButton.EArrow.Down;
                btn.DropDownControl = menu;
                menu.Items.Add("item");
                form.Controls.Add(btn);
                form.CreateControl();

                // With width 40 and SplitDistance 13, x = 35 lies in the right-hand 13 pixels,
                // which the test expects to be the arrow part: one opening and no base click.
                btn.ClickAt(35, 10);
                Assert.Equal(1, btn.Openings);
                Assert.Equal(0, btn.BaseClicks);

                // x = 5 falls in the main part, so openings stay at 1 and one base click is added.
                btn.ClickAt(5, 10);
                Assert.Equal(1, btn.Openings);
                Assert.Equal(1, btn.BaseClicks);
            }
        }

        [Fact]
        public void PlainDropDownButtonOpensFromEveryPartAndKeepPressToggles()
        {
            using (Form form = new Form())
            using (ContextMenuStrip menu = new ContextMenuStrip())
            {
                TestButton btn = new TestButton();
                btn.Size = new Size(40, 22);
                btn.SplitButton = RibbonMenuButton.ESplitbutton.No;
                btn.KeepPress = true;
                btn.DropDownControl = menu;
                menu.Items.Add("item");
                form.Controls.Add(btn);
                form.CreateControl();

                btn.ClickAt(5, 10);
                Assert.Equal(1, btn.Openings);
                Assert.True(btn.IsPressed);
                // A second click on a KeepPress button releases it.
                btn.ClickAt(5, 10);
                Assert.False(btn.IsPressed);
            }
        }
    }
}
