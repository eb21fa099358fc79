/*
 * Shows a scrollable grid of fixed-size gradient swatches, laid out left to right in rows, and
 * tracks one selected index. SetData hands the list to both the control and the
 * GradientItemsDisplayer that does the drawing. UpdateUI recomputes columns, rows and total
 * height, then shows or hides the vertical scroll bar and repaints. Painting, hit testing and
 * keyboard moves all convert between an item index, a row/column pair and a y value shifted by the
 * scroll offset _curVPosition. Selection changes raise CurrentItemChanged, while Delete, Return
 * and double-click only raise request events for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;


namespace valsaVia.Controls
{
    public partial class UCGradientGallery : UserControl
    {
        #region attributes

        public event EventHandler CurrentItemChanged;
        public event EventHandler AskToDeleteCurrentItem;
        public event EventHandler AskToEditCurrentItem;

        /// <summary>
        /// Each cell takes a 50-pixel pitch (40 plus the 10-pixel gap) in both directions, and
        /// layout, painting and hit testing all rely on it.
        /// </summary>
        const int ItemWidth = 40;
        const int ItemHeight = 40;
        const int ItemGap = 10;
        /// <summary>
        /// Holds the caller's list reference as given to SetData; ItemCount treats null as an empty
        /// list.
        /// </summary>
        List<GradientGalleryItem> _vItems = new List<GradientGalleryItem>();
        /// <summary>
        /// CalcDemisions keeps this at 1 or more, so index/row conversions never divide by zero.
        /// </summary>
        int _colsPerRow = 1;
        int _rows = 0;
        int _totalHeight = 0;
        /// <summary>
        /// -1 means nothing is selected, and KeyDown ignores every key while it is negative.
        /// </summary>
        int _curSelecteItemIndex = -1;
        /// <summary>
        /// Scroll offset in pixels: view y equals content y minus this value. It follows the scroll
        /// bar's Value and is reset to 0 when the bar is hidden.
        /// </summary>
        int _curVPosition = 0;

        GradientItemsDisplayer _gradientsDisplayer;

        #endregion

        public UCGradientGallery()
        {
            InitializeComponent();

            _vScrollBar.SmallChange = 1;
            _gradientsDisplayer = new GradientItemsDisplayer();
            this.ResizeRedraw = true;
        }

        #region public properties and methods

        /// <summary>
        /// Only recomputes the layout; the scroll bar and the painted view change after UpdateUI.
        /// The selected index is left as it is.
        /// </summary>
        public void SetData(List<GradientGalleryItem> vItems)
        {
            _vItems = vItems;
            _gradientsDisplayer.SetData(vItems);
            CalcDemisions();          
        }

        /// <summary>
        /// call this method after the operations like setup datas, resize control
        /// </summary>
        public void UpdateUI()
        {
            CalcDemisions();

            // Example: 12 items at width 297 give 5 columns, 3 rows and a total height of 150, so
            // at height 234 the bar stays hidden.
            if (_totalHeight - this.Height > 0)
            {
                _vScrollBar.Visible = true;
                _vScrollBar.Minimum = 0;
                _vScrollBar.Maximum = _totalHeight;
                _vScrollBar.LargeChange = this.Height;
            }
            else
            {
                _vScrollBar.Visible = false;
                _vScrollBar.Value = 0;
                _curVPosition = 0;
            }
            this.Invalidate();
        }

        /// <summary>
        /// The setter goes through SetCurrentSelectedItem, so an out-of-range value clears the
        /// selection to -1 and raises CurrentItemChanged if that changes it.
        /// </summary>
        public int CurrentItemIndex
        {
            get
            {
                return _curSelecteItemIndex;
            }
            set
            {
                SetCurrentSelectedItem(value);
            }
        }

        public int ItemCount
        {
            get
            {
                if (_vItems != null)
                    return _vItems.Count;
                else
                    return 0;
            }
        }

        #endregion

        #region private event

        private void UCGradientGallery_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                // SizeChanged can fire before the window handle exists; the Load handler performs
                // the first layout in that case.
                if (this.IsHandleCreated)
                    UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGradientGallery_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGradientGallery_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int i, j, x, y;
                int row, col;

                int totalCount = ItemCount;

                // Rows whose whole cell lies above the view are skipped, and the loop stops at the
                // first row that starts at or below the bottom edge.
                for (i = 0; i < _rows; i++)
                {
                    GetItemPosition(i, 0, out x, out y);
                    if (y + ItemHeight + ItemGap <= 0)
                        continue;

                    if (y >= this.Height)
                        break;

                    for (j = 0; j < _colsPerRow; j++)
                    {
                        row = i;
                        col = j;
                        int index = FromRowColToIndex(row, col);
                        // The last row may be partial, so drawing stops once the index reaches the
                        // item count.
                        if (index >= totalCount)
                            break;

                        DrawItem(e.Graphics, index, x, y);
                        x += ItemWidth + ItemGap;
                    }
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged rather than shown, unlike the other handlers.
                LogHelper.LogError(ex);
            }
        }

        private void UCGradientGallery_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    // A click on empty space gives -1, and the current selection is then kept.
                    int index = GetItemIndex(e.X, e.Y);
                    if (IsIndexValid(index))
                    {
                        SetCurrentSelectedItem(index);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGradientGallery_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                FireEvent_AskToEditCurrentItem();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCGradientGallery_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if(_curSelecteItemIndex < 0)
                    return;

                int newIndex = _curSelecteItemIndex;
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)
                {
                    FireEvent_AskToDeleteCurrentItem();
                    return;
                }
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    FireEvent_AskToEditCurrentItem();
                    return;
                }

                bool bKey = false;
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.Left:
                        // Left and Right step one index, so they wrap across row ends; Up and Down
                        // step a whole row. Example: with 5 columns, Up from index 2 gives -3,
                        // which is invalid and ignored.
                        newIndex--;
                        bKey = true;
                        break;
                    case System.Windows.Forms.Keys.Right:
                        newIndex++;
                        bKey = true;
                        break;
                    case System.Windows.Forms.Keys.Up:
                        newIndex -= _colsPerRow;
                        bKey = true;
                        break;
                    case System.Windows.Forms.Keys.Down:
                        newIndex += _colsPerRow;
                        bKey = true;
                        break;
                }

                if (bKey && IsIndexValid(newIndex))
                {
                    SetCurrentSelectedItem(newIndex);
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
                _curVPosition = _vScrollBar.Value;
                this.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Marking these keys as input keys lets them reach KeyDown instead of being used for focus
        /// navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Right || 
                keyData == Keys.Down || keyData == Keys.Delete || keyData == Keys.Return)
                return true;
            else
                return base.IsInputKey(keyData);
        }

        #endregion

        #region private methods

        /// <summary>
        /// An invalid index clears the selection to -1. The method scrolls the item into view and
        /// repaints, and raises the event only when the index actually changes.
        /// </summary>
        void SetCurrentSelectedItem(int index)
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

        void PutItemInView(int index)
        {
            if (!IsIndexValid(index))
                return;
            int x, y;
            GetItemPosition(index, out x, out y);

            // y is in view coordinates. An item at or above the top scrolls so that its row top
            // aligns with the view top.
            int real_y;
            if (y <= 0)
            {
                real_y = YFromViewToOrg(y);
                SetScrollBarPosition(real_y);
                return;
            }
            if (y + ItemHeight + ItemGap > this.Height)
            {
                // Scrolls down by the overflow. Example: height 234, offset 0, row top at 250
                // gives 250+50-234 = 66 as the new offset.
                int view_y = y + ItemHeight + ItemGap - this.Height;
                real_y = YFromViewToOrg(view_y);
                SetScrollBarPosition(real_y);
            }
        }

        void DrawItem(Graphics g, int index, int x, int y)
        {
            // The 5-pixel inset centres the 40-pixel swatch inside its 50-pixel cell.
            int paddingLeftTop = 5;
            x += paddingLeftTop; y += paddingLeftTop;

            bool bSelected = (index == _curSelecteItemIndex);
            Rectangle rect = new Rectangle(x, y, ItemWidth, ItemHeight);

            _gradientsDisplayer.DrawItem(g, index, rect, bSelected);
        }

        void CalcDemisions()
        {
            int count = ItemCount;

            // The scroll bar width is subtracted even while the bar is hidden. Example:
            // (297-17)/50 = 5 columns.
            _colsPerRow = (this.Width - _vScrollBar.Width) / 
                (ItemWidth + ItemGap);

            if (_colsPerRow <= 0)
                _colsPerRow = 1;

            // Ceiling division: 12 items in 5 columns give 3 rows.
            _rows = (count + _colsPerRow - 1) / _colsPerRow;
            _totalHeight = _rows * (ItemWidth + ItemGap);
        }

        int GetItemIndex(int x, int y)
        {
            int row, col;
            int count = ItemCount;

            // Adds the scroll offset to get content y. A click anywhere in a 50-pixel cell, gap
            // included, maps to that cell's item.
            y = YFromViewToOrg(y);

            row = y / (ItemHeight + ItemGap);
            col = x / (ItemWidth + ItemGap);

            // Clicks to the right of the last column or below the last row return -1.
            if (col < 0 || col >= _colsPerRow)
                return -1;
            if (row < 0 || row >= _rows)
                return -1;

            int index = row * _colsPerRow + col;

            if (index >= count)
            {
                return -1;
            }
            return index;
        }

        /// <summary>
        /// For an invalid index it returns false with x and y left at 0.
        /// </summary>
        bool GetItemPosition(int index, out int x, out int y)
        {
            x = 0;
            y = 0;
            if (!IsIndexValid(index))
                return false;
            int row, col;
            FromIndexToRowCol(index, out row, out col);
            return GetItemPosition(row, col, out x, out y);
        }

        /// <summary>
        /// x is in control coordinates and y in view coordinates, so y can be negative or beyond
        /// Height when the grid is scrolled.
        /// </summary>
        bool GetItemPosition(int row, int col, out int x, out int y)
        {
            x = 0;
            y = 0;
            if (row < 0 || col < 0)
                return false;

            x = col * (ItemWidth + ItemGap);
            y = row * (ItemHeight + ItemGap);
            y = YFromOrgToView(y);
            return true;
        }

        int YFromViewToOrg(int y)
        {
            return y + _curVPosition;
        }

        int YFromOrgToView(int y)
        {
            return y - _curVPosition;
        }

        int FromRowColToIndex(int row, int col)
        {
            return row * _colsPerRow + col;
        }

        void FromIndexToRowCol(int index, out int row, out int col)
        {
            row = index / _colsPerRow;
            col = index % _colsPerRow;
        }

        bool IsIndexValid(int index)
        {
            return index >= 0 && index < ItemCount;
        }

        /// <summary>
        /// Clamps to 0..Maximum before assigning. The assignment raises ValueChanged, which updates
        /// _curVPosition and repaints, and that is how PutItemInView takes effect.
        /// </summary>
        void SetScrollBarPosition(int value)
        {
            if (value <= 0)
                value = 0;
            if (value >= _vScrollBar.Maximum)
                value = _vScrollBar.Maximum;
            _vScrollBar.Value = value;
        }

        /// <summary>
        /// All three events pass empty EventArgs, so handlers read CurrentItemIndex to learn which
        /// item is meant.
        /// </summary>
        private void FireEvent_CurrentItemChanged()
        {
            if (CurrentItemChanged != null)
            {
                CurrentItemChanged(this, new EventArgs());
            }
        }

        private void FireEvent_AskToDeleteCurrentItem()
        {
            if (AskToDeleteCurrentItem != null)
            {
                AskToDeleteCurrentItem(this, new EventArgs());
            }
        }

        private void FireEvent_AskToEditCurrentItem()
        {
            if (AskToEditCurrentItem != null)
            {
                AskToEditCurrentItem(this, new EventArgs());
            }
        }
        #endregion
    }
}
