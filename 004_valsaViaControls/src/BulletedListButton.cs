/*
 * Implements a split drop-down button that edits a bulleted-list setting. It keeps a committed
 * value and a hover preview, and reports changes through the base class's DataChanged,
 * TransientDataChanged and DataUnchanged events. The drop-down is a ContextMenuStrip holding a
 * hosted UCBulletedLists control, a separator, a no-bullets item and an edit item. The menu is
 * rebuilt on every layout pass and refilled from SystemEnv each time it opens. Commits from the
 * hosted control, the base click, the no-bullets item or the edit dialog all go through
 * ProcessDataChanged. An _isDataChanged flag, cleared on opening, lets the close handler raise
 * DataUnchanged when nothing was committed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public class BulletedListButton : DropDownButton, IDataEventListener
    {
        /// <summary>
        /// _currentData is the committed value. _transientData is the preview shown while hovering.
        /// Both are created with the control, and OnLayout only recreates one that is
        /// null.
        /// </summary>
        private BulletedListSettings _currentData = new BulletedListSettings();
        private BulletedListSettings _transientData = new BulletedListSettings();

        private UCBulletedLists _bulletedListsControl = null;

        private ContextMenuStrip _menu = null;
        /// <summary>
        /// True once a commit has happened since the drop-down last opened; OnDropDownControlClosed
        /// reads it to decide whether to raise DataUnchanged, so ProcessDataChanged must set it
        /// before the menu closes.
        /// </summary>
        private bool _isDataChanged = false;
        /// <summary>
        /// Hover flags for the two plain menu items, set on the first MouseMove and cleared on
        /// MouseLeave, so each preview event fires once per entry and not on every mouse move.
        /// </summary>
        private bool _isMouseOnNoBulletsItem = false;
        private bool _isMouseOnEditItem = false;

        private ToolStripMenuItem _itemNoBullet = null;
        private ToolStripMenuItem _itemEditBullet = null;
        private ToolStripSeparator _itemSeparator = null;
        private ToolStripControlHost _itemChooseSymbol = null;


        public BulletedListButton() : base()
        {
            _bulletedListsControl = new UCBulletedLists();
            _bulletedListsControl.DataChanged += new System.EventHandler(OnDataChanged);
            _bulletedListsControl.DataUnchanged += new System.EventHandler(OnDataUnchanged);
            _bulletedListsControl.TransientDataChanged += new System.EventHandler(OnTransientDataChanged);

            _menu = new ContextMenuStrip();
            // Auto-sizing is off because UpdateMenuSize computes the menu width and height from
            // the hosted control and the item heights.
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;

            InitButton();
        }


        public void SetData(BulletedListSettings data)
        {
            // Copies into the existing committed object instead of replacing it, then overwrites
            // the preview with the new value so both start out equal.
            _currentData.CopyFrom(data);
            SynchronizeData();
        }

        public void GetData(BulletedListSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_currentData);
            }
        }

        public void GetTransientData(BulletedListSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(_transientData);
            }
        }


        #region properties

        /// <summary>
        /// Returns the internal preview object itself, not a copy as GetTransientData does, so
        /// holders see later hover changes.
        /// </summary>
        public override object TransientData
        {
            get
            {
                return _transientData;
            }
        }

        public override object CurrentData
        {
            get
            {
                return _currentData;
            }
            set
            {
                // Keeps the caller's object itself rather than copying it, so in-place edits such
                // as the no-bullets click also change that object; the preview is then
                // resynchronised from it.
                _currentData = value as BulletedListSettings;
                SynchronizeData();
            }
        }

        #endregion


        #region protected                
        protected override void OnDropDownControlOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // A new opening starts with no commit, so closing without one raises
                // DataUnchanged.
                _isDataChanged = false;

                SystemEnv env = SystemEnv.GetInstance();
                // The hosted control is reinitialised, given the current list collection from
                // SystemEnv and then the committed value, in that order, so the list is filled
                // before the current entry is set in it.
                _bulletedListsControl.Init();
                _bulletedListsControl.SetList(env.TextLists);
                _bulletedListsControl.SetCurrentData(_currentData);

                // The menu is resized on every opening so its size follows the hosted control's
                // current width.
                UpdateMenuSize();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void OnDropDownControlClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                base.OnDropDownControlClosed(sender, e);

                // Runs after the base close handling; a close that follows ProcessDataChanged sees
                // the flag set and reports nothing further.
                if (_isDataChanged == false)
                {
                    base.FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (_bulletedListsControl != null)
                {
                    _bulletedListsControl.Dispose();
                    _bulletedListsControl = null;
                }
                if (_menu != null)
                {
                    _menu.Dispose();
                    _menu = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every layout pass rebuilds the menu items and creates only a data object that is null,
        /// so values set earlier are kept on relayout.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // The drop-down is reassigned on each layout pass, and SetMenuItems then clears and
            // recreates every menu item and its handlers.
            this.DropDownControl = _menu;

            // init display data
            if (_currentData == null)
            {
                _currentData = new BulletedListSettings();
            }
            if (_transientData == null)
            {
                _transientData = new BulletedListSettings();
            }

            SetMenuItems();
        }

        protected override void OnBaseClicked(MouseEventArgs e)
        {
            // A left click on the main part of the button applies SystemEnv's default bulleted
            // list without opening the menu; false skips reading back from the hosted control,
            // because _currentData already holds the value and was just pushed to it.
            if (e.Button == MouseButtons.Left)
            {
                SystemEnv env = SystemEnv.GetInstance();
                _currentData.CopyFrom(env.TextLists.DefaultBulletedList);
                _bulletedListsControl.SetCurrentData(_currentData);
                ProcessDataChanged(false);
            }

            base.OnBaseClicked(e);
        }

        #endregion
        


        #region IDataEventListener Members

        public void OnDataChanged(object data)
        {
            try
            {
                // Check null - BulletedListsControl transient data is checked to be null when Transient Data Change happens.
                BulletedListSettings transientData = data as BulletedListSettings; 
                if (transientData != null)
                {
                    _transientData.CopyFrom(transientData);
                }
            }
            catch (Exception)
            {
                ;
            }

            // Raised even when the argument is null or not a BulletedListSettings, or when copying
            // throws, because the exception is caught and ignored; the preview is then left
            // unchanged.
            base.FireEvent_TransientDataChanged();
        }

        #endregion



        private void InitButton()
        {
            this.SplitButton = RibbonMenuButton.ESplitbutton.SPLITDROPDOWN;
            this.SplitDistance = 13;
            this.ImageLocation = RibbonMenuButton.EImageLocation.IMAGETOP;
        }

        private void SetMenuItems()
        {
            // Clearing first keeps the item order fixed across layout passes: hosted control,
            // separator, no bullets, edit.
            _menu.Items.Clear();

            // Choose Symbol
            _itemChooseSymbol = new ToolStripControlHost(_bulletedListsControl);
            _itemChooseSymbol.AutoSize = false;
            _itemChooseSymbol.Margin = new Padding(-7, 0, 2, 0);
            _menu.Items.Add(_itemChooseSymbol);

            // Separator
            _itemSeparator = new ToolStripSeparator();
            _menu.Items.Add(_itemSeparator);

            // None
            _itemNoBullet = new ToolStripMenuItem();
            _itemNoBullet.Visible = true;
            _itemNoBullet.MouseMove += OnBulletMenuItem_MouseMove;
            _itemNoBullet.MouseLeave += OnBulletMenuItem_MouseLeave;
            _itemNoBullet.Click += OnBulletMenuItem_Click;
            ConfigMenuItem(_itemNoBullet);
            _menu.Items.Add(_itemNoBullet);

            // Edit
            _itemEditBullet = new ToolStripMenuItem();
            _itemEditBullet.Visible = true;
            _itemEditBullet.MouseMove += OnBulletMenuItem_MouseMove;
            _itemEditBullet.MouseLeave += OnBulletMenuItem_MouseLeave;
            _itemEditBullet.Click += OnBulletMenuItem_Click;
            ConfigMenuItem(_itemEditBullet);
            _menu.Items.Add(_itemEditBullet);

            UpdateMenuSize();
        }

        private void UpdateMenuSize()
        {
            // Config all Items
            _itemChooseSymbol.Width = _bulletedListsControl.Width;
            // Every item, the separator included, is set to the hosted control's width, replacing
            // the width ConfigMenuItem gave the plain items.
            SetMenuItemWidth(_bulletedListsControl.Width);
            _menu.Width = _itemChooseSymbol.Width + _menu.Padding.Left + _menu.Padding.Right;

            // Height is the sum of each item's height and vertical padding plus the menu's own
            // padding. For example, a 120-high host, a 6-high separator and two 24-high items with
            // no item padding, inside a menu padded 2 at top and bottom, give 120+6+24+24+4 = 178.
            int h = 0;
            foreach (ToolStripItem item in _menu.Items)
            {
                h += item.Height + item.Padding.Top + item.Padding.Bottom;
            }
            h += _menu.Padding.Top + _menu.Padding.Bottom;
            _menu.Height = h;
        }

        private void SetMenuItemWidth(int width)
        {
            foreach (ToolStripItem item in _menu.Items)
            {
                item.Width = width;
            }
        }

        private void SynchronizeData()
        {
            if (_transientData != null)
            {
                // Makes the preview equal the committed value; called after every commit or set so
                // a stale hover preview does not outlive it.
                _transientData.CopyFrom(_currentData);
            }
        }

        private void ConfigMenuItem(ToolStripMenuItem item)
        {
            // Auto-sizing is off so the fixed 24-pixel height holds; the items have no text of
            // their own and get their look only from OnMenuItemPaint.
            item.AutoSize = false;
            item.Height = 24;
            item.Width = _bulletedListsControl.Width + 3;
            item.Paint += new PaintEventHandler(OnMenuItemPaint);
        }

        private void DrawItem(Graphics g, Rectangle r, Image img, string strText, Font ft, Color cr)
        {
            int zoom = 5; // hard-coded. When display DPI changes, this layout should change too. Consider font size.
            int x;
            int y;

            if (img != null)
            {
                // With an image, the image is drawn 5 px in and vertically centred, and the text
                // starts 4 px after it.
                x = r.X + zoom;
                y = r.Y + (r.Height - img.Height) / 2;

                g.DrawImage(img, x, y, img.Width, img.Height);
                x += (img.Width + 4);
            }

            else
            {
                // Without an image, the text starts where it would after a 16-wide image, so both
                // items line up. With r.X = 0 and a 16-wide image the text starts at 0+5+16+4 =
                // 25, the same as 0+(5+16+4).
                x = r.X + (zoom + 16 + 4);
            }

            UtilDrawing.DrawTextCenterAtY(g, strText, x, r.Y + r.Height / 2, cr, ft);
        }

        private void CollectDataFromUI()
        {
            _bulletedListsControl.GetCurrentData(_currentData);
        }

        private void UpdateTransientDataFromUI()
        {
            _bulletedListsControl.GetTransientData(_transientData);
        }

        private void ProcessDataChanged(bool collectData = true)
        {
            // Set first so the close that often follows this call does not also report
            // DataUnchanged.
            _isDataChanged = true;

            // True only when the hosted control holds the new value; callers that have already
            // written _currentData pass false so it is not overwritten from the control.
            if (collectData)
            {
                CollectDataFromUI();
            }
            SynchronizeData();
            // Listeners receive DataChanged only after the preview already matches the committed
            // value.
            base.FireEvent_DataChanged();
        }

        private void ConfigCurrentBulletedList()
        {
            bool bOK = false;
            using (FormEditBulletedList frm = new FormEditBulletedList(this, true)) //bAddNewList
            {
                SystemEnv env = SystemEnv.GetInstance();
                // The dialog edits a copy of the committed value and also the shared
                // character-code display format held by SystemEnv's text lists.
                frm.SetData(_currentData, env.TextLists.SymbolCharCodeDisplayFormat);

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    NumeralSystem charCodeFormat;
                    frm.GetData(_currentData, out charCodeFormat);
                    // On OK both the edited settings and the chosen format are written back; the
                    // format goes to the shared SystemEnv instance, not to this button.
                    env.TextLists.SymbolCharCodeDisplayFormat = charCodeFormat;

                    bOK = true;
                }
            }

            // Events are raised only after the dialog has been disposed; a cancelled dialog
            // reports DataUnchanged.
            if (bOK)
            {
                ProcessDataChanged(false);
            }
            else
            {
                base.FireEvent_DataUnchanged();
            }
        }



        #region UI Handlers
        private void OnBulletMenuItem_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (sender == _itemNoBullet)
                {
                    bool bOld = _isMouseOnNoBulletsItem;
                    _isMouseOnNoBulletsItem = true;

                    // Acts only on the transition into the item, which the MouseLeave handler
                    // makes possible again.
                    if (bOld != _isMouseOnNoBulletsItem)
                    {
                        // Hovering "no bullets" previews an empty setting by clearing the preview
                        // object in place.
                        _transientData.Clear();
                        base.FireEvent_TransientDataChanged();
                    }
                }
                else if (sender == _itemEditBullet)
                {
                    bool bOld = _isMouseOnEditItem;
                    _isMouseOnEditItem = true;

                    if (bOld != _isMouseOnEditItem)
                    {
                        // Hovering "edit" previews nothing, so listeners are told to drop any
                        // preview shown by an earlier hover.
                        base.FireEvent_DataUnchanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnBulletMenuItem_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (sender == _itemNoBullet)
                {
                    // Clearing the flag lets the next entry into the same item raise its preview
                    // event again.
                    _isMouseOnNoBulletsItem = false;
                }
                else if (sender == _itemEditBullet)
                {
                    _isMouseOnEditItem = false;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnBulletMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                BulletedListSettings settings = _currentData;

                if (sender == _itemNoBullet)
                {                    
                    // _currentData is changed in place, then _transientData is synchronised
                    // from it.
                    settings.Reset();
                    settings.BulletType = BulletType.NoBullet;

                    // false because the value was written straight into _currentData above and the
                    // hosted control does not hold it.
                    ProcessDataChanged(false);
                }
                // Editing
                else if (sender == _itemEditBullet)
                {                    
                    ConfigCurrentBulletedList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnMenuItemPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Image img = null;
                string strText = string.Empty;
                if (sender == _itemNoBullet)
                {
                    img = null;
                    strText = Properties.Resources.BulletedListButton_NoBullets;
                }

                else if (sender == _itemEditBullet)
                {
                    img = Properties.Resources.edit;
                    strText = Properties.Resources.BulletedListButton_Edit;
                }

                // The item's own clip rectangle is the drawing area, with the menu's font and text
                // colour.
                DrawItem(e.Graphics, e.ClipRectangle, img, strText, _menu.Font, _menu.ForeColor);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            try
            {
                // The commit is processed before closing, so the close handler sees _isDataChanged
                // set and adds no DataUnchanged.
                ProcessDataChanged();
                _menu.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnDataUnchanged(object sender, EventArgs e)
        {
            try
            {
                // Clears the flag and reports no change; the close that follows reaches
                // OnDropDownControlClosed with the flag still false.
                _isDataChanged = false;
                base.FireEvent_DataUnchanged();
                _menu.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                // Reads the hosted control's preview into _transientData before raising the event,
                // so listeners reading TransientData see the new value.
                UpdateTransientDataFromUI();
                base.FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }
        #endregion
    }
}
