using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class SelectListItemButton : RibbonMenuButton
    {
        /// <summary>
        /// Occurs when the transient data changed.
        /// </summary>
        public event EventHandler TransientDataChanged;
        /// <summary>
        /// Occurs when the data confirmed.
        /// </summary>
        public event EventHandler DataChanged;

        public event EventHandler DataUnchanged;

        #region Private members

        /// <summary>
        /// Both indexes are -1 when nothing is chosen.
        /// </summary>
        private int _indexCurrentItem = -1;
        private int _indexTransientItem = -1;
        private ContextMenuStrip _menu;
        private ToolStripControlHost _host;
        private UCListItemPicker _ucPicker;
        private IListItemsDisplayer _data;
        private IContentDrawer _contentDrawer;

        /// <summary>
        /// Set when the picker itself closes the menu and raises the event, so the closed handler
        /// does not raise a second one.
        /// </summary>
        private bool _closedByCode;

        /// <summary>
        /// Caps the picker height in pixels.
        /// </summary>
        const int ContentMaxHeight = 300;

        #endregion

        /// <summary>
        /// The picker lives inside a context menu with margins off and manual sizing, so the menu
        /// fits the hosted control.
        /// </summary>
        public SelectListItemButton() : base()
        {
            _menu = new ContextMenuStrip();
            _menu.AutoSize = false;
            _menu.ShowImageMargin = false;
            _menu.ShowCheckMargin = false;
            CreatePickerUserControl();
            this.DropDownControl = _menu;
        }

        /// <summary>
        /// Init imagebutton with data and contentDrawer.
        /// </summary>
        /// <param name="data">Content data.</param>
        /// <param name="contentDrawer">ContentDrawer depends your content.</param>
        public void Init(IListItemsDisplayer data, IContentDrawer contentDrawer)
        {
            _data = data;
            _ucPicker.Init(_data);
            _contentDrawer = contentDrawer;
        }
        /// <summary>
        /// Update PickerUserControl.
        /// </summary>
        public void UpdateContent()
        {
            // The picker is resized, and the menu is sized to match afterwards. The host goes into
            // the menu once and stays: under Mono, taking it out takes the picker out of the menu,
            // and adding it again puts the picker back only when the menu's size changes, so a
            // second call (the Load of a reused dialog) left the drop-down empty.
            bool hostInMenu = _menu.Items.Contains(_host);
            if (!hostInMenu)
                _menu.Items.Clear();
            _ucPicker.Width = _ucPicker.PreferedWidth;
            int height = _ucPicker.PreferedHeight;
            _ucPicker.MinimumSize = new Size(_ucPicker.PreferedWidth, height);
            _ucPicker.Height = height;
            if (!hostInMenu)
                _menu.Items.Add(_host);
            _menu.BackColor = _ucPicker.BackColor;
            // Menu size is the host size plus the menu padding on each side.
            UpdateMenuSize();
        }

        /// <summary>
        /// Gets the data. 
        /// </summary>
        /// <returns>Data to be selected.</returns>
        public int GetData()
        {
            return _indexCurrentItem;
        }

        /// <summary>
        /// Sets the specified data.
        /// </summary>
        /// <param name="index">Data to set.</param>
        public void SetData(int index)
        {
            _indexCurrentItem = index;
            // Keeps the picker in step so it shows the same index.
            _ucPicker.CurrentSelectedIndex = index;
        }

        /// <summary>
        /// Gets the current selected index.
        /// </summary>
        public int CurrentSelectedItemIndex { get { return _indexCurrentItem; } }
        /// <summary>
        /// Gets the transient selected index.
        /// </summary>
        public int TransientSelectedItemIndex { get { return _indexTransientItem; } }

        #region Private member functions

        /// <summary>
        /// Updates the menu size.
        /// </summary>
        private void UpdateMenuSize()
        {
            _menu.Width = _host.Width + _menu.Padding.Left + _menu.Padding.Right;
            _menu.Height = _host.Height + _menu.Padding.Top + _menu.Padding.Bottom;
        }
        /// <summary>
        /// Create the picker user control.
        /// </summary>
        private void CreatePickerUserControl()
        {
            _ucPicker = new UCListItemPicker();
            _ucPicker.MaxHeight = ContentMaxHeight;
            _ucPicker.DataChanged += new EventHandler(_ucPicker_DataChanged);
            _ucPicker.TransientDataChanged += new EventHandler(_ucPicker_TransientDataChanged);
            _ucPicker.AskForClose += new AskToCloseEventHandler(_ucPicker_AskForClose);
            _host = new ToolStripControlHost(_ucPicker);
        }
        #endregion

        #region Virtuals
        /// <summary>
        /// Inits datas when the drop down opeing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDropDownControlOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no data or no items the drop-down does not open.
                if (_data == null || _data.Count <= 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Selection is cleared each time the drop-down opens, so the current index is
                    // -1 until something is picked.
                    _indexCurrentItem = -1;
                    _indexTransientItem = -1;
                    _ucPicker.CurrentSelectedIndex = -1;
                    // The picker takes its row's place and size, as in SelectGalleryItemButton
                    // (Mono centres it in a row sized from its minimum size).
                    _ucPicker.Bounds = _host.Bounds;
                    _ucPicker.UpdateUI();
                }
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

                // Compared before the index is overwritten; a change raises DataChanged and
                // otherwise DataUnchanged.
                bool bDataChanged = _indexCurrentItem != _ucPicker.CurrentSelectedIndex;

                if (!_closedByCode)
                    _indexCurrentItem = _ucPicker.CurrentSelectedIndex;

                // When the picker closed the menu, its handler already raised the event, so none
                // is raised here.
                if (!_closedByCode)
                {
                    if (bDataChanged)
                        FireEvent_DataChanged();
                    else
                        FireEvent_DataUnchanged();
                }
                _closedByCode = false;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        protected override void DrawImage(Graphics g)
        {
            if (_contentDrawer != null)
            {
                Rectangle rect = GetImageRectangle();
                _contentDrawer.DrawContents(g, rect);
            }
        }
        protected override void DecideImageSize(EImageLocation imagelocation, int offsetX, int offsetY, out int wImage, out int hImage)
        {
            switch (imagelocation)
            {
                case EImageLocation.Left:
                case EImageLocation.Right:
                    hImage = this.Height - offsetY * 2;
                    // A zero limit means no cap on the height.
                    if (hImage > _maxImageSize.Y && _maxImageSize.Y != 0)//max size of width and height.
                        hImage = _maxImageSize.Y;
                    // Width leaves room for the split part of the button.
                    wImage = this.Width - offsetX * 2 - _splitDistance;
                    break;
                case EImageLocation.Top:
                case EImageLocation.Bottom:
                    wImage = this.Width - offsetX * 2;
                    // A zero limit means no cap on the width.
                    if (wImage > _maxImageSize.X && _maxImageSize.X != 0)
                        wImage = _maxImageSize.X;
                    hImage = this.Height - _splitDistance;
                    break;
                case EImageLocation.None:
                default:
                    wImage = this.Width - _splitDistance;
                    hImage = this.Height - _splitDistance;
                    break;
            }
        }
        /// <summary>
        /// Gets the rectangle of image.
        /// </summary>
        /// <returns><see cref="Rectangle"/></returns>
        public override Rectangle GetImageRectangle()
        {
            // Image size is recomputed on every call from the current location, offsets and button
            // size.
            DecideImageSize(_imageLocation, _imageOffsetX, _imageOffsetY, out _imageWidth, out _imageHeight);
            return GetImageRectangle(_imageLocation, _imageWidth, _imageHeight);
        }

        #endregion

        #region Fire-Events
        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
                TransientDataChanged(this, new EventArgs());
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
                DataUnchanged(this, new EventArgs());
        }
        #endregion

        #region Handle-Events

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
        /// <summary>
        /// Handles the DataChanged event of the _ucPicker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _ucPicker_DataChanged(object sender, EventArgs e)
        {
            try
            {
                // The transient index follows the confirmed one so both agree after a choice.
                _indexCurrentItem = _ucPicker.CurrentSelectedIndex;
                _indexTransientItem = _indexCurrentItem;
                // The flag must be set before Close, which runs the closed handler, so that
                // handler does not raise a second event.
                _closedByCode = true;
                _menu.Close();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        void _ucPicker_AskForClose(object sender, AskToCloseEventArgs e)
        {
            // Taken before any change so the event reports whether this close changed the choice.
            int indexOriginal = _indexCurrentItem;
            // Only OK takes the picker's index; any other result keeps the previous choice.
            if (e.Result == DialogResult.OK)
            {
                _indexCurrentItem = _ucPicker.CurrentSelectedIndex;
                _indexTransientItem = _indexCurrentItem;
            }

            _closedByCode = true;
            _menu.Close();
            // Compared against the index from before the close.
            bool bChanged = _indexCurrentItem != indexOriginal;
            if (!bChanged)
                FireEvent_DataUnchanged();
            else
                FireEvent_DataChanged();
        }
        #endregion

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
