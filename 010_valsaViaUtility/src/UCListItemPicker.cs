/*
 * Draws a vertically scrolling list whose items are painted by an IListItemsDisplayer, and lets
 * the user pick one with the mouse or the keyboard. Three indices are kept: the original one given
 * through CurrentSelectedIndex, a transient one that follows the mouse and arrow keys and is drawn
 * highlighted, and the committed one set by a click or Enter. Committing the original index raises
 * AskForClose, any other raises DataChanged, and each change of the transient index raises
 * TransientDataChanged. After Init, UpdateUI or PreferedHeight must run so the cached row count
 * and heights used by painting and hit-testing exist. Item positions are kept in content
 * coordinates, offset by the scroll bar value.
 */
using valsaVia.Interface;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public partial class UCListItemPicker : UserControl
    {
        /// <summary>
        /// Raised when a commit picks an index other than the original one.
        /// </summary>
        public event EventHandler DataChanged;
        public event EventHandler TransientDataChanged;
        public event AskToCloseEventHandler AskForClose;

        #region constants
        const int DefaultItemWidth = 120;
        const int DefaultItemHeight = 25;

        /// <summary>
        /// Vertical space added to each row: a row spans ItemHeight plus this gap, and half of the
        /// gap is drawn above the item.
        /// </summary>
        const int DefaultItemGap = 5;
        #endregion

        #region variables
        int _itemWidth = DefaultItemWidth;
        int _itemHeight = DefaultItemHeight;
        int _itemGap = DefaultItemGap;

        int _transientSelectedItemIndex = -1;                       // 临时选中项，当前选中项

        /// <summary>
        /// Index given through CurrentSelectedIndex; a commit equal to it counts as no change.
        /// </summary>
        int _orgSelectedItemIndex = -1;
        int _curSelectedItemIndex = -1;
        /// <summary>
        /// _rows and _totalHeight are cached by CalcDemisions and stay stale until UpdateUI or
        /// PreferedHeight recomputes them; e.g. 10 items of 25 plus gap 5 give 300.
        /// </summary>
        int _rows;
        /// <summary>
        /// Caps only PreferedHeight; the control's real Height is set by whoever hosts it.
        /// </summary>
        int _maxHeight = 100;
        int _totalHeight;
        /// <summary>
        /// Subtracted from content Y to get view Y; only _vScrollBar_ValueChanged updates it.
        /// </summary>
        int _curVPosition;                                          // 垂直滚动条当前值

        IListItemsDisplayer _data;
        #endregion

        #region constructors
        public UCListItemPicker()
        {
            InitializeComponent();

            InitMembers();
        }

        private void InitMembers()
        {
            // SmallChange 1 makes each scroll-bar arrow click move the list by one pixel.
            _vScrollBar.SmallChange = 1;
        }

        public void Init(IListItemsDisplayer data)
        {
            _data = data;
        }

        public void UpdateUI()
        {
            // 重新计算尺寸
            CalcDemisions();

            // 重新设定垂直滚动条
            if (_totalHeight - Height > 0)
            {
                _vScrollBar.Visible = true;
                _vScrollBar.Minimum = 0;
                // Maximum is the content height and LargeChange the visible height, so a user can
                // scroll to at most Maximum - LargeChange + 1; with 300 of content and 182 visible
                // that is 119.
                _vScrollBar.Maximum = _totalHeight;
                _vScrollBar.LargeChange = this.Height;
            }
            else
                _vScrollBar.Visible = false;
        }
        #endregion

        #region events
        private void _vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Storing the value here and repainting is how any scroll takes effect, including
                // those made by SetScrollBarPosition.
                _curVPosition = _vScrollBar.Value;
                this.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCItemPicker_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                int itemCount = ItemCount;

                // Rows lie in index order, so rows fully above the top are skipped and the loop
                // ends at the first row starting at or below the bottom edge.
                for (int i = 0; i < _rows; i++)
                {
                    int x, y;
                    GetItemPosition(i, out x, out y);

                    // 在显示界面内还是界面外
                    if (y + ItemHeight + ItemGap <= 0)
                        continue;

                    if (y >= this.Height)
                        break;

                    int index = i;
                    DrawItem(g, index, x, y);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void UCItemPicker_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Hovering outside any item yields -1, which clears the highlight and still raises
                // TransientDataChanged.
                int index = GetItemIndex(e.X, e.Y);
                int orgIndex = _transientSelectedItemIndex;
                SetTransientSelectedItem(index);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCItemPicker_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A click on empty space commits -1.
                int index = GetItemIndex(e.X, e.Y);
                SetCurrentSelectedItem(index);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCItemPicker_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool changeSelectItem = false;
                int curIndex = _transientSelectedItemIndex;
                // Keys do nothing until an item is highlighted, so keyboard use needs an initial
                // CurrentSelectedIndex or a prior mouse hover.
                if (curIndex < 0)
                    return;

                switch (e.KeyCode)
                {
                    case Keys.Up:
                        {
                            curIndex--;
                            changeSelectItem = true;
                            break;
                        }
                    case Keys.Down:
                        {
                            curIndex++;
                            changeSelectItem = true;
                            break;
                        }
                    case Keys.Enter:
                        {
                            SetCurrentSelectedItem(curIndex);
                            break;
                        }
                    case Keys.Escape:
                        {
                            FireEvent_AskForClose();
                            break;
                        }
                }

                // Up and Down move only to a valid index, so the highlight stops at the first and
                // last item, and the view scrolls to keep it visible.
                if (changeSelectItem && _data != null && _data.IsIndexValid(curIndex))
                {
                    SetTransientSelectedItem(curIndex);
                    PutItemInView(curIndex);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region properties
        public int ItemWidth
        {
            get { return _itemWidth; }
            set
            {
                _itemWidth = value;
                if (_itemWidth < 1)
                    _itemWidth = 1;
            }
        }

        public int ItemHeight
        {
            get { return _itemHeight; }
            set
            {
                // ItemHeight is kept at least 1 and ItemGap at least 0, so the row pitch used as a
                // divisor in GetItemIndex is never zero.
                _itemHeight = value;
                if (_itemHeight < 1)
                    _itemHeight = 1;
            }
        }

        public int ItemGap
        {
            get { return _itemGap; }
            set
            {
                _itemGap = value;
                if (_itemGap < 0)
                    _itemGap = 0;
            }
        }

        public int ItemCount
        {
            get
            {
                if (_data != null)
                    return _data.Count;
                return 0;
            }
        }

        public int MaxHeight
        {
            get { return _maxHeight; }
            set
            {
                _maxHeight = value;
                if (_maxHeight < 0)
                    _maxHeight = 0;
            }
        }

        public int PreferedWidth
        {
            get
            {
                // Uses the displayer's preferred width, not ItemWidth, plus a gap on each side and
                // the scroll bar width; _data must be set. Example: 100 + 2*5 + 17 = 127.
                return _data.PreferedItemWidth + ItemGap * 2 + _vScrollBar.Width;
            }
        }

        public int PreferedHeight
        {
            get
            {
                if (ItemCount <= 0)
                    return 0;

                // Recomputes the cached sizes as a side effect, then caps the answer at MaxHeight:
                // 300 of content with the default cap 100 returns 100.
                CalcDemisions();
                if (_totalHeight >= _maxHeight)
                    return _maxHeight;
                return _totalHeight;
            }
        }

        public int TransientSelectedIndex
        {
            get { return _transientSelectedItemIndex; }
        }

        /// <summary>
        /// called before UI is initialized
        /// </summary>
        public int CurrentSelectedIndex
        {
            get { return _curSelectedItemIndex; }
            set
            {
                // All three indices are set together, so the highlight starts on this item and
                // committing it again asks to close; Invalidate is skipped while no window handle
                // exists.
                _orgSelectedItemIndex = value;
                _transientSelectedItemIndex = value;
                _curSelectedItemIndex = value;

                if (IsHandleCreated)
                    this.Invalidate();
            }
        }
        #endregion

        protected override bool IsInputKey(Keys keyData)
        {
            // Reporting these keys as input keys stops them being used for dialog navigation, so
            // they reach UCItemPicker_KeyDown.
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Enter:
                case Keys.Escape:
                    return true;
            }

            return base.IsInputKey(keyData);
        }

        #region operations
        void SetTransientSelectedItem(int index)
        {
            // The event fires only on an actual change, so moving the mouse within one item raises
            // nothing.
            if (index == _transientSelectedItemIndex)
                return;

            _transientSelectedItemIndex = index;
            this.Invalidate();

            FireEvent_TransientDataChanged();
        }

        void SetCurrentSelectedItem(int index)
        {
            _curSelectedItemIndex = index;
            _transientSelectedItemIndex = index;
            // The original index decides the event: re-picking it asks the owner to close with
            // Cancel, and any other index is reported as DataChanged.
            if (_curSelectedItemIndex == _orgSelectedItemIndex)
                FireEvent_AskForClose();
            else
                FireEvent_DataChanged();
        }

        void DrawItem(Graphics g, int index, int x, int y)
        {
            // The integer half of the gap shifts the item down and right, e.g. gap 5 gives 2,
            // placing it near the middle of its row pitch.
            int halfGap = ItemGap / 2;
            bool selected = index == _transientSelectedItemIndex;
            x += halfGap;
            y += halfGap;

            Rectangle rc = new Rectangle(x, y, ItemWidth, ItemHeight);
            _data.DrawItem(g, index, rc, selected);
        }

        void CalcDemisions()
        {
            _rows = ItemCount;
            // The row pitch is ItemHeight + ItemGap, and every item, the last included, adds a
            // full gap.
            _totalHeight = _rows * (ItemHeight + ItemGap);
        }

        /// <summary>
        /// 计算项目的逻辑位置与物理位置
        /// </summary>
        void PutItemInView(int index)
        {
            if (index < 0)
                return;
            int x, y;
            GetItemPosition(index, out x, out y);
            
            int orgY = 0;
            // 上截情况
            if (y <= 0)
            {
                orgY = YFromViewToOrg(y);
                SetScrollBarPosition(orgY);
            }
            // 下截情况
            else if (y + ItemHeight + ItemGap > this.Height)
            {
                // Item bottom past the view: scroll down by exactly the overflow. Example: Height
                // 182, scroll 0, item 6 at y 180 ends at 210, overflow 28, new scroll value 28.
                int viewY = y + ItemHeight + ItemGap - this.Height;
                orgY = YFromViewToOrg(viewY);
                SetScrollBarPosition(orgY);
            }
        }


        /// <summary>
        /// 获取指定位置的项目的序号
        /// </summary>
        int GetItemIndex(int x, int y)
        {
            if (_data == null)
                return -1;

            // Only y is used; x is never tested against ItemWidth. Example: scroll 28 and mouse y
            // 50 give content 78, and 78 / 30 is row 2.
            y = YFromViewToOrg(y);

            int rowIndex = y / (ItemHeight + ItemGap);
            if (rowIndex < 0 || rowIndex >= _rows)
                return -1;

            int index = rowIndex;

            // 检查Index是否超界
            int totalItemCount = ItemCount;
            if (index >= totalItemCount)
                return -1;

            return index;
        }

        /// <summary>
        /// 获取项目的位置。（相对于窗口的坐标）
        /// </summary>
        bool GetItemPosition(int index, out int x, out int y)
        {
            x = 0;
            y = 0;

            if (_data == null)
                return false;

            // For an invalid index, x and y stay 0 and the method returns false; x is always 0
            // because items fill one column.
            if (!_data.IsIndexValid(index))
                return false;

            x = 0;

            y = index * (ItemHeight + ItemGap);


            // 坐标转换
            y = YFromOrgToView(y);

            return true;
        }

        /// <summary>
        /// 窗口坐标到原始坐标
        /// </summary>
        int YFromViewToOrg(int y)
        {
            return y + _curVPosition;
        }

        /// <summary>
        /// 原始坐标到窗口坐标
        /// </summary>
        int YFromOrgToView(int y)
        {
            return y - _curVPosition;
        }

        /// <summary>
        /// 提供原始坐标
        /// </summary>
        void SetScrollBarPosition(int value)
        {
            // Clamps to 0..Maximum; assigning Value raises ValueChanged, which stores the offset
            // and repaints.
            if (value <= 0)
                value = 0;
            if (value >= _vScrollBar.Maximum)
                value = _vScrollBar.Maximum;
            _vScrollBar.Value = value;
        }
        #endregion

        #region event handlers
        void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
                TransientDataChanged(this, new EventArgs());
        }

        void FireEvent_DataChanged()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        void FireEvent_AskForClose()
        {
            if (AskForClose != null)
                AskForClose(this, new AskToCloseEventArgs(DialogResult.Cancel));
        }
        #endregion
    }
}
