/*
 * Shows a drop-down list of fonts in which each entry is drawn in its own typeface at
 * SampleFontSize. Non-selectable entries are drawn grey and taller, and the selection is pushed
 * off them. Populate copies the FontItemsManager list into Items, and SetCurrentFont looks a name
 * up through the same manager. OnDrawItem records the previous and current highlighted indexes,
 * which tells AdjustSelectedIndex which way to step past an unselectable entry. Committing a font
 * while the list is open adds it to the shared recent-fonts history and raises RecentFontsChanged
 * through the message center. The control also listens for that event and for a settings reload to
 * rebuild its list, and waits until the list closes when the event came from itself.
 */
using valsaVia.Interface;
using valsaVia.Native;
using valsaVia.Utility.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class FontComboBox : ComboBox
    {
        public event EventHandler HighLightedItemChanged;

        /// <summary>
        /// Extra pixels added to the height of an unselectable item. OnDrawItem uses part of this
        /// gap by drawing such text 3 pixels lower.
        /// </summary>
        private const int UNSELECTABLE_ITEM_SPACING = 6;
        private const int MAX_ITEM_COUNT = 20;
        private static Color UnselectableItemForegroundColor = Color.FromArgb(106, 106, 106);
        private static Color UnselectableItemBackgroundColor = Color.FromArgb(235, 235, 235);

        private Bitmap _bmpTrueType = null;
        /// <summary>
        /// Widest measured item so far, including the image offset. It only grows, and OnDropDown
        /// sizes the drop-down from it.
        /// </summary>
        private int _maxWidth = 0;
        private int _widthImage = 0;
        private int _heightImage = 0;
        /// <summary>
        /// Left indent of selectable item text, set by InitValues to leave room for the image. For
        /// example, a 16-pixel-wide image gives (int)(16 * 1.2) = 19.
        /// </summary>
        private int _xOffsetString = 0;
        private int _fontSize = 11;
        private SystemEnv _sysEnv = null;
        private FontItemsManager _fontItems = null;
        private bool _isDropDownOpen = false;
        /// <summary>
        /// Set when this control's own RecentFontsChanged arrives while the list is open. The
        /// rebuild then runs in OnDropDownClosed.
        /// </summary>
        private bool _needUpdateWithLatestFontList = false;
        private bool _clickOnUnselectableItem = false;
        /// <summary>
        /// Previous and current highlighted indexes; AdjustSelectedIndex compares them to tell
        /// whether the user is moving up or down.
        /// </summary>
        private int _previousHighLightedIndex = -1;
        private int _currentHighLightedIndex = -1;

        /// <summary>
        /// LoadBitmap must run before InitValues, because InitValues reads the bitmap size. _sysEnv
        /// must be set before RegisterEventListeners, which reads its MessageCenter.
        /// </summary>
        public FontComboBox()
        {
            this.MaxDropDownItems = MAX_ITEM_COUNT;
            this.IntegralHeight = false;
            this.Sorted = false;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // Variable owner-draw makes the list call OnMeasureItem for each item, so unselectable
            // items can be taller.
            this.DrawMode = DrawMode.OwnerDrawVariable;

            _fontItems = new FontItemsManager();
            this.ValueMember = "Value";
            this.DisplayMember = "Text";

            LoadBitmap();
            InitValues();
            _sysEnv = SystemEnv.GetInstance();
            RegisterEventListeners();
        }

        public int SampleFontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                _fontSize = value;
            }
        }

        public int CurrentHighLightedItemIndex
        {
            get
            {
                return _currentHighLightedIndex;
            }
        }

        /// <summary>
        /// Resolved through the manager using SelectedIndex, which may be -1 when nothing is
        /// selected.
        /// </summary>
        public string CurrentFont
        {
            get
            {
                int index = this.SelectedIndex;
                return _fontItems.GetFontByIndex(index);
            }
        }

        public bool UserClickOnUnselectableItem
        {
            get
            {
                return _clickOnUnselectableItem;
            }
            set
            {
                _clickOnUnselectableItem = value;
            }
        }

        public bool IsDropDownOpen
        {
            get
            {
                return _isDropDownOpen;
            }
        }

        /// <summary>
        /// Refreshes the manager's list first, then adds a FontComboBoxItem built from each manager
        /// entry. Both highlight indexes are reset to the default index before selecting it, so
        /// AdjustSelectedIndex treats any step off an unselectable entry as downward.
        /// </summary>
        public void Populate()
        {
            _fontItems.UpdateFontItems();
            this.SuspendLayout();
            try
            {
                this.Items.Clear();
                foreach (FontComboBoxItem single in _fontItems)
                {
                    FontComboBoxItem fontNameSolo = new FontComboBoxItem(single);
                    this.Items.Add(fontNameSolo);
                }

                if (this.Items.Count > 0)
                {
                    int indexDefalt = _fontItems.FirstAllFontsItemIndex;
                    InternalResetHighLightedIndex(indexDefalt);
                    this.SelectedIndex = indexDefalt;
                }
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// A blank name clears the selection. A name equal to the current font once spaces and case
        /// are ignored leaves everything untouched and raises no index change.
        /// </summary>
        public void SetCurrentFont(string fntName)
        {
            if (string.IsNullOrWhiteSpace(fntName))
            {
                this.SelectedIndex = -1;
                return;
            }
            if (UtilString.EqualsByRemovingSpaces(this.CurrentFont, fntName, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }
            int index = _fontItems.SearchFontName(fntName);
            // The highlight history is reset to the target index so that a following adjustment
            // does not use a stale direction.
            InternalResetHighLightedIndex(index);
            this.SelectedIndex = index;
        }

        public string GetFontNameByIndex(int index)
        {
            return _fontItems.GetFontByIndex(index);
        }
        /// <summary>
        /// Unselectable items are measured in the control's own font. For example, text measuring
        /// 120x18 with a 19-pixel offset gives width 139; an unselectable item would get height 18
        /// + 6 = 24.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            int width = 0;
            int height = 0;
            int index = e.Index;
            if (index >= 0)
            {
                FontComboBoxItem item = (FontComboBoxItem)this.Items[index];
                string fntName = this.InternalGetFontNameByIndex(index);
                SizeF sizeValue = MeasureString(fntName, item.Text);

                width = (int)sizeValue.Width + _xOffsetString;
                height = (int)sizeValue.Height;
                if (width > _maxWidth)
                {
                    _maxWidth = width;
                }

                int adjust = item.Selectable ? 0 : UNSELECTABLE_ITEM_SPACING;
                e.ItemHeight = height + adjust;
            }
            base.OnMeasureItem(e);
        }

        /// <summary>
        /// The edit area is drawn in the control's font without the image. List items are drawn in
        /// a sample font of their own face, and only list items raise HighLightedItemChanged.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            int index = e.Index;
            if (index < 0)
            {
                return;
            }

            Graphics g = e.Graphics;
            FontComboBoxItem item = (FontComboBoxItem)this.Items[index];
            string fntName = this.InternalGetFontNameByIndex(index);

            bool isFocused = (e.State & DrawItemState.Focus) != 0
                          || (e.State & DrawItemState.Selected) != 0;
            bool isEdit = (e.State & DrawItemState.ComboBoxEdit) != 0;
            bool isSelectable = item.Selectable;
            if (isEdit)
            {
                e.DrawBackground();
                UtilDrawing.DrawText(g, item.Text, e.Bounds.X, e.Bounds.Y, this.ForeColor, this.Font);
                base.OnDrawItem(e);
                if (isFocused)
                {
                    UpdateHighLightedIndex(index);
                }
                return;
            }

            Color crForeground;
            Color crBackground;
            this.DetermineItemColor(isFocused, isSelectable, out crForeground, out crBackground);

            // Selectable text is indented past the image. Unselectable text starts at the left
            // edge, 3 pixels down within its extra spacing.
            int offsetTextByX = isSelectable ? _xOffsetString : 0;
            int offsetTextByY = isSelectable ? 0 : 3;
            int x = e.Bounds.X + offsetTextByX;
            int y = e.Bounds.Y + offsetTextByY;
            int recX = e.Bounds.X;
            int recY = e.Bounds.Y;
            int recWidth = e.Bounds.Width;
            int recHeight = e.Bounds.Height;
            using (Font sampleFont = new Font(fntName, _fontSize))
            {
                UtilDrawing.FillRectangle(g, recX, recY, recWidth, recHeight, crBackground);
                UtilDrawing.DrawText(g, item.Text, x, y, crForeground, sampleFont);
            }

            if (isSelectable)
            {
                DrawImageInRegion(g, e.Bounds);
            }
            if (isFocused)
            {
                UpdateHighLightedIndex(index);
                FireEvent_HighLightedItemChanged(index);
            }
            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The 30 extra pixels are added to the widest item measured so far.
            this.DropDownWidth = _maxWidth + 30;
            _isDropDownOpen = true;
            _needUpdateWithLatestFontList = false;
            _clickOnUnselectableItem = false;
            base.OnDropDown(e);
        }

        /// <summary>
        /// The base handler runs first, then the open flag is cleared. Any rebuild deferred while
        /// the list was open happens here.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            _isDropDownOpen = false;
            if (_needUpdateWithLatestFontList)
            {
                _needUpdateWithLatestFontList = false;
                RefreshWithLatestFontList();
            }
        }

        /// <summary>
        /// For message 0x134, the lParam is passed to AdjustDropDownPosition as the window to move.
        /// Errors are logged, and the base WndProc still runs.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            try
            {
                int msg = m.Msg;
                if (msg == 0x134)
                {
                    IntPtr lParam = m.LParam;
                    this.AdjustDropDownPosition(lParam);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            base.WndProc(ref m);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            try
            {
                // Records whether the committed index is unselectable;
                // ShouldNotifyRecentFontsChanged reads this flag.
                _clickOnUnselectableItem = !_fontItems.IsItemSelectable(this.SelectedIndex);
                // With the list closed, for example when keys change the selection, the index is
                // moved off an unselectable entry here.
                if (!this.IsDropDownOpen)
                {
                    int index = this.AdjustSelectedIndex(this.SelectedIndex);
                    if (index != this.SelectedIndex)
                    {
                        this.SelectedIndex = index;
                    }
                }

                base.OnSelectionChangeCommitted(e);

                if (ShouldNotifyRecentFontsChanged())
                {
                    // The history is updated before the event fires. The event comes back to this
                    // control's OnRecentFontsChanged with itself as sender.
                    SystemEnv.GetInstance().RecentFonts.AddFontToHistory(this.CurrentFont);
                    FireEvent_RecentFontsChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Setting SelectedIndex to an adjusted value re-enters this method, so the base event is
        /// raised only once the index lands on an allowed entry. For example, previous highlight 5,
        /// current 4, unselectable 4 gives 3.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            int index = this.AdjustSelectedIndex(this.SelectedIndex);
            if (index == this.SelectedIndex)
            {
                base.OnSelectedIndexChanged(e);
                return;
            }

            this.SelectedIndex = index;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnregisterEventListeners();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A rebuild caused by this control while its list is open is deferred, so the items are
        /// not replaced under the user. Any other sender triggers an immediate rebuild.
        /// </summary>
        private void OnRecentFontsChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender == (object)this
                 && _isDropDownOpen)
                {
                    _needUpdateWithLatestFontList = true;
                }
                else
                {
                    this.RefreshWithLatestFontList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex); 
            }
        }

        private void OnSysSettingsLoaded(object sender, EventArgs e)
        {
            ///
            /// to reload recent fonts list, can not call SetCurrentFont before Populate.
            ///
            this.BeginUpdate();
            try
            {
                // The name is read from the current items before Populate clears them.
                string fntName = GetFontNameFromCurrentItems(this.SelectedIndex);
                this.Populate();
                this.SetCurrentFont(fntName);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex); 
            }
            this.EndUpdate();
        }

        private void DrawImageInRegion(Graphics g, Rectangle r)
        {
            if (_bmpTrueType != null)
            {
                int x = r.X;
                int y = r.Y + (r.Height - _heightImage) / 2;
                g.DrawImage(_bmpTrueType, x, y);
            }
        }

        /// <summary>
        /// Creates and disposes a Graphics and a Font on every call. It is called once per item
        /// measured.
        /// </summary>
        private SizeF MeasureString(string fntName, string strText)
        {
            SizeF sizeValue = new Size();
            using (Graphics sampleGraphics = this.CreateGraphics())
            {
                using (Font sampleFont = new Font(fntName, _fontSize))
                {
                    sizeValue = sampleGraphics.MeasureString(strText, sampleFont);
                }
            }
            return sizeValue;
        }

        private void LoadBitmap()
        {
            _bmpTrueType = Resources.TrueType;
            _bmpTrueType.MakeTransparent(Color.Magenta);
        }

        private void InitValues()
        {
            ///
            /// prepare offset size
            ///
            if (_bmpTrueType != null)
            {
                _widthImage = _bmpTrueType.Width;
                _heightImage = _bmpTrueType.Height;
                // For example, a 16x16 image gives _widthImage 16, _heightImage 16 and
                // _xOffsetString 19.
                _xOffsetString = (int)(_widthImage * 1.2);
            }
        }

        /// <summary>
        /// Unselectable entries have no real font, so the control's own font name is returned for
        /// measuring and drawing them.
        /// </summary>
        private string InternalGetFontNameByIndex(int index)
        {
            if (!_fontItems.IsItemSelectable(index))
            {
                return this.Font.Name;
            }
            return _fontItems.GetFontByIndex(index);
        }

        /// <summary>
        /// Returns an empty string for an out-of-range or unselectable index. SetCurrentFont then
        /// clears the selection.
        /// </summary>
        private string GetFontNameFromCurrentItems(int index)
        {
            string fntName = string.Empty;
            if (IsIndexValid(index))
            {
                FontComboBoxItem item = this.Items[index] as FontComboBoxItem;
                if (item.Selectable)
                {
                    fntName = item.Value;
                }
            }
            return fntName;
        }

        private void DetermineItemColor(
            bool isFocused, bool isSelectable,
            out Color crForeground, out Color crBackground)
        {
            if (isSelectable)
            {
                if (isFocused)
                {
                    crBackground = SystemColors.Highlight;
                    crForeground = SystemColors.HighlightText;
                }
                else
                {
                    crBackground = SystemColors.Window;
                    crForeground = SystemColors.WindowText;
                }
                return;
            }

            crBackground = UnselectableItemBackgroundColor;
            crForeground = UnselectableItemForegroundColor;
        }

        /// <summary>
        /// Keeps the selection by font name across the rebuild. BeginUpdate/EndUpdate hold
        /// repainting while Items are replaced.
        /// </summary>
        private void RefreshWithLatestFontList()
        {
            this.BeginUpdate();
            try
            {
                string fntName = GetFontNameFromCurrentItems(this.SelectedIndex);
                this.Populate();
                this.SetCurrentFont(fntName);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Starts at the combo's bottom-left corner in client coordinates and converts it to screen
        /// coordinates. The window is moved only when the utility reports that the position was
        /// changed to fit on screen.
        /// </summary>
        private void AdjustDropDownPosition(IntPtr hWnd)
        {
            int xLeftCombo = 0;
            int xTopCombo = this.Height;
            UtilScreen.ClientToScreen(this, ref xLeftCombo, ref xTopCombo);
            if (UtilScreen.AdjustControlPositionWithinScreen(ref xLeftCombo, ref xTopCombo, this.DropDownWidth, this.DropDownHeight))
            {
               NativeProxy.SetWindowPos(hWnd, IntPtr.Zero, xLeftCombo, xTopCombo);
            }
        }

        /// <summary>
        /// An out-of-range index is returned unchanged. An unselectable index 0 becomes 1, moving
        /// up gives index-1, and otherwise index+1. The step is taken once, and a result outside
        /// the items becomes -1.
        /// </summary>
        private int AdjustSelectedIndex(int index)
        {
            if (!IsIndexValid(index))
            {
                return index;
            }

            if (!_fontItems.IsItemSelectable(index))
            {
                if (index == 0)
                {
                    index = 1;
                }
                else if (_previousHighLightedIndex > _currentHighLightedIndex)
                {
                    index--;
                }
                else
                {
                    index++;
                }
            }

            if (!IsIndexValid(index))
            {
                index = -1;
            }

            return index;
        }

        /// <summary>
        /// Setting both indexes equal erases the direction, so the next adjustment steps downward.
        /// </summary>
        private void InternalResetHighLightedIndex(int index)
        {
            _previousHighLightedIndex = index;
            _currentHighLightedIndex = index;
        }

        /// <summary>
        /// Previous is shifted only on a real change, so redrawing the same item keeps the last
        /// direction.
        /// </summary>
        private void UpdateHighLightedIndex(int index)
        {
            if (index != _currentHighLightedIndex)
            {
                _previousHighLightedIndex = _currentHighLightedIndex;
                _currentHighLightedIndex = index;
            }
        }

        private bool IsIndexValid(int index)
        {
            return (index >= 0 && index < this.Items.Count);
        }

        /// <summary>
        /// Notifies only for a selectable, non-blank font committed from the open list, and only
        /// when a recent-fonts store exists.
        /// </summary>
        private bool ShouldNotifyRecentFontsChanged()
        {
             if (_clickOnUnselectableItem)
            {
                return false;
            }
            if (!_isDropDownOpen)
            {
                return false;
            }
            if (SystemEnv.GetInstance().RecentFonts == null)
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.CurrentFont))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Subscribes only when a message center exists at construction; Dispose unsubscribes under
        /// the same check.
        /// </summary>
        private void RegisterEventListeners()
        {
            if (_sysEnv.MessageCenter != null)
            {
                _sysEnv.MessageCenter.SubscribeEvent(SysEventType.RecentFontsChanged, OnRecentFontsChanged);
                _sysEnv.MessageCenter.SubscribeEvent(SysEventType.SysSettingsLoaded, OnSysSettingsLoaded);
            }
        }

        private void UnregisterEventListeners()
        {
            if (_sysEnv.MessageCenter != null)
            {
                _sysEnv.MessageCenter.UnsubscribeEvent(SysEventType.RecentFontsChanged, OnRecentFontsChanged);
                _sysEnv.MessageCenter.UnsubscribeEvent(SysEventType.SysSettingsLoaded, OnSysSettingsLoaded);
            }
        }
 
        private void FireEvent_HighLightedItemChanged(int indexHighLightedItem)
        {
            if (this.HighLightedItemChanged != null)
            {
                this.HighLightedItemChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Passes this control as the sender, which OnRecentFontsChanged uses to recognise its own
        /// event.
        /// </summary>
        private void FireEvent_RecentFontsChanged()
        {
            if (_sysEnv.MessageCenter != null)
            {
                _sysEnv.MessageCenter.FireEvent(SysEventType.RecentFontsChanged, this);
            }
        }
    }
}
