using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using valsaVia.Controls;
using valsaVia.Domain;
using valsaVia.Interface;
using valsaVia.Render;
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

        /// <summary>
        /// A custom category with several items offers them in its list as the tool groups do; the
        /// pick becomes the category's default, shows on its button and is the item drawn next.
        /// </summary>
        [Fact]
        public void CustomCategoryListPicksTheItemToDraw()
        {
            CustomToolItemCategories items = new CustomToolItemCategories();
            CustomToolItemCategory category = items.CheckCategoryByName("MyTools");
            foreach (Color color in new[] { Color.Red, Color.Blue })
            {
                ShapeRectangle shape = new ShapeRectangle();
                shape.SetData(new RectangleF(10, 10, 200, 200));
                shape.StyleSettings.FillSettings.FillType = FillType.Color;
                shape.StyleSettings.FillSettings.Color = SimpleColor.FromDotNetColor(color);
                category.AddItem(new CustomToolItem(color.Name, PersistHelper.PersistShapeToString(shape)));
            }
            using (Form frm = new Form())
            {
                MainToolboxControl toolbox = new MainToolboxControl();
                frm.Controls.Add(toolbox);
                ToolBoxManager manager = new ToolBoxManager(toolbox);
                CustDrawItemManager custom = new CustDrawItemManager(items);
                custom.SetupButtonsResource();
                manager.ExtendedButtonsManager = custom;
                manager.UpdateExtendedButtons();
                frm.Show();
                CustomToolItem drawn = null;
                manager.SelectedButtonChanged += (s, e) => drawn = e.Data.CustomToolItem;

                ToolStrip strip = (ToolStrip)toolbox.Controls[0];
                ToolStripSplitButton split = strip.Items[strip.Items.Count - 1] as ToolStripSplitButton;
                Assert.NotNull(split);
                Assert.Equal(2, split.DropDownItems.Count);
                split.DropDownItems[1].PerformClick();

                Assert.Equal("Blue", drawn.Name);
                Color centre = ((Bitmap)split.Image).GetPixel(12, 12);
                Assert.True(centre.B > 200 && centre.R < 60, "button: " + centre);
            }
        }
    }
}
