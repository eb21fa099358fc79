/*
 * Turns a point list into a dense polyline through every point by making each span a cubic Bézier
 * segment and sampling it. The mapping returned with it tells callers where each given point sits
 * in the output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// 基数样条: 生成经过所有给定点的平滑曲线的插补点 (张力与 GDI+ DrawCurve 默认值 0.5 相同).
    /// </summary>
    public class CardinalSpline
    {
        /// <summary>
        /// k = Tension / 3 = 1/6, so each Bézier handle reaches one sixth of the chord between the
        /// point's two neighbours.
        /// </summary>
        private const double Tension = 0.5;
        private const double SegmentLength = 4.0;
        private const int MinSegments = 4;
        private const int MaxSegments = 100;

        /// <summary>
        /// 计算开放曲线的插补点.
        /// </summary>
        /// <param name="vPoints">曲线经过的点.</param>
        /// <param name="vPointMappings">每个给定点的序号 -> 它在插补点中的序号.</param>
        public List<PointF> CalcLineInterPoints(List<PointF> vPoints, out Dictionary<int, int> vPointMappings)
        {
            return CalcLineInterPoints(vPoints, false, out vPointMappings);
        }

        /// <summary>
        /// 计算曲线的插补点. 闭合曲线最后回到第一个点.
        /// </summary>
        /// <param name="vPoints">曲线经过的点.</param>
        /// <param name="bClosed">是否闭合.</param>
        /// <param name="vPointMappings">每个给定点的序号 -> 它在插补点中的序号.</param>
        public List<PointF> CalcLineInterPoints(List<PointF> vPoints, bool bClosed, out Dictionary<int, int> vPointMappings)
        {
            vPointMappings = new Dictionary<int, int>();
            List<PointF> vResult = new List<PointF>();
            int n = vPoints == null ? 0 : vPoints.Count;
            if (n == 0)
            {
                return vResult;
            }

            vResult.Add(vPoints[0]);
            vPointMappings[0] = 0;
            if (n == 1)
            {
                return vResult;
            }

            // Closing needs three or more points: with n = 3 there are 3 segments, the last from
            // point 2 back to point 0. Two points always make one open segment.
            int segmentCount = bClosed && n > 2 ? n : n - 1;
            for (int i = 0; i < segmentCount; i++)
            {
                PointF p1 = vPoints[i];
                PointF p2 = vPoints[(i + 1) % n];
                PointF p0 = GetNeighbour(vPoints, i - 1, bClosed, p1);
                PointF p3 = GetNeighbour(vPoints, i + 2, bClosed, p2);

                // 把这一段转换成三次贝塞尔曲线的两个控制点.
                double k = Tension / 3.0;
                PointF c1 = new PointF((float)(p1.X + k * (p2.X - p0.X)), (float)(p1.Y + k * (p2.Y - p0.Y)));
                PointF c2 = new PointF((float)(p2.X - k * (p3.X - p1.X)), (float)(p2.Y - k * (p3.Y - p1.Y)));

                double length = Distance(p1, c1) + Distance(c1, c2) + Distance(c2, p2);
                // Steps are ceil(length / 4) clamped to 4..100. A 30 px control polygon gives 8
                // steps, so 7 interior points plus p2; a 2 px one still gets 4.
                int steps = Math.Max(MinSegments, Math.Min(MaxSegments, (int)Math.Ceiling(length / SegmentLength)));
                // j stops short of both ends because p1 is already in the list and p2 is appended
                // after the loop.
                for (int j = 1; j < steps; j++)
                {
                    double t = (double)j / steps;
                    double u = 1 - t;
                    double b0 = u * u * u, b1 = 3 * u * u * t, b2 = 3 * u * t * t, b3 = t * t * t;
                    vResult.Add(new PointF((float)(b0 * p1.X + b1 * c1.X + b2 * c2.X + b3 * p2.X),
                                           (float)(b0 * p1.Y + b1 * c1.Y + b2 * c2.Y + b3 * p2.Y)));
                }
                vResult.Add(p2);
                // The closing segment ends on point 0 again; that point is appended as a duplicate
                // but not remapped, so 0 stays mapped to 0.
                if (i + 1 < n)
                {
                    vPointMappings[i + 1] = vResult.Count - 1;
                }
            }

            return vResult;
        }

        private static PointF GetNeighbour(List<PointF> vPoints, int index, bool bClosed, PointF ptDefault)
        {
            int n = vPoints.Count;
            if (bClosed && n > 2)
            {
                // The index runs from -1 to n + 1; adding n before the modulo wraps -1 to n - 1.
                return vPoints[(index + n) % n];
            }
            if (index < 0 || index >= n)
            {
                // At open ends the missing neighbour is the segment's own end point, so the end
                // tangent lies along that segment's chord.
                return ptDefault;
            }
            return vPoints[index];
        }

        private static double Distance(PointF pt0, PointF pt1)
        {
            double dx = pt1.X - pt0.X;
            double dy = pt1.Y - pt0.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
