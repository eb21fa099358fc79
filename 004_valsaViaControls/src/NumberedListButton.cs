/*
 * A split drop-down button for choosing numbered-list settings. It holds a committed settings
 * object (_currentData) and a preview copy (_transientData), and reports DataChanged,
 * DataUnchanged and TransientDataChanged to listeners. The drop-down is a ContextMenuStrip that
 * hosts a UCNumberedLists gallery above three owner-drawn items: no numbering, edit, and set
 * starting value. Every commit goes through ProcessDataChanged, which marks the change, copies the
 * committed data into the preview and then fires DataChanged. When the menu closes with no commit,
 * DataUnchanged is fired so listeners can drop a preview. The menu is built again on each layout
 * pass.
 */
namespace valsaVia.Controls {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using valsaVia.Interface;
    using valsaVia.Utility;
    using valsaVia.Controls.Properties;
    using valsaVia.Render;

    public class NumberedListButton : DropDownButton, IDataEventListener {
        public NumberedListButton() {
            // The gallery's events are wired once here, but its menu host is made in SetMenuItems,
            // and the menu becomes the drop-down only in OnLayout.
            _numberedListsControl = new UCNumberedLists();
            _numberedListsControl.DataChanged += OnDataChanged;
            _numberedListsControl.DataUnchanged += OnDataUnchanged;
            _numberedListsControl.TransientDataChanged += OnTransientDataChanged;

            _menu = new ContextMenuStrip();
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;

            InitButton();
        }

        public void SetData(NumberedListSettings data) {
            // Copies into the existing object instead of keeping the caller's reference, then
            // mirrors the result into the preview copy.
            _currentData.CopyFrom(data);
            SynchronizeData();
        }

        public override object TransientData {
            get { return _transientData; }
        }

        public override object CurrentData {
            set {
                // A value that is not a NumberedListSettings leaves _currentData null; OnLayout
                // puts a new default object in its place.
                _currentData = value as NumberedListSettings;
                SynchronizeData();
            }

            get { return _currentData; }
        }

        protected override void OnDropDownControlOpening(object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                // Clearing the flag at each opening lets the close handler know whether anything
                // was committed during this opening.
                _isDataChanged = false;

                SystemEnv env = SystemEnv.GetInstance();

                // The gallery is reset and reloaded from the environment's list collection on
                // every opening, then given the committed data, so it shows the current list
                // state.
                _numberedListsControl.Init();
                _numberedListsControl.SetList(env.TextLists);
                _numberedListsControl.SetCurrentData(_currentData);

                UpdateMenuSize();
            } catch (System.Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        protected override void OnDropDownControlClosed(object sender, ToolStripDropDownClosedEventArgs e) {
            try {
                base.OnDropDownControlClosed(sender, e);
                // DataUnchanged is raised only when nothing was committed while the menu was open.
                if (!_isDataChanged) {
                    FireEvent_DataUnchanged();
                }
            } catch (System.Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_numberedListsControl != null) {
                    _numberedListsControl.Dispose();
                    _numberedListsControl = null;
                }

                if (_menu != null) {
                    _menu.Dispose();
                    _menu = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu is rebuilt on every layout pass; only a settings object that is null is
        /// created, so current or transient data set earlier is kept.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent) {
            base.OnLayout(levent);
            this.DropDownControl = _menu;

            if (_currentData == null) {
                _currentData = new NumberedListSettings();
            }
            if (_transientData == null) {
                _transientData = new NumberedListSettings();
            }

            // Clears the items and makes new items and a new gallery host on every layout pass.
            SetMenuItems();
        }

        protected override void OnBaseClicked(MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                SystemEnv env = SystemEnv.GetInstance();
                // A left click on the main part applies the environment's default numbered list.
                // It passes false because the value is already in _currentData and must not be
                // overwritten by the gallery's selection.
                _currentData.CopyFrom(env.TextLists.DefaultNumberedList);
                _numberedListsControl.SetCurrentData(_currentData);
                ProcessDataChanged(false);
            }

            base.OnBaseClicked(e);
        }

        /// <summary>
        /// Updates only the preview copy, never the committed data. A settings object is copied
        /// whole; any other value is unboxed as a starting number. If that cast fails, the
        /// exception is ignored and TransientDataChanged still fires.
        /// </summary>
        public void OnDataChanged(object data) {
            try {
                NumberedListSettings past = data as NumberedListSettings;
                if (past == null) {
                    _transientData.StartingNumber = (int)data;
                } else {
                    _transientData.CopyFrom(past);
                }
            } catch (Exception) {
            }

            FireEvent_TransientDataChanged();
        }

        private void InitButton() {
            this.SplitButton = ESplitbutton.Right;
            this.SplitDistance = 13;
            this.ImageLocation = EImageLocation.AfterText;
        }

        private void SetMenuItems() {
            _menu.Items.Clear();

            _itemChooseSymbol = new ToolStripControlHost(_numberedListsControl);
            _itemChooseSymbol.AutoSize = false;
            // The negative left margin shifts the hosted gallery left inside the menu.
            _itemChooseSymbol.Margin = new Padding(-7, 0, 2, 0);

            _menu.Items.Add(_itemChooseSymbol);

            _itemSeparator = new ToolStripSeparator();
            _menu.Items.Add(_itemSeparator);

            // The three items have no Text; OnMenuItemPaint draws their labels. They share
            // handlers that branch on which item sent the event.
            _itemNoNumbering = new ToolStripMenuItem();
            _itemNoNumbering.Visible = true;
            _itemNoNumbering.MouseMove += OnBulletMenuItem_MouseMove;
            _itemNoNumbering.MouseLeave += OnBulletMenuItem_MouseLeave;
            _itemNoNumbering.Click += OnBulletMenuItem_Click;
            ConfigMenuItem(_itemNoNumbering);
            _menu.Items.Add(_itemNoNumbering);

            _itemEditNumbering = new ToolStripMenuItem();
            _itemEditNumbering.Visible = true;
            _itemEditNumbering.MouseMove += OnBulletMenuItem_MouseMove;
            _itemEditNumbering.MouseLeave += OnBulletMenuItem_MouseLeave;
            _itemEditNumbering.Click += OnBulletMenuItem_Click;
            ConfigMenuItem(_itemEditNumbering);
            _menu.Items.Add(_itemEditNumbering);

            _itemSetNumberingValue = new ToolStripMenuItem();
            _itemSetNumberingValue.Visible = true;
            _itemSetNumberingValue.MouseMove += OnBulletMenuItem_MouseMove;
            _itemSetNumberingValue.MouseLeave += OnBulletMenuItem_MouseLeave;
            _itemSetNumberingValue.Click += OnBulletMenuItem_Click;
            ConfigMenuItem(_itemSetNumberingValue);
            _menu.Items.Add(_itemSetNumberingValue);

            UpdateMenuSize();
        }

        private void UpdateMenuSize() {
            // Every item, including the separator, gets the gallery's width, which replaces the +3
            // width set in ConfigMenuItem. Width and height are set by hand because the menu has
            // AutoSize off.
            _itemChooseSymbol.Width = _numberedListsControl.Width;
            SetMenuItemWidth(_numberedListsControl.Width);
            _menu.Width = _itemChooseSymbol.Width + _menu.Padding.Left + _menu.Padding.Right;

            int height = 0;
            foreach (ToolStripItem item in _menu.Items) {
                // Example: item heights 150, 6, 24, 24 and 24 with no item padding, plus menu
                // padding of 2 at the top and 2 at the bottom, give 150 + 6 + 72 + 4 = 232.
                height += item.Height + item.Padding.Top + item.Padding.Bottom;
            }

            height += _menu.Padding.Top + _menu.Padding.Bottom;
            _menu.Height = height;
        }

        private void SetMenuItemWidth(int width) {
            foreach (object menuItem in _menu.Items) {
                (menuItem as ToolStripItem).Width = width;
            }
        }

        private void SynchronizeData() {
            // Makes the preview equal to the committed data. Nothing is copied while
            // _transientData is null.
            if (_transientData != null) {
                _transientData.CopyFrom(_currentData);
            }
        }

        private void ConfigMenuItem(ToolStripMenuItem item) {
            item.AutoSize = false;
            item.Height = 24;
            item.Width = _numberedListsControl.Width + 3;
            item.Paint += OnMenuItemPaint;
        }

        private static void DrawItem(Graphics g, Rectangle r, Image img, string strText, Font ft, Color cr) {
            int LEFT_MARGIN = 5;

            int xPos;
            int yPos;

            if (img != null) {
                xPos = r.X + LEFT_MARGIN;
                yPos = r.Y + (r.Height - img.Height) / 2;
                g.DrawImage(img, xPos, yPos, img.Width, img.Height);
                xPos += img.Width + 4;
            } else {
                // With no image, the text starts where it would start after a 16-pixel image, so
                // labels line up. Example: r.X = 0 gives 5 + 16 + 4 = 25 in both cases when the
                // image is 16 wide.
                xPos = r.X + LEFT_MARGIN + 16 + 4;
            }

            UtilDrawing.DrawTextCenterAtY(g, strText, xPos, r.Y + r.Height / 2, cr, ft);
        }

        private void CollectDataFromUI() {
            _numberedListsControl.GetCurrentData(_currentData);
        }

        private void UpdateTransientDataFromUI() {
            _numberedListsControl.GetTransientData(_transientData);
        }

        private void ProcessDataChanged(bool collectData = true) {
            // The flag is set first so that the close handler does not also report DataUnchanged.
            // The preview is synchronised before DataChanged fires, so listeners see both copies
            // equal.
            _isDataChanged = true;

            if (collectData) {
                CollectDataFromUI();
            }

            SynchronizeData();
            FireEvent_DataChanged();
        }

        private void ConfigCurrentNumberedList() {
            bool isChanged = false;
            // Makes the preview match the committed data before the dialog opens. The dialog is
            // given this button, which implements IDataEventListener.
            SynchronizeData();

            using (FormEditNumberedList frm = new FormEditNumberedList(this, true)) {
                frm.SetData(_currentData);

                if (frm.ShowDialog(this) == DialogResult.OK) {
                    frm.GetData(_currentData);
                    isChanged = true;
                }
            }

            // The dialog commits only on OK; on any other result DataUnchanged is fired.
            if (isChanged) {
                ProcessDataChanged(false);
            } else {
                FireEvent_DataUnchanged();
            }
        }

        private void ConfigNumberingValue() {
            bool isChanged = false;

            using (FormSetNumberingValue frm = new FormSetNumberingValue(_currentData.StartingNumber, this)) {
                if (frm.ShowDialog(this) == DialogResult.OK) {
                    // Commits only on OK with a starting number that differs from the current one.
                    // Cancelling, or confirming the same number, fires DataUnchanged.
                    if (frm.CurrentStartingNumber != _currentData.StartingNumber) {
                        _currentData.StartingNumber = frm.CurrentStartingNumber;
                        isChanged = true;
                        ProcessDataChanged(false);
                    }
                }

                if (!isChanged) {
                    FireEvent_DataUnchanged();
                }
            }
        }

        private void OnBulletMenuItem_MouseMove(object sender, MouseEventArgs e) {
            try {
                if (ReferenceEquals(sender, _itemNoNumbering)) {
                    // MouseMove repeats while the pointer is over an item. The flag limits the
                    // action to the first move after entering; MouseLeave resets it. Hovering over
                    // No Numbering previews a cleared setting.
                    bool isOldValue = _isMouseOnNoNumberingsItem;
                    _isMouseOnNoNumberingsItem = true;

                    if (isOldValue != _isMouseOnNoNumberingsItem) {
                        _transientData.Clear();
                        FireEvent_TransientDataChanged();
                    }
                } else if (ReferenceEquals(sender, _itemEditNumbering) || 
                           ReferenceEquals(sender, _itemSetNumberingValue)) {
                    bool isOldValue = _isMouseOnNormalItem;
                    _isMouseOnNormalItem = true;

                    if (isOldValue != _isMouseOnNormalItem) {
                        // Hovering over Edit or Set Value fires DataUnchanged once, which lets
                        // listeners drop a preview shown earlier.
                        FireEvent_DataUnchanged();
                    }
                }
            } catch (System.Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnBulletMenuItem_MouseLeave(object sender, EventArgs e) {
            try {
                if (ReferenceEquals(sender, _itemNoNumbering)) {
                    _isMouseOnNoNumberingsItem = false;
                } else if (ReferenceEquals(sender, _itemEditNumbering) ||
                           ReferenceEquals(sender, _itemSetNumberingValue)) {
                    _isMouseOnNormalItem = false;
                }
            } catch (System.Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnBulletMenuItem_Click(object sender, EventArgs e) {
            try {
                NumberedListSettings data = _currentData;

                if (ReferenceEquals(sender, _itemNoNumbering)) {
                    // Changes the committed data in place, then synchronises the transient copy
                    // from it.
                    data.Reset();
                    // The numeral type is set after Reset, so only the numbering differs from the
                    // defaults that Reset restores.
                    data.NumeralType = NumeralType.None;

                    ProcessDataChanged(false);
                } else if (ReferenceEquals(sender, _itemEditNumbering)) {
                    ConfigCurrentNumberedList();
                } else if (ReferenceEquals(sender, _itemSetNumberingValue)) {
                    ConfigNumberingValue();
                }
            } catch (System.Exception ex) {
                LogHelper.ShowError(ex);
            }
        }

        private void OnMenuItemPaint(object sender, PaintEventArgs e) {
            try {
                Image img = null;
                string text = string.Empty;

                if (ReferenceEquals(sender, _itemNoNumbering)) {
                    text = Resources.NumberedListButton_NoNumbering;
                } else if (ReferenceEquals(sender, _itemEditNumbering)) {
                    img = Resources.edit;
                    text = Resources.NumberedListButton_Edit;
                } else if (ReferenceEquals(sender, _itemSetNumberingValue)) {
                    text = Resources.NumberedListButton_SetNumberingValue;
                }

                // The clip rectangle is used as the item's bounds. Errors here are only logged,
                // while the click and mouse-move handlers show them.
                DrawItem(e.Graphics, e.ClipRectangle, img, text, _menu.Font, _menu.ForeColor);
            } catch (System.Exception ex) {
                LogHelper.LogError(ex);
            }
        }

        private void OnDataChanged(object sender, EventArgs e) {
            try {
                // A gallery commit reads the gallery's selection into _currentData and then closes
                // the menu.
                ProcessDataChanged();
                _menu.Close();
            } catch (System.Exception ex) {
                LogHelper.LogError(ex);
            }
        }

        private void OnDataUnchanged(object sender, EventArgs e) {
            try {
                // After this, the Closed handler also finds the flag false and fires DataUnchanged
                // again.
                _isDataChanged = false;
                FireEvent_DataUnchanged();
                _menu.Close();
            } catch (System.Exception ex) {
                LogHelper.LogError(ex);
            }
        }

        private void OnTransientDataChanged(object sender, EventArgs e) {
            try {
                // The gallery's hover preview is read into _transientData and passed on to this
                // button's listeners.
                UpdateTransientDataFromUI();
                this.FireEvent_TransientDataChanged();
            } catch (System.Exception ex) {
                LogHelper.LogError(ex);
            }
        }

#region Field

        private NumberedListSettings _currentData = new NumberedListSettings();
        private NumberedListSettings _transientData = new NumberedListSettings();
        private UCNumberedLists _numberedListsControl;
        private ContextMenuStrip _menu;
        /// <summary>
        /// Set by ProcessDataChanged and cleared when the menu opens and by the gallery's
        /// DataUnchanged event. The close handler reads it.
        /// </summary>
        private bool _isDataChanged;
        private bool _isMouseOnNoNumberingsItem;
        private bool _isMouseOnNormalItem;

        //menu items
        private ToolStripMenuItem _itemNoNumbering;
        private ToolStripMenuItem _itemEditNumbering;
        private ToolStripMenuItem _itemSetNumberingValue;
        private ToolStripSeparator _itemSeparator;
        private ToolStripControlHost _itemChooseSymbol;
#endregion
    }
}
