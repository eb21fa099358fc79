/*
 * Overlays a slicing grid on a picture box canvas and lets the user drag its inner grid lines to
 * resize tiles. Tile sizes live in the shared SliceImageOptions as image-space row heights and
 * column widths. Drawing and hit testing convert between view and image space through the
 * converter. Init must set the picture box before DrawTiles runs. StartEditAt picks the line under
 * the mouse and snapshots the current sizes. Each later MoveBy applies its delta to that snapshot,
 * so deltas are totals since the drag began, not steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    internal class SlicerTilesController
    {
        private SliceImageOptions       _data;
        private IImageSpaceConverter    _imageSpaceConverter;
        private Color                   _highlightColor = Constants.DefaultHighLightDrawing;
        /// <summary>
        /// Hit tolerance measured in view pixels; it is converted to image distance on each test so
        /// it stays the same on screen at any zoom.
        /// </summary>
        private int                     _hitTestBuffer = Constants.DefaultHitTestBuffer;
        private IPicBox                 _picBox;
        /// <summary>
        /// Sizes as they were when the drag started; MoveRowBy and MoveColBy always compute from
        /// these, not from the live values.
        /// </summary>
        private List<int>               _rowHeights;
        private List<int>               _colWidths;

        /// <summary>
        /// At most one of these is 0 or above during a drag; both -1 means no line was hit.
        /// </summary>
        private int                     _draggingRowIndex = -1;
        private int                     _draggingColIndex = -1;

        public SlicerTilesController(SliceImageOptions data, IImageSpaceConverter imageSpaceConverter)
        {
            _data = data;
            _rowHeights = new List<int>();
            _colWidths = new List<int>();
            _imageSpaceConverter = imageSpaceConverter;
        }

        public void Init(IPicBox picBox)
        {
            _picBox = picBox;
        }

        public void DrawTiles(Graphics g)
        {
            Rectangle rc = _picBox.CanvasBox;

            // Draw border
            RectangleF rcHighlighter = ImageSpaceConverterHelper.ImageToView(_imageSpaceConverter, rc);
            // The canvas border is drawn even when there are no inner lines.
            UtilDrawing.DrawRectangleFrame(g, rcHighlighter, _highlightColor);   

            // Draw tiles.
            if (_data.TileRowHeights.Count <= 1 ||
                _data.TileColWidths.Count <= 1)
            {
                return;
            }

            int x0, y0, x1, y1;

            // row items.
            int rowCount = _data.TileRowHeights.Count;
            x0 = rc.Left;
            x1 = rc.Right - 1;
            y0 = rc.Top;
            // Only the boundaries between tiles are drawn; the last row's bottom is the border.
            // Example: heights 100, 50, 80 from top 0 give lines at y = 100 and y = 150.
            for (int i = 0; i < rowCount - 1; i++)
            {
                y0 += _data.TileRowHeights[i];
                DrawLine(g, x0, y0, x1, y0);                
            }

            // col items.
            int colCount = _data.TileColWidths.Count;
            x0 = rc.Left;
            y0 = rc.Top;
            y1 = rc.Bottom - 1;
            for (int i = 0; i < colCount - 1; i++)
            {
                x0 += _data.TileColWidths[i];
                DrawLine(g, x0, y0, x0, y1);
            }
        }

        public bool IsMouseCloseToHorizontalGridLine(int x, int y)
        {
            return HitTestTileRows(x, y) >= 0;
        }

        public bool IsMouseCloseToVerticalGridLine(int x, int y)
        {
            return HitTestTileCols(x, y) >= 0;
        }    

        public bool StartEditAt(int x, int y)
        {
            bool bSuccess = false;
            _draggingRowIndex = -1;
            _draggingColIndex = -1;
          
            // Rows are tested first, so where a horizontal and a vertical line cross, the row line
            // wins.
            int rowIndex = HitTestTileRows(x, y);
            if (rowIndex >= 0)
            {
                _draggingRowIndex = rowIndex;
                bSuccess = true;
            }

            if (!bSuccess)
            {
                int colIndex = HitTestTileCols(x, y);
                if (colIndex >= 0)
                {
                    _draggingColIndex = colIndex;
                    bSuccess = true;
                }
            }

            // Runs even when nothing was hit; later MoveBy calls then return false.
            StoreOriginalTileSize();
            return bSuccess;
        }

        public bool MoveBy(int xDelta, int yDelta)
        {
            bool bDone = false;

            if (_draggingRowIndex >= 0)
            {
                bDone = MoveRowBy(_draggingRowIndex, yDelta);
            }
            else
            {
                // When no row is being dragged this receives the column index, which may be -1,
                // and MoveColBy then returns false.
                bDone = MoveColBy(_draggingColIndex, xDelta);
            }                

            return bDone;
        }
        #region Utility     
        private void DrawLine(Graphics g, int x0, int y0, int x1, int y1)
        {
            PointF pt0 = new PointF(x0, y0);
            PointF pt1 = new PointF(x1, y1);

            pt0 = ImageSpaceConverterHelper.ImageToView(_imageSpaceConverter, pt0);
            pt1 = ImageSpaceConverterHelper.ImageToView(_imageSpaceConverter, pt1);

            UtilDrawing.DrawLine(g, pt0, pt1, _highlightColor, 1f);
        }

        private int HitTestTileRows(int x, int y)
        {
            int rowCount = _data.TileRowHeights.Count;
            double hitTestBuffer = _imageSpaceConverter.DistanceViewToImage(_hitTestBuffer);

            float xx, yy;
            // Offsets below are summed from 0, and the first boundary within the tolerance is
            // returned.
            _imageSpaceConverter.ViewToCanvas(x, y, out xx, out yy);

            int colIndex = -1;
            double offset = 0;
            for (int i = 0; i < rowCount - 1; i++)
            {
                offset += _data.TileRowHeights[i];
                if (yy >= offset - hitTestBuffer &&
                    yy <= offset + hitTestBuffer)
                {
                    colIndex = i;
                    break;
                }
            }

            return colIndex;
        }

        private int HitTestTileCols(int x, int y)
        {
            int colCount = _data.TileColWidths.Count;
            double hitTestBuffer = _imageSpaceConverter.DistanceViewToImage(_hitTestBuffer);

            float xx, yy;
            _imageSpaceConverter.ViewToCanvas(x, y, out xx, out yy);

            int colIndex = -1;
            double offset = 0;
            for (int i = 0; i < colCount - 1; i++)
            {
                offset += _data.TileColWidths[i];
                if (xx >= offset - hitTestBuffer &&
                    xx <= offset + hitTestBuffer)
                {
                    colIndex = i;
                    break;
                }
            }

            return colIndex;
        }

        private bool MoveRowBy(int rowIndex, int yDelta)
        {
            bool bSuccess = false;
            // Has 1 at least, and no need to adjust for the last one.
            if (rowIndex < 0 || 
                rowIndex >= _data.TileRowHeights.Count - 1 ||
                yDelta == 0)
            {
                return false;
            }

            // Rounds half away from zero, since the cast truncates toward zero. Example: 4.6
            // becomes 5 and -4.6 becomes -5.
            double round = yDelta > 0 ? 0.5 : -0.5;
            int deltaH = (int)(_imageSpaceConverter.DistanceViewToImage(yDelta) + round);

            int srcHeight0 = _rowHeights[rowIndex];
            int srcHeight1 = _rowHeights[rowIndex + 1];
            // Growing one tile shrinks its neighbor by the same amount, so the total height stays
            // fixed.
            int height0 = srcHeight0 + deltaH;
            int height1 = srcHeight1 - deltaH;

            // Both tiles must stay at least 4 image pixels; otherwise nothing changes. Example:
            // heights 100 and 50 with deltaH 48 would leave 2, so the move is refused and the old
            // sizes remain.
            if (height0 >= 4 && height1 >= 4)
            {
                _data.TileRowHeights[rowIndex] = height0;
                _data.TileRowHeights[rowIndex + 1] = height1;
                bSuccess = true;
            }

            return bSuccess;
        }

        private bool MoveColBy(int colIndex, int xDelta)
        {
            bool bSuccess = false;
            // Has 1 at least, and no need to adjust for the last one.
            if (colIndex < 0 || 
                colIndex >= _data.TileColWidths.Count - 1 ||
                xDelta == 0)
            {
                return false;
            }

            double round = _imageSpaceConverter.DistanceViewToImage(xDelta);
            round = xDelta > 0 ? 0.5 : -0.5;
            int deltaW = (int)(_imageSpaceConverter.DistanceViewToImage(xDelta) + round);

            int srcWidth0 = _colWidths[colIndex];
            int srcWidth1 = _colWidths[colIndex + 1];
            int width0 = srcWidth0 + deltaW;
            int width1 = srcWidth1 - deltaW;

            // Same rules as the row case: the pair's total width stays fixed and each tile keeps
            // at least 4 pixels.
            if (width0 >= 4 && width1 >= 4)
            {
                _data.TileColWidths[colIndex] = width0;
                _data.TileColWidths[colIndex + 1] = width1;
                bSuccess = true;
            }

            return bSuccess;
        }  

        private void StoreOriginalTileSize()
        {
            // Copies the values into separate lists, so later edits to _data leave the snapshot as
            // it was.
            _rowHeights.Clear();
            _rowHeights.AddRange(_data.TileRowHeights);

            _colWidths.Clear();
            _colWidths.AddRange(_data.TileColWidths);
        }             
        #endregion
    }
}
