/*
 * Two concrete grids for the picker. One is a single row of recent colours whose width follows the
 * list it receives; the other is a fixed row of ten standard colours. Both only fill _colorMatrix
 * (and, for the recent row, set _nCols); drawing and hit-testing come from ColorPanel.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class CustomColorPanel : ColorPanel
    {
        public CustomColorPanel(Panel panel)
            : base(panel)
        {
            // Ten black placeholders, the most SetRecentColors can show. Until it is called,
            // _nCols keeps the default of 10, so all ten cells are live.
            _colorMatrix = new Color[,]
                           {
                               { 
                                   C(0, 0, 0), C(0, 0, 0), C(0, 0, 0), C(0, 0, 0), C(0, 0, 0),
                                   C(0, 0, 0), C(0, 0, 0), C(0, 0, 0), C(0, 0, 0), C(0, 0, 0)
                               }
                           };
        }

        protected override bool IsPositionValid(int row, int col)
        {
            return (row >= 0 && row < _nRows && col >= 0 && col < _nCols);
        }

        protected override void DrawColorRow(Graphics g, int nRow, bool border)
        {
            Point point;
            for (int nCol = 0; nCol < _nCols; nCol++)
            {
                point = CalcBoxPosition(nRow, nCol);
                DrawColorBox(g, _colorMatrix[nRow, nCol], point, border);
            }
        }

        /// <summary>
        /// Shows at most MAX_COLS colours. With 3 entries, _nCols becomes 3 and only cells 0 to 2
        /// are overwritten; with 12, only the first 10 are copied. Null or empty gives 0 columns,
        /// so ArrangeLayout hides the recent section. Cells past _nCols keep their old values but
        /// are no longer searched or drawn.
        /// </summary>
        public void SetRecentColors(List<Color> recentColors)
        {
            int numRecent = recentColors == null ? 0 : recentColors.Count;
            _nCols = numRecent < MAX_COLS ? numRecent : MAX_COLS;

            int i;
            for (i = 0; i < _nCols; i++)
            {
                _colorMatrix[0, i] = recentColors[i];
            }
        }
    }

    public class StandardColorPanel : ColorPanel
    {
        public StandardColorPanel(Panel panel)
            : base(panel)
        {
            _colorMatrix = new Color[,]
                           {
                               { 
                                   C(178, 14, 18), C(234, 22, 30), C(254, 186, 10), C(255, 255, 0), C(150, 214, 66), 
                                   C(26, 170, 66), C(2, 178, 238), C(0, 114, 188), C(47, 54, 153), C(111, 49, 152)
                               }
                           };
        }
    }
}
