using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// This class help to manage the behavior of a TabControl and its corresponding ListBox
    /// It helps to synchronize the two controls, it takes the input of the tabControl and the listbox control
    /// and work out all the logic (which means we don't need to do it manually when switch the page)
    /// </summary>
    public class TabControlManager
    {
        private ListBox _lstBox = null;
        private TabControl _tabControl = null;
        private bool _changedByCode;
        private Dictionary<int, TabPage> _tabPageIDs;

        /// <summary>
        /// Constructor
        /// each tab page of the TabControl will show as a list item in the list box
        /// This class will help to synchronize the behavior of the two controls
        /// </summary>
        /// <param name="tabControl">the tabcontrol instance</param>
        /// <param name="lstBox">the listbox instance</param>
        /// <param name="tabPageIDs">tab's IDs</param>
        public TabControlManager(TabControl tabControl, ListBox lstBox,
            Dictionary<int, TabPage> tabPageIDs)
        {
            _tabControl = tabControl;
            _lstBox = lstBox;
            _tabPageIDs = tabPageIDs;

            // Flat buttons with a fixed 0 by 1 item size hide the tab strip, leaving the list box
            // as the page selector.
            _tabControl.Appearance = TabAppearance.FlatButtons;
            _tabControl.ItemSize = new Size(0, 1);
            _tabControl.SizeMode = TabSizeMode.Fixed;
            
            _lstBox.SelectionMode = SelectionMode.One;

            int i = 0;
            int count = tabControl.TabPages.Count;
            _lstBox.SuspendLayout();
            // The list is rebuilt from the tab pages, so list item i always matches tab page i.
            _lstBox.Items.Clear();
            for (i = 0; i < count; i++)
            {
                _lstBox.Items.Add(tabControl.TabPages[i].Text);
            }
            _lstBox.ResumeLayout();

            _lstBox.SelectedIndexChanged += new EventHandler(_lstBox_SelectedIndexChanged);
            // DrawItem is raised only when the list box's DrawMode is owner-draw, which this class
            // does not set.
            _lstBox.DrawItem += new DrawItemEventHandler(_lstBox_DrawItem);
            _tabControl.SelectedIndexChanged += new EventHandler(_tabControl_SelectedIndexChanged);
        }

        /// <summary>
        /// Set the active page index of the tab control
        /// </summary>
        /// <param name="pageIndex"></param>
        public void SetActivePage(int pageIndex)
        {
            // Out-of-range indexes are ignored.
            if (pageIndex < 0 || pageIndex >= _tabControl.TabPages.Count)
            {
                return;
            }

            // Both controls are set with the flag raised so neither handler echoes the change
            // back. The previous flag value is restored afterwards.
            bool flag = _changedByCode;
            _changedByCode = true;
            try
            {
                _tabControl.SelectedIndex = pageIndex;
                _lstBox.SelectedIndex = pageIndex;
            }
            finally
            {
                _changedByCode = flag;
            }
        }

        /// <summary>
        /// Set the active page index by the page ID
        /// </summary>
        /// <param name="pageID"></param>
        public void SetActivePageByID(int pageID)
        {
            // The index is -1 for an unknown ID, and the active page is then left unchanged.
            int pageIndex = GetPageIndexByID(pageID);
            if (pageIndex >= 0)
            {
                SetActivePage(pageIndex);
            }
        }

        /// <summary>
        /// Get the page index by page ID.
        /// By default, the index is the same as ID. And this function helps to get it. IDs are stored in a dictionary
        /// </summary>
        /// <param name="pageID"></param>
        /// <returns></returns>
        private int GetPageIndexByID(int pageID)
        {
            int index = -1;
            TabPage page = null;
            // An unknown ID leaves page null. No tab page equals null, so the result is -1. The
            // index is the page's position in TabPages, not the ID value.
            if (_tabPageIDs != null && _tabPageIDs.ContainsKey(pageID))
            {
                page = _tabPageIDs[pageID];
            }

            int i = 0;
            foreach (TabPage p in _tabControl.TabPages)
            {
                if (p == page)
                {
                    index = i;
                    break;
                }
                i++;
            }

            return index;
        }

        //selected index change event handler for the list box
        private void _lstBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                int index = _lstBox.SelectedIndex;
                if (index >= 0)
                {
                    // Raised before the tab index is set so the tab control's handler returns
                    // early instead of writing back to the list.
                    _changedByCode = true;

                    _tabControl.SelectedIndex = index;
                    _lstBox.Focus();
                    _lstBox.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            // The flag is cleared on every path, including after an exception has been shown.
            _changedByCode = false;
        }

        //selected index changed event for the tab control
        private void _tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                int index = _tabControl.SelectedIndex;
                if (index >= 0)
                {
                    _changedByCode = true;
                    _lstBox.SelectedIndex = index;
                    _lstBox.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _changedByCode = false;
        }

        //draw the list items with special appearance
        //if the list item is hightlight, we can use background color and font color.
        private void _lstBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            int indent = 6;
            try
            {
                Rectangle bounds = e.Bounds;
                Graphics g = e.Graphics;
                string value = _lstBox.Items[e.Index].ToString();

                if (e.Index == _lstBox.SelectedIndex)
                {
                    //If the item is highlighted, we can use the back color and fore color for this item
                    HighlightItemDrawer.DrawItem(g, bounds, _lstBox.Font, _lstBox.ForeColor,
                        _lstBox.BackColor, value, indent);
                }
                else
                {   //Otherwise, we can use the default back color and fore color defined for the control.
                    e.DrawBackground();

                    int x = bounds.X + indent;
                    // y is the vertical centre of the item. The text is centred on it and indented
                    // 6 pixels from the left edge.
                    int y = bounds.Y + bounds.Height / 2;

                    //to handle the multi-line issue, set a clip region for text drawing
                    using (ClipRegionSetter clip = new ClipRegionSetter(g, bounds))
                    {
                        // The clip keeps text that is taller than the item from drawing into
                        // neighbouring items.
                        UtilDrawing.DrawTextCenterAtY(g, value, x, y, _lstBox.ForeColor, _lstBox.Font);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
