/*
 * Stores one jagged-edge pattern as a polyline in pattern units, together with its extents. These
 * extents are the width from first to last X, the total height, and the distances above and below
 * the first point's Y. UpdatePoints loads a coordinate table, and the extent fields stay zero on a
 * new object until it succeeds. GetPoints returns a copy that can be mirrored either way.
 * GetPointsToFitRect scales the pattern uniformly into a rectangle, or falls back to a straight
 * centre line when either the pattern or the rectangle is unusable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    public class IrregularLinePoints
    {
        private List<PointF> _pts;
        private double _width;
        private double _height;
        private double _topHeight;
        private double _bottomHeight;

        private double _minY;
        private double _maxY;

        public IrregularLinePoints()
        {
            _pts = new List<PointF>();
        }

        public void UpdatePoints(double[,] pts)
        {
            // Min and max are reset before validation, so an early return below keeps the previous
            // points and extents but leaves these two at their sentinel values.
            _minY = double.MaxValue; _maxY = double.MinValue;
            int count = (pts == null) ? 0 : pts.GetLength(0);
            // Needs at least two rows and exactly two columns (X, Y). With null, count is 0, so
            // the short-circuit returns before GetLength(1) is reached.
            if (count <= 1 || pts.GetLength(1) != 2) { return; }
            double x, y;
            // The first point's Y is the baseline that TopHeight and BottomHeight are measured
            // from.
            double origin = pts[0, 1];

            _pts.Clear();
            _pts.Capacity = count;
            for (int i = 0; i < count; ++i)
            {
                x = pts[i, 0];
                y = pts[i, 1];
                PointF p = new PointF((float)x, (float)y);
                _pts.Add(p);
                if (y < _minY) { _minY = y; }
                if (y > _maxY) { _maxY = y; }
            }
            // Width runs from the first row to the last, not from min to max X. A table whose last
            // X is not greater than its first gives Width <= 0, which IsValid and
            // GetPointsToFitRect treat as unusable.
            _width = pts[count - 1, 0] - pts[0, 0];
            _height = _maxY - _minY;
            // Example: with the first Y 0 and Ys ranging from -2 to 3, TopHeight = 0 - (-2) = 2,
            // BottomHeight = 3 - 0 = 3 and Height = 5.
            _topHeight = origin - _minY;
            _bottomHeight = _maxY - origin;
        }

        public List<PointF> GetPoints(bool horizontalFlip = false, bool verticalFlip = false)
        {
            int i, count;
            // Works on a new list, so mirroring never alters the stored pattern.
            List<PointF> pts = new List<PointF>();
            pts.AddRange(_pts);

            count = pts.Count;
            if (verticalFlip)
            {
                for (i = 0; i < count; ++i)
                {
                    PointF pt = pts[i];
                    // The vertical flip negates Y about zero, not about the first point's Y.
                    pts[i] = new PointF(pt.X, -pt.Y);
                }
            }
            if (horizontalFlip)
            {
                List<PointF> pts2 = new List<PointF>();
                pts2.AddRange(pts);
                float ptFa, ptFb;
                ptFa = pts[0].X;
                ptFb = pts[count - 1].X;
                ptFa += ptFb;

                for (i = 0; i < count; ++i)
                {
                    PointF pt2 = pts2[count - 1 - i];
                    // The points are mirrored about the midpoint of the first and last X, and
                    // their order is reversed so the sequence still runs left to right. Example:
                    // with X from 0 to 10, the sum is 10, and the point at X=2 becomes X=8 at the
                    // mirrored slot.
                    pts[i] = new PointF(ptFa - pt2.X, pt2.Y);
                }
            }
            return pts;
        }

        public List<PointF> GetPointsToFitRect(RectangleF r)
        {
            List<PointF> pts = new List<PointF>();
            double left, right, yCenter;
            double xFactor, yFactor, unified, height;
            double top;
            double transformX, transformY, ptX, ptY;
            left = r.Left;
            right = r.Right;
            yCenter = (r.Top + r.Bottom) / 2f;
            // When either size is zero, the pattern has under two points or Width <= 0, the result
            // is a two-point horizontal line through the rectangle's vertical centre. A flat
            // pattern with Height 0 passes this test, but then yFactor is infinite, Min picks
            // xFactor, and every point lands on the centre line.
            if (r.Height <= 0 || r.Width <= 0 || this.Count <= 1 || _width <= 0)
            {
                pts.Add(new PointF((float)left, (float)yCenter));
                pts.Add(new PointF((float)right, (float)yCenter));
            }
            else
            {
                xFactor = r.Width / _width;
                yFactor = r.Height / _height;
                // One factor for both axes keeps the pattern's shape. Example: a 10x2 pattern in a
                // 100x50 rectangle gives xFactor 10 and yFactor 25, so unified is 10. The result
                // is 100 wide and 20 tall, and top = (50-20)/2 + r.Top = r.Top + 15.
                unified = Math.Min(xFactor, yFactor);
                height = _height * unified;
                top = (r.Height - height) / 2f + r.Top;
                transformX = left;
                // Shifts Y so the pattern's lowest Y (_minY) lands on top, which centres the
                // scaled height in the rectangle.
                transformY = top + (0 - _minY) * unified;
                foreach (PointF pt in _pts)
                {
                    // X is offset by the first point's X, so the pattern starts at the rectangle's
                    // left edge.
                    ptX = (pt.X - _pts[0].X) * unified + transformX;
                    ptY = pt.Y * unified + transformY;
                    pts.Add(new PointF((float)ptX, (float)ptY));
                }
            }

            return pts;
        }

        /// <summary>
        /// Scales originalHeight by the ratio of the lengths and does not read supposedNewHeight.
        /// Example: length 10, height 2 and new length 25 give 5. Any non-positive length or height
        /// gives 0.
        /// </summary>
        private double DetermineHeight(double originalLength, double originalHeight, double newLength, double supposedNewHeight)
        {
            if (originalLength <= 0 || newLength <= 0 || originalHeight <= 0)
            {
                return 0;
            }

            return (newLength / originalLength) * originalHeight;//keep consistent ratio.
        }

        public List<PointF> Points
        {
            // Returns the stored list itself, so changing it does not refresh Width, Height or the
            // other extents.
            get { return _pts; }
        }

        public int Count
        {
            get { return _pts.Count; }
        }

        public double Width { get { return _width; } }

        public double Height { get { return _height; } }

        public double TopHeight { get { return _topHeight; } }

        public double BottomHeight { get { return _bottomHeight; } }

        /// <summary>
        /// Requires at least two points and positive width and height, so a flat pattern is not
        /// valid.
        /// </summary>
        public bool IsValid { get { return Count > 1 && Width > 0 && Height > 0; } }
    }
}
