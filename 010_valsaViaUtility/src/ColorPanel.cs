/*
 * Draws a grid of colour cells into a WinForms Panel and turns mouse positions over that panel
 * into cell choices. Subclasses fill _colorMatrix. The base keeps the grid size, the cell geometry
 * and two flat indices: one for the hovered or clicked cell and one for an initial cell found from
 * a colour. Mouse moves and clicks map pixels to a row and column, store the index and raise
 * TransientColorChanged or ColorChanged. Each paint renders into an off-screen image and copies it
 * to the panel in one call, so both highlights are redrawn over the cells every time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// The grid is _nRows by _nCols cells. A subclass must assign _colorMatrix before any drawing
    /// or search, because the base class never assigns it.
    /// </summary>
    public class ColorPanel : IDisposable
    {
        /// <summary>
        /// MAX_COLS caps how many cells a subclass may show in one row. CELL_SIZE seeds both the
        /// box unit and the drawn box size.
        /// </summary>
        protected const int DEFAULT_COLS = 10;
        protected const int MAX_COLS = 10;
        protected const int CELL_SIZE = 12;

        protected Panel _panel;
        protected OffScreenImage _offScreenImg;
        protected bool _disposed;

        /// <summary>
        /// Indexed [row, col]. It may hold more columns than _nCols, but only the first _nCols of
        /// each row are drawn, searched or hit-tested.
        /// </summary>
        protected Color[,] _colorMatrix;

        /// <summary>
        /// TransientColorChanged follows the cell under the pointer. ColorChanged fires only when a
        /// click lands on a cell.
        /// </summary>
        public event EventHandler ColorChanged;
        public event EventHandler TransientColorChanged;

        /// <summary>
        /// Flat indices computed as row * _nCols + col, with -1 meaning no cell. The initial index
        /// is set through SetInitialColor, and the selected index follows the mouse.
        /// </summary>
        protected int _indexInitialColor = -1;
        protected int _indexSelectedColor = -1;

        protected int _colorBoxUnit = CELL_SIZE;
        /// <summary>
        /// Pixel layout: cells start _marginLeft from the left and _marginTop from the top, with
        /// _hSpace between columns and no gap between rows.
        /// </summary>
        protected int _marginLeft = 3;
        protected int _marginTop = 4;
        protected int _marginBottom = 4;
        protected int _hSpace = 5;

        protected int _nCols = DEFAULT_COLS;
        protected int _nRows = 1;

        /// <summary>
        /// Size of each filled box. DrawSelectedBox sizes its highlight from CellSize instead,
        /// which subclasses may override.
        /// </summary>
        protected Size _sizeColorBox = new Size(CELL_SIZE, CELL_SIZE);

        /// <summary>
        /// Hooks the given panel's paint and mouse events. The off-screen image is the only
        /// resource this class disposes.
        /// </summary>
        public ColorPanel(Panel panel)
        {
            _panel = panel;
            _offScreenImg = new OffScreenImage();
            _offScreenImg.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            _panel.Paint += OnPaint;
            _panel.MouseMove += OnMouseMove;
            _panel.MouseClick += OnMouseClick;
        }

        ~ColorPanel()
        {
            Dispose(false);
        }

        #region IDisposable Members
        /// <summary>
        /// Only the explicit Dispose path frees the off-screen image. From the finalizer it just
        /// marks the object disposed, and any later call returns at once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                _offScreenImg.Dispose();
            }
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);   // 使终结器对其不再调用。
        }
        #endregion

        /// <summary>
        /// Paints immediately through a fresh Graphics instead of waiting for a Paint message, so
        /// the host can refresh highlights right after it changes the selection.
        /// </summary>
        public void Redraw()
        {
            using (Graphics g = _panel.CreateGraphics())
            {
                Draw(g, _panel.Size);
            }
        }

        /// <summary>
        /// Scans row by row and stops at the first cell whose RGB matches, so with duplicate
        /// colours the earliest cell wins. Both outputs stay -1 when nothing matches.
        /// </summary>
        public virtual void SearchForColor(Color cr, out int row, out int col)
        {
            row = -1;
            col = -1;
            for (int nRow = 0; nRow < _nRows; nRow++)
            {
                for (int nCol = 0; nCol < _nCols; nCol++)
                {
                    if (UtilData.AreRGBIdentical(_colorMatrix[nRow, nCol], cr))
                    {
                        row = nRow;
                        col = nCol;
                        return;
                    }
                }
            }
        }

        public bool ContainColor(Color cr)
        {
            int row = -1;
            int col = -1;
            SearchForColor(cr, out row, out col);
            return (row >= 0 && col >= 0);
        }

        public void Clear()
        {
            _indexInitialColor = -1;
            _indexSelectedColor = -1;
        }

        public void ClearSelectedColor()
        {
            _indexSelectedColor = -1;
        }

        public void ClearInitialColor()
        {
            _indexInitialColor = -1;
        }

        /// <summary>
        /// Stores the matched cell as the initial mark, or -1 when the colour is absent, so a
        /// missing colour also clears any earlier mark. Returns whether a cell was found.
        /// </summary>
        public bool SetInitialColor(Color cr)
        {
            int row = -1;
            int col = -1;
            SearchForColor(cr, out row, out col);
            _indexInitialColor = ToIndex(row, col);
            return IsPositionValid(row, col);
        }

        /// <summary>
        /// Returns false with Black when the point lies outside every cell. Unlike the mouse
        /// handlers, it changes no selection state.
        /// </summary>
        public virtual bool GetColorAtMousePosition(int x, int y, out Color cr)
        {
            bool bRet = false;
            cr = Color.Black;

            int nIndex = GetSelectedBoxIndex(x, y);
            if (nIndex >= 0)
            {
                cr = GetColorByIndex(nIndex);
                bRet = true;
            }
            return bRet;
        }

        #region application-layer properties
        public bool HasSelectedColor { get { return (_indexSelectedColor >= 0); } }
        /// <summary>
        /// Black when nothing is selected, because GetColorByIndex falls back to Black for -1.
        /// </summary>
        public Color SelectedColor { get { return GetColorByIndex(_indexSelectedColor); } }
        public int ColorNumbers { get { return _nRows * _nCols; } }

        public virtual int CellSize { get { return _colorBoxUnit; } }
        #endregion

        #region private event-handlers
        /// <summary>
        /// Paint errors are caught and only logged, whereas click errors below are shown to the
        /// user.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Draw(e.Graphics, _panel.Size);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// The index becomes -1 when the pointer leaves the cells. The transient event fires only
        /// when the index actually changes, so moving within one cell raises nothing.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int indexNew = -1;
                indexNew = GetSelectedBoxIndex(e.X, e.Y);

                bool bIndexChanged = !(_indexSelectedColor == indexNew);
                _indexSelectedColor = indexNew;
                if (bIndexChanged)
                {
                    FireEvent_TransientColorChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Stores the clicked index even when it is -1, but raises ColorChanged only for a real
        /// cell.
        /// </summary>
        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                _indexSelectedColor = GetSelectedBoxIndex(e.X, e.Y);
                if (_indexSelectedColor >= 0)
                {
                    FireEvent_ColorChanged();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region misc virtual methods
        /// <summary>
        /// Example with the defaults (unit 12, space 5, left 3, top 4): row 0, col 2 gives X = 2 *
        /// 17 + 3 = 37 and Y = 4.
        /// </summary>
        protected virtual Point CalcBoxPosition(int row, int col)
        {
            return new Point
            {
                X = col * (_colorBoxUnit + _hSpace) + _marginLeft,
                Y = _marginTop + row * _colorBoxUnit
            };
        }

        protected virtual void DrawColorBoxes(Graphics g)
        {
            for (int nRow = 0; nRow < _nRows; nRow++)
            {
                DrawColorRow(g, nRow, true);
            }
        }

        protected virtual int GetSelectedBoxIndex(int xMouse, int yMouse)
        {
            int nRow = 0;
            int nCol = 0;
            int nRet = -1;
            GetSelectedBox(xMouse, yMouse, out nRow, out nCol);
            if (IsPositionValid(nRow, nCol))
            {
                nRet = ToIndex(nRow, nCol);
            }
            return nRet;
        }

        /// <summary>
        /// Columns are hit-tested on a pitch of unit + space, starting half a gap left of the first
        /// box, so each box owns half the gap on both sides. Example: x 40, y 10 gives y 10 - 4 =
        /// 6, so row 0; x 40 - (3 - 5 / 2) = 39, so col 39 / 17 = 2, the box drawn at X 37. An axis
        /// outside the grid stays -1.
        /// </summary>
        protected virtual void GetSelectedBox(int xMouse, int yMouse, out int row, out int col)
        {
            row = -1;
            col = -1;
            yMouse -= _marginTop;
            if (yMouse >= 0 && yMouse < _nRows * _colorBoxUnit)
            {
                row = yMouse / _colorBoxUnit;
            }

            xMouse -= (_marginLeft - _hSpace / 2);
            if (xMouse >= 0 && xMouse < _nCols * _colorBoxUnit + _nCols * _hSpace)
            {
                col = xMouse / (_colorBoxUnit + _hSpace);
            }
        }

        /// <summary>
        /// Every index conversion goes through this check, so it defines which cells exist.
        /// Subclasses can narrow it.
        /// </summary>
        protected virtual bool IsPositionValid(int row, int col)
        {
            return (row >= 0 && row < _nRows && col >= 0 && col < _nCols);
        }

        protected virtual void DrawColorRow(Graphics g, int nRow, bool border)
        {
            Point point;
            for (int nCol = 0; nCol < _nCols; nCol++)
            {
                point = CalcBoxPosition(nRow, nCol);
                DrawColorBox(g, _colorMatrix[nRow, nCol], point, border);
            }
        }

        /// <summary>
        /// Marks the initial cell with the same frame used for the hovered cell.
        /// </summary>
        protected virtual void DrawInitialColorBox(Graphics g)
        {
            int row = -1;
            int col = -1;
            FromIndex(_indexInitialColor, out row, out col);
            if (IsPositionValid(row, col))
            {
                DrawSelectedBox(g, row, col);
            }
        }

        protected virtual void DrawColorName(Graphics g)
        {
        }
        #endregion

        #region private methods
        /// <summary>
        /// Order matters. The background is cleared first, then the cells, then the initial mark,
        /// then the hover mark so it lies on top. The finished image is then copied to the target
        /// in a single DrawImage call.
        /// </summary>
        protected void Draw(Graphics g, Size sz)
        {
            _offScreenImg.UpdateSize(sz);
            Graphics gMem = _offScreenImg.Graphics;

            FillRect(gMem, _panel.BackColor, new Rectangle(0, 0, sz.Width, sz.Height));
            DrawColorBoxes(gMem);
            DrawInitialColorBox(gMem);
            DrawSelectedBox(gMem);
            DrawColorName(gMem);
            g.DrawImage(_offScreenImg.Bitmap, 0, 0, sz.Width, sz.Height);
        }

        protected void DrawColorBox(Graphics g, Color color, Point location, bool border)
        {
            FillRect(g, color, new Rectangle(location, _sizeColorBox));
            if (border)
            {
                DrawRect(g, Color.LightGray, new Rectangle(location, _sizeColorBox));
            }
        }

        /// <summary>
        /// Draws a white frame on the cell edge and an OrangeRed frame one pixel outside it, both
        /// sized from CellSize.
        /// </summary>
        protected void DrawSelectedBox(Graphics g, int row, int col)
        {
            if (IsPositionValid(row, col))
            {
                int cellSize = CellSize;
                Point point = CalcBoxPosition(row, col);
                g.DrawRectangle(new Pen(Color.White), new Rectangle(point, new Size(cellSize, cellSize)));

                int x = point.X;
                int y = point.Y;

                g.DrawRectangle(new Pen(Color.OrangeRed), x - 1, y - 1, cellSize + 2, cellSize + 2);
            }
        }

        protected void DrawSelectedBox(Graphics g)
        {
            int row = -1;
            int col = -1;
            FromIndex(_indexSelectedColor, out row, out col);
            if (IsPositionValid(row, col))
            {
                DrawSelectedBox(g, row, col);
            }
        }

        /// <summary>
        /// Any index that does not map to a valid cell, including -1, yields Black.
        /// </summary>
        protected Color GetColorByIndex(int index)
        {
            Color crRet = Color.Black;
            int row = -1;
            int col = -1;
            FromIndex(index, out row, out col);
            if (IsPositionValid(row, col))
            {
                crRet = _colorMatrix[row, col];
            }
            return crRet;
        }

        private void FireEvent_TransientColorChanged()
        {
            if (TransientColorChanged != null)
            {
                TransientColorChanged(this, new EventArgs());
            }
        }

        private void FireEvent_ColorChanged()
        {
            if (ColorChanged != null)
            {
                ColorChanged(this, new EventArgs());
            }
        }
        #endregion

        #region private helper-methods
        protected void FillRect(Graphics g, Color cr, Rectangle r)
        {
            using (Brush br = new SolidBrush(cr))
            {
                g.FillRectangle(br, r);
            }
        }

        protected void DrawRect(Graphics g, Color cr, Rectangle r)
        {
            using (Pen pen = new Pen(cr))
            {
                g.DrawRectangle(pen, r);
            }
        }

        /// <summary>
        /// Builds a fully opaque colour from red, green and blue, for the matrix literals in
        /// subclasses.
        /// </summary>
        protected Color C(int red, int green, int blue)
        {
            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Example with 10 columns: row 0, col 3 gives 3. An invalid pair gives -1.
        /// </summary>
        protected int ToIndex(int row, int col)
        {
            if (IsPositionValid(row, col))
            {
                return _nCols * row + col;
            }
            return -1;
        }

        /// <summary>
        /// Has no range check; callers test the result with IsPositionValid. With 10 columns, index
        /// -1 gives row -1 / 10 = 0 and col -1 % 10 = -1, which fails that check.
        /// </summary>
        protected void FromIndex(int index, out int row, out int col)
        {
            row = index / _nCols;
            col = index % _nCols;
        }
        #endregion
    }
}
