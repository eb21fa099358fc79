/*
 * Drives the recent-files drop-down from the domain controller's HistoryFileManager. The
 * constructor builds a fixed set of hidden slots, one per allowed history entry, followed by a
 * separator and a Clear History item, and fills them. The list is refreshed each time the
 * drop-down opens and after a file is added. Clicking a slot opens the file held in its Tag
 * through the domain controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Domain;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.App
{
    class HistoryMenuManager
    {
        private IDomainController _domainController;
        private ToolStripMenuItem _menuRecentFiles;
        private ToolStripMenuItem _menuClearHistory;
        private ToolStripSeparator _separatorClearHistory;

        /// <summary>
        /// Slot count. The constructor replaces it with HistoryFileManager.MaxCount before the
        /// slots are built, and UpdateMenuItems indexes that many drop-down items directly.
        /// </summary>
        private int _maxItemCount = 10;

        public HistoryMenuManager(IDomainController domainController, ToolStripMenuItem menuRecentFiles)
        {
            _domainController = domainController;

            _maxItemCount = _domainController.HistoryFileManager.MaxCount;

            _menuRecentFiles = menuRecentFiles;
            InitMenuItems();

            UpdateMenuItems();
            _menuRecentFiles.DropDownOpening += OnDropDownOpening;
        }

        #region public methods
        /// <summary>
        /// Adds through HistoryFileManager and redraws at once, so the menu is current even before
        /// it is next opened.
        /// </summary>
        public void AddFileToHistory(string file)
        {
            _domainController.HistoryFileManager.AddFileToHistory(file);
            UpdateMenuItems();
        }

        /// <summary>
        /// Fills the first slots with history entries in list order and hides the rest. Example:
        /// with 10 slots and 3 files, slots 0 to 2 show the files and hold them in Tag, while slots
        /// 3 to 9 are hidden with a null Tag. A null list counts as empty.
        /// </summary>
        public void UpdateMenuItems()
        {
            ToolStripMenuItem item = null;
            List<HistoryFileItem> items = _domainController.HistoryFileManager.GetHistoryFiles();
            int dataSize = items == null ? 0 : items.Count;

            int i;
            for (i = 0; i < _maxItemCount; i++)
            {
                // The first _maxItemCount drop-down items are the menu items created by
                // InitMenuItems, so this cast holds as long as nothing is inserted ahead of them.
                item = (ToolStripMenuItem)_menuRecentFiles.DropDownItems[i];
                if (i < dataSize)
                {
                    item.Text = items[i].DisplayName;
                    item.Visible = true;
                    item.Tag = items[i];
                }
                else
                {
                    item.Text = "";
                    item.Visible = false;
                    item.Tag = null;
                }
            }

            UpdateStatusForClearHistoryItems();
        }

        /// <summary>
        /// No Click handler is attached to this item here; it is exposed so it can be wired
        /// elsewhere.
        /// </summary>
        public ToolStripMenuItem ClearHistoryMenuItem
        {
            get
            {
                return _menuClearHistory;
            }
        }
        #endregion

        #region private methods
        private void InitMenuItems()
        {
            int num = _domainController.HistoryFileManager.MaxCount;
            _menuRecentFiles.DropDownItems.Clear();

            ToolStripItem item;
            // maximum history items
            ToolStripItem[] items = new ToolStripItem[_maxItemCount + 2];
            int i;
            for (i = 0; i < _maxItemCount; i++)
            {
                item = new ToolStripMenuItem();
                item.Click += OnItemClicked;
                item.Visible = false;
                items[i] = item;
            }

            // seperator line
            _separatorClearHistory = new ToolStripSeparator();
            items[i++] = _separatorClearHistory;

            // clear history menu
            _menuClearHistory = new ToolStripMenuItem(Properties.Resources.HistoryMenuManager_ClearHistory);
            _menuClearHistory.Image = Properties.Resources.history_delete;
            items[i++] = _menuClearHistory;
           
            _menuRecentFiles.DropDownItems.AddRange(items);

        }

        private void UpdateStatusForClearHistoryItems()
        {
            // Visibility follows HistoryFileManager.Count, so the separator and Clear History show
            // and hide together.
            if (_domainController.HistoryFileManager.Count > 0)
            {
                _separatorClearHistory.Visible = true;
                _menuClearHistory.Visible = true;
            }
            else
            {

                _separatorClearHistory.Visible = false;
                _menuClearHistory.Visible = false;
            }
        }

        #endregion

        #region event handlers
        void OnItemClicked(object sender, EventArgs e)
        {
            try
            {
                // get the file path and open it.
                ToolStripItem eSender = sender as ToolStripItem;
                if (eSender == null)
                {
                    return;
                }

                // Hidden slots carry a null Tag, so a click on one does nothing.
                HistoryFileItem item = eSender.Tag as HistoryFileItem;
                if (item == null)
                {
                    return;
                }

                string file = item.FilePath;
                _domainController.OpenFile(file);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnDropDownOpening(object sender, EventArgs e)
        {
            try
            {
                UpdateMenuItems();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }
}
