using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// Turns a cubic Bezier curve into a polyline.
    /// </summary>
    public class CubicBezier
    {
        /// <summary>
        /// Length in pixels that one polyline segment covers at most (measured along the control
        /// polygon, which is never shorter than the curve).
        /// </summary>
        private const double SegmentLength = 4.0;
        private const int MinSegments = 2;
        private const int MaxSegments = 500;

        public CubicBezier()
        {
        }

        /// <summary>
        /// Points of the curve from ptStart (its direction given by ptControlStart) to ptEnd (its
        /// direction given by ptControlEnd). The first point is ptStart and the last is ptEnd;
        /// there are always at least three points.
        /// </summary>
        public List<PointF> CalcInterpolationPoints(PointF ptStart, PointF ptEnd, PointF ptControlStart, PointF ptControlEnd)
        {
            double length = Distance(ptStart, ptControlStart) + Distance(ptControlStart, ptControlEnd) +
                            Distance(ptControlEnd, ptEnd);
            int segments = (int)Math.Ceiling(length / SegmentLength);
            segments = Math.Max(MinSegments, Math.Min(MaxSegments, segments));

            List<PointF> pts = new List<PointF>(segments + 1);
            pts.Add(ptStart);
            for (int i = 1; i < segments; i++)
            {
                double t = (double)i / segments;
                double u = 1.0 - t;
                double b0 = u * u * u;
                double b1 = 3 * u * u * t;
                double b2 = 3 * u * t * t;
                double b3 = t * t * t;
                double x = b0 * ptStart.X + b1 * ptControlStart.X + b2 * ptControlEnd.X + b3 * ptEnd.X;
                double y = b0 * ptStart.Y + b1 * ptControlStart.Y + b2 * ptControlEnd.Y + b3 * ptEnd.Y;
                pts.Add(new PointF((float)x, (float)y));
            }
            pts.Add(ptEnd);
            return pts;
        }

        private static double Distance(PointF p1, PointF p2)
        {
            double dx = p2.X - p1.X;
            double dy = p2.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
