/*
 * Lays out gallery items in a grid of fixed-size cells, draws them through an
 * IGalleryItemsDisplayer, and lets the user select one with the mouse or arrow keys. UpdateUI
 * derives the column count, row count and content height from the control's width and the item
 * count, and shows the vertical scroll bar only when the content is taller than the control. The
 * scroll bar's value is the pixel offset that hit testing, painting and PutItemInView use to
 * convert between content and view coordinates. Every selection change goes through
 * SetCurrentSelectedItem, which scrolls the item into view and raises CurrentItemChanged; a
 * double-click raises ItemChoosen, and Delete raises AskToDeleteCurrentItem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// 图案挑选界面
    /// </summary>
    public partial class UCGalleryItemList : UserControl
    {
        #region fields

        // default;
        private const int DefaultItemWidth = 80;
        private const int DefaultItemHeight = 80;
        private const int DefaultItemGap = 10;

        // demension
        private int _itemWidth = DefaultItemWidth;
        private int _itemHeight = DefaultItemHeight;
        private int _itemGap = DefaultItemGap;

        /// <summary>
        /// CalcDemisions keeps this at 1 or more, so index/row/column conversions never divide by
        /// zero.
        /// </summary>
        private int _colsPerRow = 1;
        /// <summary>
        /// _rows and _totalHeight are recomputed by CalcDemisions. _curVPosition is the scroll
        /// offset in pixels, copied from the scroll bar's value.
        /// </summary>
        private int _rows;
        private int _totalHeight;
        private int _curVPosition;

        // data
        private int _curSelecteItemIndex  = -1;
        private IGalleryItemsDisplayer _data;

        // appearance
        private bool _hasGridLines;
        private Color _gridLineColor = Color.LightGray;

        // event
        public event EventHandler CurrentItemChanged;
        public event EventHandler AskToDeleteCurrentItem;
        public event EventHandler ItemChoosen;

        #endregion

        #region api
        public UCGalleryItemList()
        {
            this.InitializeComponent();

            // Scroll bar units are pixels of content height, because UpdateUI sets Maximum to
            // _totalHeight.
            this._vScrollBar.SmallChange = 1;
            // The column layout depends on the width, so the whole control is repainted on resize.
            this.ResizeRedraw = true;

            // The designer wires every other handler; MouseWheel is hooked here.
            MouseWheel += UCGalleryItemList_MouseWheel;
        }

        public void Init(IGalleryItemsDisplayer displayer)
        {
            _data = displayer;
        }

        /// <summary>
        /// Example: width 330 minus a 17-pixel bar leaves 313; 313 / (80 + 10) gives 3 columns; 10
        /// items make (10 + 2) / 3 = 4 rows and 360 pixels of content; 360 &gt; 273, so the bar is
        /// shown with Maximum 360 and LargeChange 273.
        /// </summary>
        public void UpdateUI()
        {
            CalcDemisions();

            if (_totalHeight - this.Height > 0)
            {
                _vScrollBar.Visible = true;
                _vScrollBar.Minimum = 0;
                _vScrollBar.Maximum = _totalHeight;
                // With LargeChange equal to the visible height, user scrolling stops at Maximum -
                // LargeChange + 1. That is just enough to show the bottom of the last row.
                _vScrollBar.LargeChange = this.Height;
            }
            else
            {
                // Scrolling back to the top before hiding the bar clears the offset. Otherwise
                // items would stay shifted with no bar left to undo it.
                SetScrollBarPosition(0);
                _vScrollBar.Visible = false;
            }
        }
        #endregion

        #region

        public int CurrentItemIndex
        {
            get {return _curSelecteItemIndex;}
            // The setter goes through SetCurrentSelectedItem. An out-of-range value becomes -1,
            // the item is scrolled into view, and the change event fires.
            set { SetCurrentSelectedItem(value); }
        }

        /// <summary>
        /// Before Init this is 0, so layout, hit testing and painting treat the list as empty.
        /// </summary>
        public int ItemCount
        {
            get
            {
                if (_data != null)
                {
                    return _data.Count;
                }
                return 0;
            }
        }
        
        /// <summary>
        /// Values below 1 are raised to 1, so the (size + gap) divisors stay positive. Setting
        /// these does not relayout; call UpdateUI afterwards.
        /// </summary>
        public int ItemWidth
        {
            get { return _itemWidth; }
            set
            {
                _itemWidth = value;
                if (_itemWidth <= 0)
                {
                    _itemWidth = 1;
                }
            }
        }

        public int ItemHeight
        {
            get { return _itemHeight; }
            set
            {
                _itemHeight = value;
                if (_itemHeight <= 0)
                {
                    _itemHeight = 1;
                }
            }
        }

        /// <summary>
        /// A zero gap is also raised to 1.
        /// </summary>
        public int ItemGap
        {
            get { return _itemGap; }
            set
            {
                _itemGap = value;
                if (_itemGap <= 0)
                {
                    _itemGap = 1;
                }
            }
        }

        public bool HasGridLines
        {
            get { return _hasGridLines; }
            set { _hasGridLines = value; }
        }
        #endregion

        /// <summary>
        /// Arrows, PageUp/PageDown, Enter and Delete are reported as input keys, so they reach
        /// KeyDown instead of being taken for dialog navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || keyData == Keys.Down)
            {
                return true;
            }
            if (keyData == Keys.PageUp || keyData == Keys.PageDown)
            {
                return true;
            }
            if (keyData == Keys.Enter || keyData == Keys.Delete)
            {
                return true;
            }
            return base.IsInputKey(keyData);
        }

        #region calc

        private void CalcDemisions()
        {
            int itemCount = ItemCount;

            // The bar's width is reserved whether or not the bar is visible, so the column count
            // does not change when the bar appears.
            _colsPerRow = (Width - _vScrollBar.Width) / (_itemWidth + _itemGap);
            if (_colsPerRow <= 0)
            {
                _colsPerRow = 1;
            }

            // Ceiling division: 10 items in 3 columns give 4 rows; 0 items give 0 rows.
            _rows = (itemCount + _colsPerRow - 1) / _colsPerRow;
            _totalHeight = _rows * (_itemHeight + _itemGap);
        }

        /// <summary>
        /// Only y is shifted by the scroll offset. Example: offset 88 and a click at (100, 50)
        /// become content y 138, so row 1, column 1, index 4. Points right of the last column (such
        /// as over the bar) or on empty cells of the last row give -1.
        /// </summary>
        private int GetItemIndex(int x, int y)
        {
            y = YFromViewToOrg(y);

            int row;
            int col;

            int itemCount = ItemCount;

            row = y / (_itemHeight + _itemGap);
            col = x / (_itemWidth + _itemGap);
            if (col < 0 || col >= _colsPerRow)
            {
                return -1;
            }
            if (row < 0 || row >= _rows)
            {
                return -1;
            }
            int index = row * _colsPerRow + col;
            if (index >= itemCount)
            {
                return -1;
            }

            return index;
        }

        /// <summary>
        /// An out-of-range index returns false, with x and y left at 0.
        /// </summary>
        private bool GetItemPosition(int index, out int x, out int y)
        {
            x = 0;
            y = 0;

            if (!IsIndexValid(index))
            {
                return false;
            }

            int row;
            int col;
            FromIndexToRowCol(index, out row, out col);

            return GetItemPosition(row, col, out x, out y);
        }
        /// <summary>
        /// Returns the view position of the cell's top-left corner, gap included. For rows scrolled
        /// out of sight, y may be negative or beyond Height.
        /// </summary>
        private bool GetItemPosition(int row, int col, out int x, out int y)
        {
            x = 0;
            y = 0;

            if (row < 0 || col < 0)
            {
                return false;
            }

            x = col * (_itemWidth + _itemGap);
            y = row * (_itemHeight + _itemGap);

            y = YFromOrgToView(y);

            return true;
        }

        /// <summary>
        /// View to content: add the scroll offset. The next method subtracts it.
        /// </summary>
        private int YFromViewToOrg(int y)
        {
            return y + _curVPosition;
        }
        private int YFromOrgToView(int y)
        {
            return y - _curVPosition;
        }

        private int FromRowColToIndex(int row, int col)
        {
            return row * _colsPerRow + col;
        }
        private void FromIndexToRowCol(int index, out int row, out int col)
        {
            row = index / _colsPerRow;
            col = index % _colsPerRow;
        }

        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < ItemCount;
        }
        #endregion

        #region scroll
        /// <summary>
        /// ScrollBar.Value throws outside Minimum..Maximum, hence the clamp. A changed value raises
        /// ValueChanged, which updates the offset and repaints.
        /// </summary>
        private void SetScrollBarPosition(int value)
        {
            UtilValueRange.ClampInt(ref value, _vScrollBar.Minimum, _vScrollBar.Maximum);
            _vScrollBar.Value = value;
        }
        /// <summary>
        /// Does nothing while all content fits in the control.
        /// </summary>
        private void ScrollContent(VerticalScrollDirection direction)
        {
            if (this._totalHeight > this.Height)
            {
                UtilUI.Scroll(this._vScrollBar, direction, this.Height);
            }
        }
        #endregion

        #region draw

        /// <summary>
        /// With a single row, vertical lines are drawn only for the items present (ItemCount), not
        /// for every possible column. Vertical lines sit at each column's right edge; horizontal
        /// lines sit at the top of each visible row, with one more at the content bottom.
        /// </summary>
        private void DrawGridLines(Graphics g)
        {
            int rows = this._rows;
            int colsPerRow = this._rows > 1 ? this._colsPerRow : this.ItemCount;

            int y = rows * (_itemHeight + _itemGap);
            y = YFromOrgToView(y);

            int totalWidth = colsPerRow * (_itemWidth + _itemGap);

            int x1;
            int y1;
            int x2;
            int y2;

            y1 = 0;
            // Vertical lines stop at the content bottom or at the control's bottom edge, whichever
            // comes first.
            y2 = Math.Min(y, this.Height);
            for (int i = 0; i < colsPerRow; i++)
            {
                x1 = (i + 1) * (_itemWidth + _itemGap);
                x2 = x1;

                UtilDrawing.DrawLine(g, x1, y1, x2, y2, _gridLineColor);
            }

            x1 = 0;
            x2 = totalWidth;
            for (int i = 0; i < rows; i++)
            {
                int x;
                int rowY;
                this.GetItemPosition(i, 0, out x, out rowY);

                // Rows lying wholly above the view are skipped, and the loop stops at the first
                // row below the view.
                if (rowY + _itemHeight + _itemGap <= 0)
                {
                    continue;
                }
                if (rowY >= this.Height)
                {
                    break;
                }

                UtilDrawing.DrawLine(g, x1, rowY, x2, rowY, _gridLineColor);
            }

            // The closing bottom line is drawn only while the content bottom lies inside the view.
            if (y < this.Height)
            {
                UtilDrawing.DrawLine(g, x1, y, x2, y, _gridLineColor);
            }
        }
        #endregion

        #region event

        private void FireEvent_CurrentItemChanged()
        {
            if (CurrentItemChanged != null)
            {
                CurrentItemChanged(this, new EventArgs());
            }
        }

        private void FireEvent_ItemChoosen()
        {
            if (ItemChoosen != null)
            {
                ItemChoosen(this, new EventArgs());
            }
        }

        private void FireEvent_AskToDeleteCurrentItem()
        {
            if (AskToDeleteCurrentItem != null)
            {
                AskToDeleteCurrentItem(this, new EventArgs());
            }
        }

        #endregion
    }
}

namespace valsaVia.Utility
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using valsaVia.Interface;

    public partial class UCGalleryItemList
    {
        #region event handlers
        private void UCGalleryItemList_Load(object sender, EventArgs e)
        {
            try
            {
                // The designer has no displayer and no layout to compute.
                if (this.DesignMode)
                {
                    return;
                }
                this.UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGalleryItemList_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.DesignMode)
                {
                    return;
                }
                // Before the handle exists, the Load handler's UpdateUI performs the first layout.
                if (!this.IsHandleCreated)
                {
                    return;
                }
                this.UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only visible rows are drawn. x restarts at column 0 for each row and advances one cell
        /// per item. Errors here are logged, not shown.
        /// </summary>
        private void UCGalleryItemList_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int col;
                int row;

                int x;
                int itemY;

                int itemCount = ItemCount;

                Graphics g = e.Graphics;
                UtilDrawing.SetHighQualityForGraphics(g);

                // grid lines
                if (_hasGridLines)
                {
                    DrawGridLines(g);
                }

                // items
                for (row = 0; row < _rows; row++)
                {
                    GetItemPosition(row, 0, out x, out itemY);

                    // A row is skipped only when its whole cell, gap included, lies above the top
                    // edge.
                    if (itemY + _itemHeight + _itemGap <= 0)
                    {
                        continue;
                    }
                    if (itemY >= this.Height)
                    {
                        break;
                    }
                    for (col = 0; col < _colsPerRow; col++)
                    {
                        int index = FromRowColToIndex(row, col);
                        // Stops at the first empty cell of a partly filled last row.
                        if (index >= itemCount)
                        {
                            break;
                        }

                        DrawItem(g, index, x, itemY);

                        x += _itemWidth + _itemGap;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void UCGalleryItemList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button selects. Clicks on empty cells leave the selection
                // unchanged.
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                int index = GetItemIndex(e.X, e.Y);
                if (IsIndexValid(index))
                {
                    SetCurrentSelectedItem(index);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGalleryItemList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                int index = GetItemIndex(e.X, e.Y);
                if (IsIndexValid(index))
                {
                    // Does not select by itself. It relies on the MouseClick of the double-click's
                    // first click having selected the item.
                    FireEvent_ItemChoosen();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGalleryItemList_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!this.Enabled)
                {
                    return;
                }

                // The hand cursor marks points over an existing item.
                Cursor cursor = Cursors.Default;
                int index = GetItemIndex(e.X, e.Y);
                if (IsIndexValid(index))
                {
                    cursor = Cursors.Hand;
                }

                this.Cursor = cursor;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGalleryItemList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Without a selection, no key does anything, not even PageUp or PageDown.
                if (_curSelecteItemIndex < 0)
                {
                    return;
                }
                if (e.KeyCode == Keys.Delete)
                {
                    FireEvent_AskToDeleteCurrentItem();

                    return;
                }
                if (e.KeyCode == Keys.PageUp)
                {
                    ScrollContent(VerticalScrollDirection.Up);
                    return;
                }
                if (e.KeyCode == Keys.PageDown)
                {
                    ScrollContent(VerticalScrollDirection.Down);
                    return;
                }

                // Moves by index, so Left and Right wrap across rows. Example with 3 columns and
                // 10 items: Right from 5 gives 6 (next row); Up from 4 gives 1; Down from 8 gives
                // 11, which is invalid, so the selection stays.
                bool isMovementKey = false;
                int newIndex = _curSelecteItemIndex;
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        newIndex--;
                        isMovementKey = true;
                        break;
                    case Keys.Right:
                        newIndex++;
                        isMovementKey = true;
                        break;
                    case Keys.Up:
                        newIndex -= _colsPerRow;
                        isMovementKey = true;
                        break;
                    case Keys.Down:
                        newIndex += _colsPerRow;
                        isMovementKey = true;
                        break;
                }

                if (isMovementKey)
                {
                    if (IsIndexValid(newIndex))
                    {
                        SetCurrentSelectedItem(newIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The bar's value is the content offset used by every coordinate conversion, so a
                // full repaint follows.
                this._curVPosition = _vScrollBar.Value;
                this.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGalleryItemList_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                // A negative delta (wheel turned toward the user) scrolls down.
                VerticalScrollDirection direction = e.Delta < 0 ? VerticalScrollDirection.Down : VerticalScrollDirection.Up;
                ScrollContent(direction);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion
    }

    partial class UCGalleryItemList
    {
        /// <summary>
        /// The scroll and repaint happen even when the index is unchanged. CurrentItemChanged fires
        /// only when the stored index differs. Any invalid index clears the selection to -1.
        /// </summary>
        private void SetCurrentSelectedItem(int index)
        {
            int oldIndex = _curSelecteItemIndex;

            if (!IsIndexValid(index))
            {
                index = -1;
            }

            _curSelecteItemIndex = index;

            PutItemInView(index);

            this.Invalidate();

            if (oldIndex != _curSelecteItemIndex)
            {
                FireEvent_CurrentItemChanged();
            }
        }

        /// <summary>
        /// Scrolls the least needed to show the whole cell. Example: offset 100 and row 1 (content
        /// y 90) give view y -10, so the offset becomes 90. Offset 0, height 273 and row 3 (view y
        /// 270) give 270 + 90 - 273 = 87, so the cell's bottom meets the bottom edge.
        /// </summary>
        private void PutItemInView(int index)
        {
            if (!IsIndexValid(index))
            {
                return;
            }

            int x;
            int y;
            this.GetItemPosition(index, out x, out y);

            // A cell already at the top edge (y == 0) also lands here, and its offset is set to
            // the value it already has.
            if (y <= 0)
            {
                int newOrgY = YFromViewToOrg(y);
                SetScrollBarPosition(newOrgY);

                return;
            }
            if (y + _itemHeight + _itemGap > this.Height)
            {
                int newY = y + _itemHeight + _itemGap - this.Height;
                int newOrgY = YFromViewToOrg(newY);

                SetScrollBarPosition(newOrgY);
            }
        }

        private void DrawItem(Graphics g, int index, int x, int y)
        {
            // The item is drawn inset by half the gap inside its cell, while the highlight covers
            // the whole cell. The highlight is drawn first, so the item appears on top of it.
            int gapHalf = _itemGap / 2;

            bool isItemSelected = (index == _curSelecteItemIndex);

            // client area relative location
            Rectangle rc = new Rectangle(x + gapHalf, y + gapHalf, _itemWidth, this.ItemHeight);
            Rectangle rcWithGap = new Rectangle(x, y, _itemWidth + _itemGap, _itemHeight + _itemGap);
     
            // highlight area
            if (isItemSelected)
            {
                HighlightBoxDrawer.DrawHighlightRect(g, rcWithGap);
            }

            _data.DrawItem(g, index, rc);
        }
    }

    partial class UCGalleryItemList
    {
        private System.ComponentModel.IContainer components = null;

        private VScrollBar _vScrollBar;

        /// <summary>
        /// The scroll bar is a child control, so base.Dispose disposes it with this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The bar is docked right, so its Width is what CalcDemisions reserves. Every event
        /// handler except MouseWheel is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this._vScrollBar = new VScrollBar();
            this.SuspendLayout();
            // 
            // _vScrollBar
            // 
            this._vScrollBar.Dock = DockStyle.Right;
            this._vScrollBar.Location = new Point(313, 0);
            this._vScrollBar.Name = "_vScrollBar";
            this._vScrollBar.Size = new Size(17, 273);
            this._vScrollBar.TabIndex = 2;
            this._vScrollBar.ValueChanged += new EventHandler(this._vScrollBar_ValueChanged);
            // 
            // UCGalleryItemList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this._vScrollBar);
            this.DoubleBuffered = true;
            this.Name = "UCGalleryItemList";
            this.Size = new Size(330, 273);
            this.Load += new EventHandler(this.UCGalleryItemList_Load);
            this.SizeChanged += new EventHandler(this.UCGalleryItemList_SizeChanged);
            this.Paint += new PaintEventHandler(this.UCGalleryItemList_Paint);
            this.KeyDown += new KeyEventHandler(this.UCGalleryItemList_KeyDown);
            this.MouseClick += new MouseEventHandler(this.UCGalleryItemList_MouseClick);
            this.MouseDoubleClick += new MouseEventHandler(this.UCGalleryItemList_MouseDoubleClick);
            this.MouseMove += new MouseEventHandler(this.UCGalleryItemList_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
