/*
 * Approximates a quadratic Bezier curve by a polyline whose point count grows with the length of
 * the control polygon. The instance method only forwards to the static one, and Distance supplies
 * that polygon length.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// 二次贝塞尔曲线: 用折线逼近由起点、终点和一个控制点确定的曲线.
    /// </summary>
    public class QuadraticBezier
    {
        /// <summary>
        /// 每段折线的大约长度 (坐标单位).
        /// </summary>
        private const double SegmentLength = 4.0;
        private const int MinSegments = 8;
        private const int MaxSegments = 200;

        /// <summary>
        /// 计算曲线的插补点, 从起点到终点 (含两端).
        /// </summary>
        public List<PointF> CalcInterpolationPoints(PointF ptStart, PointF ptEnd, PointF ptControl)
        {
            return CalcBezierInterpolationPoints(ptStart, ptEnd, ptControl);
        }

        /// <summary>
        /// 计算曲线的插补点, 从起点到终点 (含两端). 段数随控制多边形的长度增加.
        /// </summary>
        public static List<PointF> CalcBezierInterpolationPoints(PointF ptStart, PointF ptEnd, PointF ptControl)
        {
            // The control polygon is never shorter than the curve, so its length gives an upper
            // bound for the segment count. Example: start (0,0), control (20,0) and end (20,20)
            // give a length of 40, so ceiling(40/4) = 10 segments and 11 points.
            double length = Distance(ptStart, ptControl) + Distance(ptControl, ptEnd);
            int segments = (int)Math.Ceiling(length / SegmentLength);
            // Clamped to 8..200 segments, so even three coincident points yield 9 (identical)
            // points, and very long curves stop at 201 points.
            segments = Math.Max(MinSegments, Math.Min(MaxSegments, segments));

            List<PointF> pts = new List<PointF>(segments + 1);
            pts.Add(ptStart);
            // Only the interior parameters 1/segments up to (segments-1)/segments are evaluated,
            // so the first and last points equal the inputs exactly.
            for (int i = 1; i < segments; i++)
            {
                double t = (double)i / segments;
                double u = 1 - t;
                double x = u * u * ptStart.X + 2 * u * t * ptControl.X + t * t * ptEnd.X;
                double y = u * u * ptStart.Y + 2 * u * t * ptControl.Y + t * t * ptEnd.Y;
                pts.Add(new PointF((float)x, (float)y));
            }
            pts.Add(ptEnd);
            return pts;
        }

        private static double Distance(PointF pt0, PointF pt1)
        {
            double dx = pt1.X - pt0.X;
            double dy = pt1.Y - pt0.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
