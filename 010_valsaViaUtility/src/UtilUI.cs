/*
 * Static Windows Forms helpers that act directly on the controls passed in and keep no state
 * between calls. They position and centre controls, size the last grid column and combo
 * drop-downs, and scroll grids and scroll bars. Others set text direction, insert text at the
 * caret or selection, reorder list items, and manage menu items and NumericUpDown ranges. Many
 * return early on a null control. HCenterControls' container, EnsureVisibleRow, both
 * ConfigTextDirection overloads, ConfigTextDirectionOnInput, the Scroll methods and ClampToRange
 * need non-null arguments.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilUI
    {
        /// <summary>
        /// Pixel gap used by the HCenterControls overload that takes no gap.
        /// </summary>
        private const int DefaultControlGap = 13;

        /// <summary>
        /// Sets only Left; vertical placement is untouched. Example: a 300-wide container with no
        /// padding, two 100-wide controls and gap 13 give a total of 213, so the first control is
        /// placed at (300 - 213) / 2 = 43 and the second at 43 + 100 + 13 = 156. When the row is
        /// wider than the container, left goes negative and the row overhangs both sides.
        /// </summary>
        public static void HCenterControls(int gap, Control container, params Control[] controls)
        {
            int containerWidth = container.Width - container.Padding.Left - container.Padding.Right;

            int totalWidth = 0;
            int i;
            int count = (controls == null ? 0 : controls.Length);
            if (count <= 0)
            {
                return;
            }

            for (i = 0; i < count; ++i)
            {
                if (controls[i] != null)
                {
                    totalWidth += controls[i].Width;
                }
            }
            // Gaps are counted for every slot, including null entries, matching the loop below,
            // which adds a gap after a null slot too.
            totalWidth += (count - 1) * gap;

            int left = (containerWidth - totalWidth) / 2 + container.Padding.Left;
            for (i = 0; i < count; ++i)
            {
                if (controls[i] != null)
                {
                    controls[i].Left = left;
                    left += controls[i].Width;
                }
                left += gap;
            }
        }

        public static void HCenterControls(Control container, params Control[] controls)
        {
            UtilUI.HCenterControls(UtilUI.DefaultControlGap, container, controls);
        }

        /// <summary>
        /// Uses the full Width and Height, not the client area or padding. Integer division drops
        /// half a pixel when a difference is odd.
        /// </summary>
        public static void CenterControlIn(Control container, Control control)
        {
            if (container != null && control != null)
            {
                int x = (container.Width - control.Width) / 2;
                int y = (container.Height - control.Height) / 2;
                control.Location = new Point(x, y);
            }
        }

        /// <summary>
        /// Matches DeviceName case-insensitively. A null or empty name, or no match, gives the
        /// primary screen.
        /// </summary>
        public static Screen FindScreenByName(string name)
        {
            if (Screen.AllScreens == null || string.IsNullOrEmpty(name))
            {
                return Screen.PrimaryScreen;
            }

            foreach (Screen screen in Screen.AllScreens)
            {
                if (string.Equals(screen.DeviceName, name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return screen;
                }
            }
            return Screen.PrimaryScreen;
        }

        public static void AutoResizeLastColumn(DataGridView grid, int minWidth)
        {
            // At least 24 pixels are always kept for a vertical scroll bar, whether or not one is
            // showing.
            int vsbWidth = SystemInformation.VerticalScrollBarWidth > 24 ? SystemInformation.VerticalScrollBarWidth : 24;
            if (grid == null || grid.Columns.Count <= 0)
            {
                return;
            }

            int numCols = grid.Columns.Count;
            int totalWidth = 0;
            for (int ix = 0; ix < numCols - 1; ix++)
            {
                totalWidth += grid.Columns[ix].Width;
            }

            // now, we know the total width sans the last column, we can work out the real widths for the columns
            int allowedLastWidth = grid.Width - totalWidth - vsbWidth;
            // If the room left is not above minWidth, the column keeps its current width rather
            // than being set to minWidth. Example: a 500-wide grid, 300 for the other columns and
            // 24 reserved gives 176.
            if (allowedLastWidth > minWidth)
            {
                grid.Columns[numCols - 1].Width = allowedLastWidth;
            }
        }

        /// <summary>
        /// Scrolls as little as possible: a row above the view becomes the top row, and a row below
        /// becomes the bottom row. With rows 10 to 14 visible (first 10, five displayed), row 20
        /// sets the first row to 20 - 5 + 1 = 16. DisplayedRowCount(false) counts only fully shown
        /// rows, so a partly visible bottom row is treated as below the view.
        /// </summary>
        public static void EnsureVisibleRow(DataGridView grid, int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= grid.RowCount)
            {
                return;
            }

            int numDisplayableRows = grid.DisplayedRowCount(false);
            int firstDisplayableRow = grid.FirstDisplayedScrollingRowIndex;

            if (rowIndex < firstDisplayableRow)
            {
                grid.FirstDisplayedScrollingRowIndex = rowIndex;
            }
            else if (rowIndex >= (firstDisplayableRow + numDisplayableRows))
            {
                grid.FirstDisplayedScrollingRowIndex = rowIndex - numDisplayableRows + 1;
            }
        }

        public static void ConfigTextDirection(TextBox txtBox)
        {
            // Follows the current culture, not the input language; a left-to-right culture gives
            // Inherit, not No.
            txtBox.RightToLeft = CultureInfo.CurrentCulture.TextInfo.IsRightToLeft ? RightToLeft.Yes : RightToLeft.Inherit;
        }

        public static void ConfigTextDirection(TextBox txtBox, TextRightToLeft rtl)
        {
            // None and any unlisted value give Inherit, which is how a None from
            // DecideTextRightToLeft is applied.
            switch (rtl)
            {
                case TextRightToLeft.RightToLeft:
                    txtBox.RightToLeft = RightToLeft.Yes;
                    break;
                case TextRightToLeft.NotRightToLeft:
                    txtBox.RightToLeft = RightToLeft.No;
                    break;
                default:
                    txtBox.RightToLeft = RightToLeft.Inherit;
                    break;
            }
        }

        public static void ConfigTextDirectionOnInput(TextBox txtBox)
        {
            bool rltText = false;
            // Uses the active keyboard layout, so the direction can follow the user's typing
            // language rather than the culture.
            InputLanguage lang = InputLanguage.CurrentInputLanguage;
            if (lang != null)
            {
                rltText = lang.Culture.TextInfo.IsRightToLeft;
            }
            txtBox.RightToLeft = rltText ? RightToLeft.Yes : RightToLeft.Inherit;
        }

        /// <summary>
        /// Inserts at the caret and ignores any selection length, so selected text is kept, not
        /// replaced. The caret ends just after the new character.
        /// </summary>
        public static void InsertCharToTextBox(TextBox txtBox, char c)
        {
            if (txtBox == null)
            {
                return;
            }

            int pos = txtBox.SelectionStart;
            string str = txtBox.Text;
            string strChar = c.ToString();
            if (string.IsNullOrEmpty(str))
            {
                txtBox.Text = strChar;
                txtBox.SelectionStart = 1;
            }
            else
            {
                // A caret at or past the end falls to the append branch, which gives the same text
                // as inserting at the end.
                if (pos >= 0 && pos < str.Length)
                {
                    txtBox.Text = str.Insert(pos, strChar);
                    txtBox.SelectionStart = pos + 1;
                }
                else
                {
                    txtBox.Text = str + strChar;
                    txtBox.SelectionStart = txtBox.Text.Length;
                }
            }
        }

        /// <summary>
        /// Replaces the current selection with text: in "hello world" with "world" selected (start
        /// 6, length 5), inserting "there" gives "hello there". By default the new text is then
        /// highlighted at 6 with length 5.
        /// </summary>
        public static void InsertTextToTextBox(TextBox textBox, string text, bool highLightAfterInsert = true)
        {
            if (textBox == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            string strText = textBox.Text;
            int textLength = text.Length;
            int selectStart = textBox.SelectionStart;
            int selectLength = textBox.SelectionLength;
            int pos = 0;
            // selectStart goes through ClampInt by reference with bounds 0 and the text length
            // before the length is cut to what remains after it.
            UtilValueRange.ClampInt(ref selectStart, 0, strText.Length);
            if (selectStart + selectLength > strText.Length)
            {
                selectLength = strText.Length - selectStart;
            }
            pos = selectStart;
            if (selectLength > 0)
            {
                strText = strText.Remove(pos, selectLength);
            }
            textBox.Text = strText.Insert(pos, text);
            if (highLightAfterInsert)
            {
                UtilUI.SelectText(textBox, pos, textLength);
            }
            else
            {
                textBox.SelectionLength = 0;
            }
        }

        /// <summary>
        /// A negative start leaves the selection unchanged; length is passed through unchecked.
        /// </summary>
        public static void SelectText(TextBox textBox, int start, int length)
        {
            if (textBox != null && start >= 0)
            {
                textBox.SelectionStart = start;
                textBox.SelectionLength = length;
            }
        }

        /// <summary>
        /// Out-of-range indexes or a null list give false; equal valid indexes give true without
        /// touching the items.
        /// </summary>
        public static bool SwapItems(ListBox lstBox, int index0, int index1)
        {
            if (lstBox == null || index0 < 0 || index0 >= lstBox.Items.Count || 
                index1 < 0 || index1 >= lstBox.Items.Count)
            {
                return false;
            }

            if (index0 == index1)
            {
                return true;
            }

            object tempObj = lstBox.Items[index0];
            lstBox.Items[index0] = lstBox.Items[index1];
            lstBox.Items[index1] = tempObj;
            return true;
        }

        public static void SelectListBoxItem(ListBox lstBox, int index)
        {
            if (lstBox == null)
            {
                return;
            }
            if (index >= 0 && index < lstBox.Items.Count)
            {
                lstBox.SelectedIndex = index;
            }
            else
            {
                // Any out-of-range index clears the selection instead of leaving it as it was.
                lstBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// DoubleBuffered is not public on ListBox, so it is set through reflection with NonPublic
        /// binding flags.
        /// </summary>
        public static void SetDoubleBuffer(ListBox control)
        {
            if (control != null)
            {
                typeof(ListBox).InvokeMember("DoubleBuffered",
                            BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                            null, control, new object[] { true });
            }
        }

        /// <summary>
        /// Existing items are cleared even when vItems is null. EndUpdate sits in finally so
        /// redrawing resumes even if adding an item throws.
        /// </summary>
        public static void PopulateComboBox(ComboBox cbox, List<string> vItems)
        {
            if (cbox == null)
            {
                return;
            }
            cbox.BeginUpdate();
            try
            {
                cbox.Items.Clear();
                if (vItems != null)
                {
                    foreach (string str in vItems)
                    {
                        cbox.Items.Add(str);
                    }
                }
            }
            finally
            {
                cbox.EndUpdate();
            }
        }

        /// <summary>
        /// Measures each non-blank item's text in the combo's font and widens the drop-down only
        /// when the widest text exceeds the combo width. For example, widest 180.3 against a width
        /// of 150 gives (int)(180.3 + 24) = 204. The drop-down width is never reduced here.
        /// </summary>
        public static void AutoUpdateDropDownWidth(ComboBox cbox)
        {
            if (cbox == null || cbox.Items.Count <= 0)
            {
                return;
            }

            Font font = cbox.Font;
            double rectWidth = 0.0;
            using (Graphics graph = cbox.CreateGraphics())
            {
                foreach (object item in cbox.Items)
                {
                    string strItem = (item == null ? string.Empty : item.ToString());
                    if (!string.IsNullOrWhiteSpace(strItem))
                    {
                        SizeF rect = graph.MeasureString(strItem, font);
                        if (rect.Width > rectWidth)
                        {
                            rectWidth = rect.Width;
                        }
                    }
                }
            }

            if (rectWidth > cbox.Width)
            {
                cbox.DropDownWidth = (int)(rectWidth + 24.0);
            }
        }

        /// <summary>
        /// Clamps the upper end to Maximum - viewHeight so the view stays within the content.
        /// Example: Minimum 0, Maximum 1000, viewHeight 200, Value 750 and delta 100 give 850,
        /// clamped to 800. The lower bound is applied last, so if Maximum - viewHeight is below
        /// Minimum the result is Minimum. A negative viewHeight counts as 0.
        /// </summary>
        public static void Scroll(VScrollBar vBar, int delta, int viewHeight)
        {
            int value = vBar.Value + delta;
            if (viewHeight < 0)
            {
                viewHeight = 0;
            }
            if (value > vBar.Maximum - viewHeight)
            {
                value = vBar.Maximum - viewHeight;
            }
            if (value < vBar.Minimum)
            {
                value = vBar.Minimum;
            }
            vBar.Value = value;
        }

        public static void Scroll(VScrollBar vBar, VerticalScrollDirection direction, int viewHeight)
        {
            // Moves one LargeChange per call; any direction other than Up scrolls down.
            int delta = direction == VerticalScrollDirection.Up ? -vBar.LargeChange : vBar.LargeChange;

            UtilUI.Scroll(vBar, delta, viewHeight);
        }

        /// <summary>
        /// Casting a double to decimal throws OverflowException for NaN, infinity or values outside
        /// decimal's range.
        /// </summary>
        public static void SetValueRange(NumericUpDown control, double minValue, double maxValue)
        {
            if (control != null)
            {
                control.Minimum = (decimal)minValue;
                control.Maximum = (decimal)maxValue;
            }
        }

        /// <summary>
        /// The value moved into the control's Minimum..Maximum, so assigning it to Value does not throw.
        /// </summary>
        public static decimal ClampToRange(NumericUpDown control, double value)
        {
            // Math.Min is applied before Math.Max, so Minimum wins if the bounds cross. Example:
            // Minimum 0, Maximum 10 and value 12.5 give 10.
            return (decimal)Math.Max((double)control.Minimum, Math.Min((double)control.Maximum, value));
        }

        public static void SetUnlimitedRange(NumericUpDown control)
        {
            if (control != null)
            {
                // Opens the range to the whole decimal span.
                control.Minimum = decimal.MinValue;
                control.Maximum = decimal.MaxValue;
            }
        }

        public static void SetMaxUnlimitedRange(NumericUpDown control)
        {
            if (control != null)
            {
                // Allows no negative values while leaving the top unbounded.
                control.Minimum = decimal.Zero;
                control.Maximum = decimal.MaxValue;
            }
        }

        public static void SetMaxUnlimitedRange(NumericUpDown control, double minValue)
        {
            if (control != null)
            {
                control.Minimum = (decimal)minValue;
                control.Maximum = decimal.MaxValue;
            }
        }

        /// <summary>
        /// Walking from the last item keeps the remaining indexes valid if disposing an item
        /// removes it from the collection. Clear then empties anything left. A null collection
        /// makes the loop start at -1, so nothing runs.
        /// </summary>
        public static void ClearMenuItems(ToolStripItemCollection menuItems)
        {
            for (int ix = ((menuItems == null) ? 0 : menuItems.Count) - 1; ix >= 0; --ix)
            {
                if (menuItems[ix] != null)
                {
                    menuItems[ix].Dispose();
                }
            }
            if (menuItems != null)
            {
                menuItems.Clear();
            }
        }

        /// <summary>
        /// Has an effect only when the item's DropDown is a ToolStripDropDownMenu.
        /// </summary>
        public static void SetShowImageMarginForDropDown(ToolStripMenuItem menuItem, bool showImageMargin)
        {
            ToolStripDropDownMenu menu = (menuItem == null ? null : menuItem.DropDown as ToolStripDropDownMenu);
            if (menu != null)
            {
                menu.ShowImageMargin = showImageMargin;
            }
        }

        /// <summary>
        /// Gives null for a null menu or an out-of-range index rather than throwing.
        /// </summary>
        public static ToolStripItem GetMenuItemByIndex(ContextMenuStrip menu, int index)
        {
            if (menu == null || index < 0 || index >= menu.Items.Count)
            {
                return null;
            }
            return menu.Items[index];
        }

        /// <summary>
        /// When afterItem is null, not in the menu, or the last item, the items are appended.
        /// Otherwise they go in order right after it: with afterItem at 2, A lands at 3 and B at 4.
        /// </summary>
        public static bool InsertMenuItemsAfter(ContextMenuStrip menu, ToolStripItem afterItem, List<ToolStripItem> items)
        {
            if (menu == null || items == null || items.Count <= 0)
            {
                return false;
            }

            int pos = menu.Items.IndexOf(afterItem);
            if (pos < 0 || pos == (menu.Items.Count - 1))
            {
                menu.Items.AddRange(items.ToArray());
            }
            else
            {
                foreach (var item in items)
                {
                    ++pos;
                    menu.Items.Insert(pos, item);
                }
            }

            return true;
        }

        /// <summary>
        /// All four edges are inclusive, and Right and Bottom lie one past the last pixel, so a
        /// point exactly on Right counts. Coordinates are in the parent's client space, like Left
        /// and Top.
        /// </summary>
        public static bool ContainsPoint(Control control, int x, int y)
        {
            return control != null &&
                   x >= control.Left &&
                   x <= control.Right &&
                   y >= control.Top &&
                   y <= control.Bottom;
        }

        public static TextRightToLeft DecideTextRightToLeft()
        {
            InputLanguage lang = InputLanguage.CurrentInputLanguage;
            // None means no input language was available, which keeps unknown apart from
            // left-to-right.
            TextRightToLeft rlt = TextRightToLeft.None;
            if (lang != null)
            {
                rlt = lang.Culture.TextInfo.IsRightToLeft ? TextRightToLeft.RightToLeft : TextRightToLeft.NotRightToLeft;
            }
            return rlt;
        }

        /// <summary>
        /// Same reflection approach as the ListBox overload, because Panel's DoubleBuffered is also
        /// not public.
        /// </summary>
        public static void SetDoubleBuffer(Panel panel)
        {
            if (panel != null)
            {
                typeof(Panel).InvokeMember("DoubleBuffered",
                            BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                            null, panel, new object[] { true });
            }
        }
    }
}
