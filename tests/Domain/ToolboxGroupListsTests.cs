using System.Reflection;
using System.Windows.Forms;

using valsaVia.Domain;
using Xunit;

namespace valsaVia.Tests.Domain
{
    public class ToolboxGroupListsTests
    {
        /// <summary>
        /// A click on the arrow of a tool group opens the group's list of tools; under Mono only the
        /// topmost split button of the vertical toolbox opened it.
        /// </summary>
        [Fact]
        public void EveryGroupArrowOpensItsList()
        {
            using (Form frm = new Form())
            {
                MainToolboxControl toolbox = new MainToolboxControl();
                frm.Controls.Add(toolbox);
                new ToolBoxManager(toolbox);
                frm.Show();
                ToolStrip strip = (ToolStrip)toolbox.Controls[0];
                int lists = 0;
                foreach (ToolStripItem item in strip.Items)
                {
                    ToolStripSplitButton split = item as ToolStripSplitButton;
                    if (split == null)
                    {
                        continue;
                    }
                    // the mouse on the group's arrow, in the strip's coordinates
                    MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, split.Bounds.Right - 3, split.Bounds.Top + split.Height / 2, 0);
                    foreach (string what in new[] { "OnMouseMove", "OnMouseDown" })
                    {
                        typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(strip, new object[] { e });
                    }
                    Assert.True(split.DropDown.Visible, split.Name);
                    split.HideDropDown();
                    lists++;
                }
                Assert.Equal(11, lists);
            }
        }
    }
}
