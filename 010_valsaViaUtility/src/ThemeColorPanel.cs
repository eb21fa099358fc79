/*
 * Draws a colour picker on top of ColorPanel, either as a fixed 6x10 basic palette or as swatches
 * from the default palette of the assigned ColorPalettes, chosen by that palette's PaletteType.
 * UpdateLayout copies the default palette, computes the preferred size and rebuilds the inherited
 * _colorMatrix, _nRows and _nCols for the active mode. In swatch mode a
 * ColorSwatchesCellController maps grid cells to group and swatch indexes and marks spacer rows.
 * DrawSwatches records each row's top y in _swatchRowTops, and hit testing and box positions read
 * those values, so they depend on a prior paint. When enabled, an optional bottom strip shows the
 * selected colour's name and RGB text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class ThemeColorPanel : ColorPanel
    {
        private const int COLOR_GROUP_SPACING = 3;
        /// <summary>
        /// In swatch mode the preferred width is fixed to this value, whatever the default width
        /// is.
        /// </summary>
        private const int SWATCH_PALETTE_WIDTH = 320;
        private const int DEFAULT_SWATCH_CELL_SIZE = 15;
        private const int BASIC_PALETTE_ROWS = 6;
        private const int DEFAULT_COLOR_NAME_PANEL_HEIGHT = 16;

        private int _preferredWidth = 0;
        private int _preferredHeight = 0;
        private int _defualtWidth = 0;
        private int _defaultHeight = 0;
        /// <summary>
        /// Y position of basic-palette rows 1 to 5. Row 0 is placed at the inherited _marginTop.
        /// </summary>
        private int _marginTop2 = 22;
        private int _colorNamePanelHeight = DEFAULT_COLOR_NAME_PANEL_HEIGHT;
        private Color _cellBorderColor = Color.Gray;
        private int _swatchCellSize = DEFAULT_SWATCH_CELL_SIZE;

        private Interface.ColorPalettes _systemColorPalettes = null;
        private Interface.MyColorPalette _currentPalette = null;
        private ColorSwatchesCellController _swatchCellController = null;
        /// <summary>
        /// Top y of every swatch row, spacer rows included. Only DrawSwatches fills it, and it
        /// stays empty until the first swatch paint.
        /// </summary>
        private List<int> _swatchRowTops;
        private Font _fontColorName = null;

        /// <summary>
        /// Starts in basic-palette layout at the given default size. The swatch controller gets an
        /// empty palette that UpdateLayout later fills with CopyFrom.
        /// </summary>
        public ThemeColorPanel(
            Panel panel, int defaultWidth, int defaultHeight)
            : base(panel)
        {
            _defualtWidth = defaultWidth;
            _defaultHeight = defaultHeight;
            _preferredWidth = defaultWidth;
            _preferredHeight = defaultHeight;
            _swatchRowTops = new List<int>();
            InitBasicPalette();
            InitColorSwatches();
        }

        private void InitColorSwatches()
        {
            _currentPalette = new Interface.MyColorPalette();
            // The controller holds the same palette object, so CopyFrom in UpdateLayout changes
            // what it lays out.
            _swatchCellController = new ColorSwatchesCellController(_currentPalette);
            _swatchCellController.CellWidth = _swatchCellSize;
            _swatchCellController.CellHeight = _swatchCellSize;
            _swatchCellController.GroupSpacing = COLOR_GROUP_SPACING;
            _swatchCellController.HasSpaceForVerticalScrollBar = false;
        }

        private void InitBasicPalette()
        {
            // Fixed grid: row 0 is drawn apart from rows 1 to 5, which DrawBasicPalette frames as
            // one column block.
            _nRows = BASIC_PALETTE_ROWS;
            _nCols = 10;
            _colorMatrix = new Color[6, 10]{
                { C(255, 255, 255), C(   0,   0,   0), C(246, 234, 210), C( 26,  62, 114), C( 82, 122, 174), C(186,  70,  66), C(150, 182,  86), C(128, 102, 160), C( 75, 172, 198), C(245, 157,  86) },
                { C(210, 210, 210), C(114, 114, 114), C(182, 174, 166), C(194, 206, 218), C(210, 222, 243), C(238, 206, 206), C(226, 238, 210), C(223, 216, 231), C(210, 234, 240), C(252, 230, 212) },
                { C(186, 186, 186), C(106, 106, 106), C(154, 150, 142), C(134, 154, 182), C(166, 186, 214), C(218, 158, 158), C(202, 218, 170), C(191, 178, 207), C(165, 213, 226), C(250, 206, 170) },
                { C(154, 154, 154), C( 78,  78,  78), C(114, 110, 106), C( 78, 106, 150), C(122, 154, 194), C(202, 114, 110), C(174, 198, 126), C(159, 140, 183), C(120, 192, 212), C(247, 181, 128) },
                { C(130, 130, 130), C( 54,  54,  54), C( 78,  74,  70), C( 18,  46,  82), C( 58,  86, 126), C(134,  50,  46), C(106, 130,  62), C( 96,  76, 120), C( 56, 129, 148), C(183, 117,  64) },
                { C(114, 114, 114), C( 30,  30,  30), C( 54,  50,  50), C( 10,  30,  54), C( 38,  54,  78), C( 86,  34,  30), C( 66,  82,  38), C( 64,  51,  80), C( 37,  86,  99), C(122,  78,  43) }
            };
        }

        /// <summary>
        /// Copies each cell's swatch colour into the matrix. Cells with no swatch, such as spacer
        /// rows or cells past the end of a group, are filled with black so every element is set.
        /// </summary>
        private void InitDataForSwatches()
        {
            _nRows = _swatchCellController.Rows;
            _nCols = _swatchCellController.Cols;
            _colorMatrix = new Color[_nRows, _nCols];
            for (int row = 0; row < _nRows; ++row)
            {
                for (int col = 0; col < _nCols; ++col)
                {
                    Interface.ColorSwatch swatch = GetSwatchOnCell(row, col);
                    if (swatch == null)
                    {
                        _colorMatrix[row, col] = Color.Black;
                        continue;
                    }
                    _colorMatrix[row, col] = swatch.GetDotNetColor();
                }
            }
        }

        /// <summary>
        /// Without assigned palettes the size is left unchanged and basic mode is used. In swatch
        /// mode, for example, swatches 150 high with a 16-pixel name strip and top and bottom
        /// margins of 5 give a preferred height of 176. The matrix is rebuilt after the palette
        /// copy so it reflects the new data.
        /// </summary>
        public void UpdateLayout()
        {
            if (_systemColorPalettes != null)
            {
                int heightColorName = _systemColorPalettes.ShowColorName ? _colorNamePanelHeight : 0;
                _currentPalette.CopyFrom(_systemColorPalettes.DefaultPalette);
                if (this.CurrentPaletteType == Interface.ColorPaletteType.Basic)
                {
                    _preferredWidth = _defualtWidth;
                    _preferredHeight = _defaultHeight + heightColorName;
                }
                else
                {
                    _preferredWidth = SWATCH_PALETTE_WIDTH;
                    // Cells are laid out within the panel width less the left margin.
                    _swatchCellController.UpdateLayout(_preferredWidth - _marginLeft);
                    _preferredHeight = _swatchCellController.CalcSwatchesHeight() + heightColorName + _marginTop + _marginBottom;
                }
            }
            if (this.IsBasicPalette)
            {
                InitBasicPalette();
            }
            else
            {
                InitDataForSwatches();
            }
        }

        public Interface.ColorPalettes ColorPalettes
        {
            set
            {
                _systemColorPalettes = value;
            }
        }

        /// <summary>
        /// Falls back to Basic when no palettes are assigned or they have no default palette.
        /// </summary>
        private Interface.ColorPaletteType CurrentPaletteType
        {
            get
            {
                Interface.MyColorPalette palette = (_systemColorPalettes == null ? null : _systemColorPalettes.DefaultPalette);
                if (palette != null)
                {
                    return palette.PaletteType;
                }
                return Interface.ColorPaletteType.Basic;
            }
        }

        private bool IsBasicPalette
        {
            get
            {
                return (this.CurrentPaletteType == Interface.ColorPaletteType.Basic);
            }
        }

        /// <summary>
        /// Negative values are clamped to 0.
        /// </summary>
        public int PreferredWidth
        {
            get
            {
                return _preferredWidth;
            }
            set
            {
                _preferredWidth = value;
                if (_preferredWidth <= 0)
                {
                    _preferredWidth = 0;
                }
            }
        }

        public int PreferredHeight
        {
            get
            {
                return _preferredHeight;
            }
            set
            {
                _preferredHeight = value;
                if (_preferredHeight <= 0)
                {
                    _preferredHeight = 0;
                }
            }
        }

        public override int CellSize
        {
            get
            {
                if (this.IsBasicPalette)
                {
                    return _colorBoxUnit;
                }
                return _swatchCellSize;
            }
        }

        /// <summary>
        /// In swatch mode, scans row by row and skips spacer rows. Each row ends at its first
        /// invalid swatch, and the first RGB match wins. When nothing matches, row and col stay -1.
        /// </summary>
        public override void SearchForColor(Color cr, out int row, out int col)
        {
            row = -1;
            col = -1;
            if (this.IsBasicPalette)
            {
                base.SearchForColor(cr, out row, out col);
                return;
            }

            for (int i = 0; i < _nRows; ++i)
            {
                if (_swatchCellController.IsGroupSpacing(i))
                {
                    continue;
                }

                for (int j = 0; j < _nCols; ++j)
                {
                    int groupIndex, swatchIndex;
                    _swatchCellController.FindColorIndex(i, j, out groupIndex, out swatchIndex);
                    if (!_currentPalette.IsValidSwatch(groupIndex, swatchIndex))
                    {
                        break;
                    }
                    if (UtilData.AreRGBIdentical(_colorMatrix[i, j], cr))
                    {
                        row = i;
                        col = j;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Basic mode places columns (_colorBoxUnit + _hSpace) apart; rows 1 to 5 have no vertical
        /// gap, so row r sits at _marginTop2 + (r-1) * _colorBoxUnit. Swatch cells have no
        /// horizontal gap, and their y comes from the recorded row tops; a row that has not been
        /// recorded gets 0.
        /// </summary>
        protected override Point CalcBoxPosition(int row, int col)
        {
            int xUL = 0;
            int yUL = 0;

            if (this.IsBasicPalette)
            {
                xUL = col * (_colorBoxUnit + _hSpace) + _marginLeft;
                if (row == 0)
                {
                    yUL = _marginTop;
                }
                else
                {
                    yUL = _marginTop2 + (row - 1) * _colorBoxUnit;
                }
            }
            else
            {
                xUL = _marginLeft + col * _swatchCellSize;
                if (row >= 0 && row < _swatchRowTops.Count)
                {
                    yUL = _swatchRowTops[row];
                }
            }

            return new Point(xUL, yUL);
        }

        protected override void DrawColorBoxes(Graphics g)
        {
            if (this.IsBasicPalette)
            {
                DrawBasicPalette(g);
                return;
            }
            DrawSwatches(g);
        }

        protected override void GetSelectedBox(int xMouse, int yMouse, out int row, out int col)
        {
            if (this.IsBasicPalette)
            {
                GetSelectedBoxForBasicPalette(xMouse, yMouse, out row, out col);
                return;
            }
            GetSelectedBoxForSwatches(xMouse, yMouse, out row, out col);
        }

        /// <summary>
        /// In swatch mode a cell is valid only if it maps to an existing swatch, which excludes
        /// spacer rows and cells past the end of a group.
        /// </summary>
        protected override bool IsPositionValid(int row, int col)
        {
            bool valid = false;
            if (this.IsBasicPalette)
            {
                valid = base.IsPositionValid(row, col);
            }
            else
            {
                int groupIndex, swatchIndex;
                _swatchCellController.FindColorIndex(row, col, out groupIndex, out swatchIndex);
                valid = _currentPalette.IsValidSwatch(groupIndex, swatchIndex);
            }
            return valid;
        }

        /// <summary>
        /// In swatch mode the colour is read from the palette swatch under the mouse rather than
        /// from the matrix. It returns false when no swatch is there.
        /// </summary>
        public override bool GetColorAtMousePosition(int x, int y, out Color cr)
        {
            bool ret = false;
            cr = Color.Black;
            if (this.IsBasicPalette)
            {
                ret = base.GetColorAtMousePosition(x, y, out cr);
            }
            else
            {
                int row, col;
                GetSelectedBoxForSwatches(x, y, out row, out col);
                Interface.ColorSwatch hitSwatch = GetSwatchOnCell(row, col);
                if (hitSwatch != null)
                {
                    cr = hitSwatch.GetDotNetColor();
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Draws grey text at the top of the bottom strip (_preferredHeight -
        /// _colorNamePanelHeight). Swatch mode shows the swatch name with its RGB, basic mode only
        /// the RGB.
        /// </summary>
        protected override void DrawColorName(Graphics g)
        {
            if (!_systemColorPalettes.ShowColorName)
            {
                return;
            }

            int row, col;
            FromIndex(_indexSelectedColor, out row, out col);
            if (!IsPositionValid(row, col))
            {
                return;
            }

            string displayString = string.Empty;
            if (this.CurrentPaletteType == Interface.ColorPaletteType.Basic)
            {
                Color cr = GetColorByIndex(_indexSelectedColor);
                displayString = GetDisplayStringForColor(cr);
            }
            else
            {
                Interface.ColorSwatch swatch = GetSwatchOnCell(row, col);
                displayString = GetDisplayStringForSwatch(swatch);
            }

            int x = _marginLeft;
            int y = _preferredHeight - _colorNamePanelHeight;
            int width = _preferredWidth;
            int height = _colorNamePanelHeight;
            if (!string.IsNullOrWhiteSpace(displayString))
            {
                this.CheckColorNameFont();
                UtilDrawing.DrawText(g, displayString, x, y, Color.Gray, _fontColorName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _fontColorName != null)
            {
                _fontColorName.Dispose();
                _fontColorName = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 and the other rows are drawn with a different flag. A frame is then drawn around
        /// each column's rows 1 to 5; for example, with a unit of 12 it is 12 x 60.
        /// </summary>
        private void DrawBasicPalette(Graphics g)
        {
            DrawColorRow(g, 0, true);
            for (int i = 1; i < _nRows; ++i)
            {
                DrawColorRow(g, i, false);
            }
            Rectangle r = new Rectangle();
            for (int i = 0; i < _nCols; ++i)
            {
                r.X = i * (_colorBoxUnit + _hSpace) + _marginLeft;
                r.Y = _marginTop2;
                r.Width = _colorBoxUnit;
                r.Height = _colorBoxUnit * (_nRows - 1);
                DrawRect(g, _cellBorderColor, r);
            }
        }

        /// <summary>
        /// Walks the rows downward from _marginTop. A spacer row advances y by GroupSpacing, any
        /// other row by the cell height. Each row stops at the first cell with a negative index,
        /// and every row's top is recorded for hit testing.
        /// </summary>
        private void DrawSwatches(Graphics g)
        {
            int nRows = _swatchCellController.Rows;
            int nCols = _swatchCellController.Cols;
            int iRow;
            int iCol;
            int xCell;
            int yCell;
            int cellWidth = _swatchCellController.CellWidth;
            int cellHeight = _swatchCellController.CellHeight;

            yCell = _marginTop;
            _swatchRowTops.Clear();
            for (iRow = 0; iRow < nRows; ++iRow)
            {
                _swatchRowTops.Add(yCell);
                if (_swatchCellController.IsGroupSpacing(iRow))
                {
                    yCell += _swatchCellController.GroupSpacing;
                    continue;
                }

                xCell = _marginLeft;
                for (iCol = 0; iCol < nCols; ++iCol)
                {
                    int groupIndex, swatchIndex;
                    _swatchCellController.FindColorIndex(iRow, iCol, out groupIndex, out swatchIndex);
                    if (groupIndex < 0 || swatchIndex < 0)
                    {
                        break;
                    }
                    DrawSwatch(g, groupIndex, swatchIndex, xCell, yCell, cellWidth, cellHeight);
                    xCell += cellWidth;
                }
                yCell += cellHeight;
            }
        }

        /// <summary>
        /// Negative indexes or a missing swatch draw nothing. Otherwise the cell is filled with the
        /// swatch colour and outlined in the border colour.
        /// </summary>
        private void DrawSwatch(Graphics g, int groupIndex, int swatchIndex, int x, int y, int cellWidth, int cellHeight)
        {
            if (groupIndex < 0 || swatchIndex < 0)
            {
                return;
            }

            Interface.ColorSwatch swatch = _currentPalette.GetColorSwatch(groupIndex, swatchIndex);
            if (swatch == null)
            {
                return;
            }

            Rectangle rect = new Rectangle(x, y, cellWidth, cellHeight);
            Color cr = swatch.GetDotNetColor();
            UtilDrawing.FillRectangle(g, rect, cr);
            UtilDrawing.DrawRectangleFrame(g, rect, _cellBorderColor);
        }

        /// <summary>
        /// For example, with _marginTop 5, _marginTop2 22, unit 12, _marginLeft 5 and _hSpace 2:
        /// y=10 gives row 0, y=17 falls in the gap and gives -1, and y=40 gives 18/12+1 = 2. x=20
        /// is shifted by 4, so 16/14 gives column 1, with the gap between columns split between
        /// them.
        /// </summary>
        private void GetSelectedBoxForBasicPalette(int xMouse, int yMouse, out int row, out int col)
        {
            int yMouseValue = yMouse;
            row = -1;
            col = -1;
            yMouse -= _marginTop;
            if (yMouse < 0)
            {
                row = -1;
            }
            else if (yMouse >= 0
                  && yMouse < _colorBoxUnit)
            {
                row = 0;
            }
            else
            {
                yMouse = yMouseValue - _marginTop2;
                if (yMouse >= 0
                 && yMouse < _colorBoxUnit * (_nRows - 1))
                {
                    row = (yMouse / _colorBoxUnit) + 1;
                }
            }
            xMouse -= (_marginLeft - _hSpace / 2) ;
            if (xMouse >= 0
             && xMouse < _nCols * _colorBoxUnit + _nCols * _hSpace)
            {
                col = xMouse / (_colorBoxUnit + _hSpace);
            }
        }

        /// <summary>
        /// The row is the one before the first recorded top that is at or below the mouse, so a
        /// point exactly on a top belongs to the row above. For example, with tops [5,20,35], y=25
        /// gives row 1; y=40 matches none and falls to the last-row check, 35&lt;40&lt;=50, giving
        /// row 2.
        /// </summary>
        private void GetSelectedBoxForSwatches(int xMouse, int yMouse, out int row, out int col)
        {
            row = -1;
            col = -1;
            int index = 0;
            foreach (int rowTop in _swatchRowTops)
            {
                if (yMouse <= rowTop)
                {
                    row = index - 1;
                    break;
                }
                ++index;
            }

            // check last row
            if (row < 0)
            {
                if (_swatchRowTops.Count > 0
                 && yMouse > _swatchRowTops[_swatchRowTops.Count - 1]
                 && yMouse <= _swatchRowTops[_swatchRowTops.Count - 1] + _swatchCellController.CellHeight)
                {
                    row = _swatchRowTops.Count - 1;
                }
            }

            if (row >= 0)
            {
                // The column comes only from x; whether a swatch exists there is decided by the
                // caller's FindColorIndex lookups.
                col = (xMouse - _marginLeft) / _swatchCellController.CellWidth;
            }
        }

        /// <summary>
        /// May return null when the cell maps to no swatch; callers check for it.
        /// </summary>
        private Interface.ColorSwatch GetSwatchOnCell(int row, int col)
        {
            int groupIndex, swatchIndex;
            _swatchCellController.FindColorIndex(row, col, out groupIndex, out swatchIndex);
            return _currentPalette.GetColorSwatch(groupIndex, swatchIndex);
        }
 
        /// <summary>
        /// Formats only the red, green and blue channels, for example RGB(255,0,0); alpha is
        /// ignored.
        /// </summary>
        private string GetDisplayStringForColor(Color cr)
        {
            string lpsz;
            int r = cr.R;
            int g = cr.G;
            int b = cr.B;
            lpsz = string.Format("RGB({0},{1},{2})", r, g, b);
            return lpsz;
        }

        /// <summary>
        /// A named swatch gives "Name, RGB(r,g,b)", an unnamed one only the RGB text, and a null
        /// swatch an empty string, which DrawColorName skips.
        /// </summary>
        private string GetDisplayStringForSwatch(Interface.ColorSwatch swatch)
        {
            string displayString = string.Empty;
            if (swatch != null)
            {
                if (string.IsNullOrWhiteSpace(swatch.Name))
                {
                    displayString = GetDisplayStringForColor(swatch.GetDotNetColor());
                }
                else
                {
                    displayString = swatch.Name + ", " + GetDisplayStringForColor(swatch.GetDotNetColor());
                }
            }

            return displayString;
        }

        /// <summary>
        /// Created on first use and reused afterwards. Dispose releases it.
        /// </summary>
        private void CheckColorNameFont()
        {
            if (_fontColorName == null)
            {
                _fontColorName = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            }
        }
    }
}
