/*
 * Mirrors a list of points in place across the centre of their own bounding box, horizontally,
 * vertically or both, as chosen by the flip settings. FlipPoints reads the extents once from the
 * unmodified points and passes them to one of three private helpers, so every point is reflected
 * about the same box. Each helper computes x' = left + right - x (and the same for y), which
 * leaves the box itself where it was. A null list or null settings, or a flip result other than
 * those three cases, leaves the points untouched.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// Flip helper class. This is the utility internal class of the
    /// Picture and Text components.
    /// </summary>
    public class FlipHelper
    {
        /// <summary>
        /// Flip this paint point.
        /// </summary>
        /// <param name="pts">The points need to be flipped.</param>
        /// <param name="flip">The flip settings.</param>
        public static void FlipPoints(List<PointF> pts, FlipSettings flip)
        {
            if (pts == null || flip == null)
            {
                return;
            }
            FlipResult fr = flip.GetFlipResult();
            double left, top, right, bottom;
            // The extents must be taken before any point moves, because the helpers rely on them
            // describing the original shape.
            UtilGraphic.CalcExtents(pts, out left, out top, out right, out bottom);
            switch (fr)
            {
                case FlipResult.Horz:
                    FlipXPoints(pts, left, right);
                    break;
                case FlipResult.Vert:
                    FlipYPoints(pts, top, bottom);
                    break;
                case FlipResult.Both:
                    FlipXYPoints(pts, left, top, right, bottom);
                    break;
            }
        }

        private static void FlipXPoints(List<PointF> pts, double left, double right)
        {
            // This is the sum of the edges, not their average. With left 10 and right 30, a point
            // at x 12 becomes 40 - 12 = 28.
            double midPoint = left + right;
            int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.X = (float)(midPoint - pt.X);
                pts[i] = pt;
            }
        }

        private static void FlipYPoints(List<PointF> pts, double top, double bottom)
        {
            double midPoint = top + bottom;
            int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.Y = (float)(midPoint - pt.Y);
                pts[i] = pt;
            }
        }

        private static void FlipXYPoints(List<PointF> pts, double left, double top, double right, double bottom)
        {
            double midPointX = left + right;
            double midPointY = top + bottom;
            int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.X = (float)(midPointX - pt.X);
                pt.Y = (float)(midPointY - pt.Y);
                pts[i] = pt;
            }
        }
    }
}
