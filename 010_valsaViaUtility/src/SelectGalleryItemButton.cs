using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{

    public class SelectGalleryItemButton : RibbonMenuButton
    {
        #region fields

        // 默认的菜单内容宽度
        private const int DefaultContentWidth = 280;
        // 菜单内容的最大高度
        private const int DefaultContentMaxHeight = 150;

        // 菜单
        private ContextMenuStrip _menu;

        // 菜单第一行用于放置控件的行
        private ToolStripControlHost _host;

        // 控件
        private UCGalleryItemPicker _ucPicker;

        // 对象
        private IGalleryItemsDisplayer _data;

        // 菜单数据
        private int _indexCurrentItem = -1;
        private int _indexTransientItem = -1;
        // 由选择控件主动关闭菜单时，关闭处理不再比较和发出事件
        private bool _closingFromPicker = false;

        // 菜单参数属性
        private int _contentWidth = DefaultContentWidth;
        private int _contentMaxHeight = DefaultContentMaxHeight;
        private bool _showItemToolTip = true;

        private int _contentBottomPadding = 5;

        // 事件 - 临时值发生改变
        public event EventHandler TransientDataChanged;
        // 事件 - 真实值发生改变
        public event EventHandler DataChanged;
        // 事件 - menu 时 Close() 但值没有改变
        public event EventHandler DataUnchanged;

        #endregion

        #region api

        public SelectGalleryItemButton() : base()
        {
            _menu = new ContextMenuStrip();

            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;
           
            CreatePickerUserControl();

            this.DropDownControl = _menu;
        }

        public void Init(IGalleryItemsDisplayer data)
        {
            _data = data;
            _ucPicker.Init(_data);
        }

        public void UpdateContent()
        {
            // The host goes into the menu once and stays; only the items after it are cleared.
            // Under Mono, taking the host out takes the picker out of the menu, and adding it
            // again puts the picker back only when the menu's size changes, so a later call (the
            // Load of a reused dialog) left the drop-down empty.
            for (int i = _menu.Items.Count - 1; i >= 0; i--)
            {
                if (_menu.Items[i] != _host)
                    _menu.Items.RemoveAt(i);
            }

            // A positive preferred width from the picker overrides the configured content width,
            // so the menu follows the picker rather than the other way round.
            if (_ucPicker.PreferedWidth <= 0)
            {
                _ucPicker.Width = _contentWidth;
            }
            else 
            {
                // 用推荐宽度作为菜单的宽度
                _contentWidth = _ucPicker.PreferedWidth;
            }

            // Height is also set as the minimum size so the hosted picker is not shrunk inside the
            // menu.
            int height = _ucPicker.PreferedHeight + _contentBottomPadding;
            _ucPicker.MinimumSize = new Size(_contentWidth, height);
            _ucPicker.Height = height;



            // The picker host is always the first menu item; subclasses add theirs after it
            // through AddNormalMenuItems.
            if (!_menu.Items.Contains(_host))
                _menu.Items.Add(_host);
            this.AddNormalMenuItems(_menu, _contentWidth);

            UpdateMenuSize();
        }

        // core
        public int GetData()
        {
            return _indexCurrentItem;
        }
        public void SetData(int index)
        {
            _indexCurrentItem = index;
            _ucPicker.CurrentSelectedIndex = index;
        }
        // add other menu item by hiding details
        protected virtual void AddNormalMenuItems(ContextMenuStrip menu, int preferedItemWidth)
        {
            
        }
        #endregion

        #region property
        public bool ShowItemToolTip
        {
            get { return _showItemToolTip; }
            set { _showItemToolTip = value; }
        }

        public int ContentBottomPadding
        {
            get { return _contentBottomPadding; }
            set 
            { 
                _contentBottomPadding = value; 
                if (_contentBottomPadding < 0)
                {
                    _contentBottomPadding = 0;
                }
            }
        }
        #endregion

        private void UpdateMenuSize()
        {
            // AutoSize is turned off for the menu, so its size is summed here from the host width
            // and each item's height plus padding.
            _menu.Width = _host.Width + _menu.Padding.Left + _menu.Padding.Right;

            int totalH = 0;
            foreach (ToolStripItem item in _menu.Items)
            {
                totalH += item.Height + item.Padding.Top + item.Padding.Bottom;
            }
            totalH += _menu.Padding.Top + _menu.Padding.Bottom;

            _menu.Height = totalH;
        }
        private void CreatePickerUserControl()
        {
            _ucPicker = new UCGalleryItemPicker();
            _ucPicker.MaxHeight = _contentMaxHeight;

            _ucPicker.DataChanged += new EventHandler(_ucPicker_DataChanged);
            _ucPicker.TransientDataChanged += new EventHandler(_ucPicker_TransientDataChanged);
            _ucPicker.AskForClose += new AskToCloseEventHandler(_ucPicker_AskForClose);

            _ucPicker.BackColor = Color.Transparent;

            _host = new ToolStripControlHost(_ucPicker);
        }

        /// <summary>
        /// Opening is cancelled when there are no items. Otherwise the selection is reset to -1, so
        /// on close any pick counts as a change against -1.
        /// </summary>
        protected override void OnDropDownControlOpening(object sender, CancelEventArgs e)
        {
            try
            {
                if (_data == null || _data.Count <= 0)
                {
                    e.Cancel = true;
                    return;
                }

                _indexCurrentItem = -1;
                _indexTransientItem = -1;

                _ucPicker.SupportToolTip = _showItemToolTip;
                _ucPicker.CurrentSelectedIndex = -1;

                // The picker takes its row's place and size. Under Mono the menu makes the row as
                // wide as the picker's preferred (minimum) size plus a text margin and as high as
                // that size, and centres the picker in it: the picker, enlarged once by its font
                // scaling, stood above the row (the first presets cut at the top); after a later
                // UpdateContent, narrower than the row, it stood off the left edge.
                _ucPicker.Bounds = _host.Bounds;
                _ucPicker.UpdateUI();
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

                if (_closingFromPicker)
                {
                    return;
                }

                // Compares against the index stored when the menu was opened. Closes started by
                // the picker raise their own events and are skipped above.
                bool hasDataChanged = (_indexCurrentItem != _ucPicker.CurrentSelectedIndex);

                _indexCurrentItem = _ucPicker.CurrentSelectedIndex;

                if (hasDataChanged)
                {
                    FireEvent_DataChanged();
                }
                else
                {
                    FireEvent_DataUnchanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }
        protected void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }
        protected void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }

        private void _ucPicker_TransientDataChanged(object sender, EventArgs e)
        {
            try
            {
                _indexTransientItem = _ucPicker.TransientSelectedIndex;
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            
        }
        private void _ucPicker_DataChanged(object sender, EventArgs e)
        {
            try
            {
                _indexCurrentItem = _ucPicker.CurrentSelectedIndex;
                _indexTransientItem = _indexCurrentItem;

                // The menu is closed before DataChanged is raised. The closing handler skips its
                // own events for this close.
                CloseMenuFromPicker();

                this.FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// Closes the menu for the picker; the closed handler skips its own events for this close.
        /// </summary>
        private void CloseMenuFromPicker()
        {
            _closingFromPicker = true;
            try
            {
                _menu.Close();
            }
            finally
            {
                _closingFromPicker = false;
            }
        }
        private void _ucPicker_AskForClose(object sender, AskToCloseEventArgs e)
        {
            int oldValue = _indexCurrentItem;
            // Only an OK result takes the picker's selection; any other result keeps the previous
            // value and reports it as unchanged.
            if (e.Result == DialogResult.OK)
            {
                _indexCurrentItem = _ucPicker.CurrentSelectedIndex;
                _indexTransientItem = _indexCurrentItem;
            }

            CloseMenuFromPicker();

            if (_indexCurrentItem == oldValue)
            {
                FireEvent_DataUnchanged();
            }
            else
            {
                FireEvent_DataChanged();
            }
        }

        // The drop-down and its picker are no children of the button: they are disposed with it,
        // so that no finalizer disposes them later (Mono's finalizers fail on them).
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_ucPicker != null) { _ucPicker.Dispose(); _ucPicker = null; }
                if (_menu != null) { _menu.Dispose(); _menu = null; }
            }

            base.Dispose(disposing);
        }
    }
}
