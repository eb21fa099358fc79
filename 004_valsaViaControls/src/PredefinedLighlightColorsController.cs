/*
 * Color-swatch picker drawn onto a host Panel from the predefined highlight color list. The colors
 * are stored as 24-bit RGB ints and laid out in a grid of _cols columns with fixed cell size,
 * spacing and margins. The same geometry serves both painting (index to position) and mouse hit
 * tests (position to index). A click on a swatch sets _currentColorIndex and raises DataChanged;
 * setting the color from code only selects and repaints. An index of -1 means nothing is selected,
 * and GetCurrentColor then returns the default highlighter color.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Controls
{
    internal class PredefinedLighlightColorsController
    {
        private Panel               _container;
        private List<int>           _colors;
        /// <summary>
        /// Index into _colors; -1 means no swatch is selected.
        /// </summary>
        private int                 _currentColorIndex = -1;
        /// <summary>
        /// Cell geometry in pixels: each cell takes _cellSize plus _cellSpacing, so one grid step
        /// is 36 pixels with these values.
        /// </summary>
        private int                 _cellSize = 30;
        private int                 _cellSpacing = 6;
        private int                 _leftMargin = 4;
        private int                 _topMargin = 4;
        private int                 _cols = 6;

        public event EventHandler DataChanged;

        public PredefinedLighlightColorsController(Panel container)
        {
            _container = container;
            UtilUI.SetDoubleBuffer(_container);
            // The controller subscribes to the panel's events itself, so constructing it is enough
            // to make the panel interactive.
            _container.MouseMove += new MouseEventHandler(_container_MouseMove);
            _container.MouseClick += new MouseEventHandler(_container_MouseClick);
            _container.Paint += new PaintEventHandler(_container_Paint);
            _colors = PredefinedHighlightColors.GetColors();
        }

        public void SetCurrentColor(Color cr)
        {
            // Alpha is masked off so the value matches the RGB-only entries in _colors. Example:
            // ARGB 0xFF3366CC becomes 0x3366CC. A color not in the list gives index -1 and clears
            // the selection.
            int value = cr.ToArgb() & 0xFFFFFF;
            _currentColorIndex = _colors.IndexOf(value);
            _container.Refresh();
        }

        public void SetCurrentColor(SimpleColor cr)
        {
            // A null color leaves the selection unchanged and skips the repaint.
            if (cr!= null)
            {
                // Packs the channels the same way the mask above does, R in bits 16 to 23, G in 8
                // to 15, B in 0 to 7.
                int value = (cr.R << 16) | (cr.G << 8) | cr.B;
                _currentColorIndex = _colors.IndexOf(value);
                _container.Refresh();
            }          
        }

        public Color GetCurrentColor()
        {
            Color cr;
            if (IsIndexValid(_currentColorIndex))
            {
                cr = UtilColor.ConstructBaseColor(_colors[_currentColorIndex]);
            }
            else
            {
                cr = Constants.DefaultHighlighterColor;
            }
            return cr;
        }

        private int Count
        {
            get { return _colors.Count; }
        }

        private int TotalRows
        {
            // Ceiling division. Example: 14 colors in 6 columns gives (14 + 5) / 6 = 3 rows, the
            // last one holding 2 colors.
            get { return (Count + _cols - 1) / _cols; }
        }

        private bool IsIndexValid(int index)
        {
            return index >= 0 && index < Count;
        }

        private bool GetCell(int index, out int rowIndex, out int colIndex)
        {
            bool done = false;
            rowIndex = -1;
            colIndex = -1;
            if (IsIndexValid(index))
            {
                // Row-major order: index 8 with 6 columns is row 1, column 2.
                rowIndex = index / _cols;
                colIndex = index % _cols;
                done = true;
            }

            return done;
        }

        private bool GetCellPosition(int index, out int x, out int y)
        {
            bool done = false;
            x = -1; y = -1;
            int row, col;
            if (GetCell(index, out row, out col))
            {               
                x = _leftMargin + col * (_cellSize + _cellSpacing);
                y = _topMargin + row * (_cellSize + _cellSpacing);
                done = true;
            }

            return done;
        }

        private bool GetCellAt(int x, int y, out int row, out int col)
        {
            bool done = false;
            // Example: click at (80, 10) shifts to (76, 6); with step 36 that is column 2, row 0,
            // and 76 % 36 = 4 falls inside the cell. At x = 72 the offset becomes 68 % 36 = 32,
            // which is in the gap, so the test fails.
            x -= _leftMargin;
            y -= _topMargin;
            row = -1;
            col = -1;
            if (x < 0 || y < 0)
            {
                return false;
            }

            int length = _cellSize + _cellSpacing;
            int rowIndex = y / length;
            int colIndex = x / length;
            // Bounds are checked against the full grid, so a blank cell in a partly filled last
            // row still passes here.
            if (rowIndex < 0 || rowIndex >= TotalRows ||
                colIndex < 0 || colIndex >= _cols)
            {
                return false;
            }

            // Offsets 0 to _cellSize inclusive count as inside; larger remainders fall in the
            // spacing between cells.
            if ((x % length <= _cellSize) && 
                (y % length <= _cellSize))
            {
                row = rowIndex;
                col = colIndex;
                done = true;
            }
            return done;
        }

        private int GetColorIndexAt(int x, int y)
        {
            int row, col;
            int index = -1;
            if (GetCellAt(x, y, out row, out col))
            {
                index = row * _cols + col;
            }
            return index;
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void _container_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                int x, y;
                int count = this.Count;
                for (int i = 0; i < count; i++)
                {
                    if (GetCellPosition(i, out x, out y))
                    {
                        Color cr = UtilColor.ConstructBaseColor(_colors[i]);
                        Rectangle rc = new Rectangle(x, y, _cellSize, _cellSize);
                        UtilDrawing.FillRectangle(e.Graphics, rc, cr);  
                        // The selected swatch gets a frame 3 pixels larger on each side, which
                        // still fits inside the 6-pixel spacing.
                        if (_currentColorIndex == i)
                        {
                            rc.Inflate(3, 3);
                            UtilDrawing.DrawRectangleFrame(e.Graphics, rc, Constants.DefaultHighLightedItemFrameColor);
                        }                      
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _container_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                int index = GetColorIndexAt(e.X, e.Y);
                // Needed because GetCellAt accepts blank cells in the last row, which map to
                // indices at or past Count. A click there or in a gap keeps the old selection and
                // raises no event.
                if (IsIndexValid(index))
                {
                    _currentColorIndex = index;
                    FireEvent_DataChanged();
                }
                _container.Refresh();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _container_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int row, col;
                if (GetCellAt(e.X, e.Y, out row, out col))
                {
                    _container.Cursor = Cursors.Hand;
                }
                else
                {
                    _container.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }       
    }

    
}
