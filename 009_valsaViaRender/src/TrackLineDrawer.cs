/*
 * Draws track lines: short strokes perpendicular to a polyline, each as long as the track height
 * and centered on the path, repeated at regular arc-length intervals. The factor overloads scale
 * thickness, spacing, offset and height together, then call the unscaled DrawLine. Rectangles,
 * ovals and arcs become interpolated point lists first, and closed shapes repeat their first
 * point. No caller data is modified, so no backup or restore is needed.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 封装与轨迹线条的绘制相关的操作。
    /// </summary>
    public static class TrackLineDrawer
    {
        /// <summary>
        /// 执行绘制操作。
        /// 轨迹线条类型提供三个维度的宽度定义：线条粗细、间距、高度。
        /// 与函数所提供的绘制操作相关的实质上只有间距和高度。
        /// 线条粗细将在计算出每个轨迹标记的范围后重新作用到自身上（作为缩放基准）。
        /// 因此，在计算出轨迹标记的范围后，绘制操作的视觉效果仅由高度和间距确定。
        /// 
        /// 轨迹线条应该是具备一定高度的一种样式，该高度表现在轨迹的刻度样式上（垂直于轨迹）。
        /// 为了和其它种类的直线的绘制方式兼容，且当调用方将轨迹线条的高度作为线条厚度时可以实现正确的绘制效果，
        /// 本绘制操作会修改线条的绘制区域。具体而言，将沿轨迹向两侧各扩大高度的一半。
        /// 
        /// 需要指明的是，轨迹类型的线条目前不受箭头等附加样式的影响，因而，当应用外部 Path 进行绘制时，会忽略其中的箭头标记。
        /// </summary>
        /// <param name="cr">画笔颜色。</param>
        /// <param name="pts">坐标点列表。</param>
        /// <param name="height">轨迹线条的高度，也即顶点偏离轨迹的距离。</param>
        /// <param name="thickness">画笔的粗细。</param>
        /// <param name="offset">开始绘制处的偏移量。</param>
        /// <param name="spacing">绘制顶点处的间距。</param>
        public static void DrawLine(Graphics g, SimpleColor cr, List<PointF> pts, double height, double thickness, double offset, double spacing)
        {
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount <= 1)
            {
                return;
            }

            // Any non-positive thickness, height or spacing draws nothing. The spacing check also
            // keeps the modulo in NormalizeOffset from dividing by zero.
            if (thickness <= 0 || height <= 0 || spacing <= 0)
            {
                return;
            }

            using (Pen pen = new Pen(SimpleColor.ToDotNetColor(cr), (float)thickness))
            {
                // Folds the offset into the range from 0 up to spacing, so for example offset -3
                // with spacing 10 starts at 7.
                NormalizeOffset(spacing, ref offset);

                List<double> lens = CalcLineDistance(pts);
                double limit = lens[nCount - 1];

                int idx1 = 0;
                int lineIndex = 1;
                double dist = offset, lineDeg = 0;
                // The tick reaches half the height on each side of the path. For example, a height
                // of 8 gives 4 above and 4 below.
                double heightHalf = height / 2f;

                bool calcRotAtLine = true;
                PointF pt0, pt1;
                PointF ptBottom = new PointF(), ptTop = new PointF();

                // Same walk as the marker drawer. Passing a segment's end advances only the
                // segment and retries the same tick index. With segment ends at 0, 5 and 10,
                // offset 2 and spacing 4, ticks fall at 2, 6 and 10.
                while (lineIndex < nCount && dist < limit)
                {
                    dist = offset + idx1 * spacing;
                    if (dist > lens[lineIndex])
                    {
                        lineIndex++;
                        calcRotAtLine = true;
                        continue;
                    }

                    pt0 = pts[lineIndex - 1];
                    pt1 = pts[lineIndex];

                    double offsetToLine = dist - lens[lineIndex - 1];   // 距离垂足的偏移值，相当于距离当前线段的起点的距离。

                    PointF pt = UtilGraphic.CalcPointOnLine(pt0, pt1, offsetToLine);

                    if (calcRotAtLine)
                    {
                        // The direction is computed once per segment, for its first tick, and
                        // reused for the rest of that segment.
                        lineDeg = UtilGraphic.CalcLineAngle(pt0, pt1);
                    }

                    // Builds the two tick end points perpendicular to the segment direction at pt,
                    // using heightHalf on each side.
                    UtilGraphic.ConstructPerpendicularPoints(pt, lineDeg, heightHalf, heightHalf, out ptTop, out ptBottom);
                    g.DrawLine(pen, ptTop, ptBottom);

                    idx1++;
                    calcRotAtLine = false;
                }
            }
        }

        public static void DrawLine(Graphics g, SimpleColor cr, List<PointF> pts, double height, double thickness, double offset, double spacing, double factor)
        {
            // The factor is not checked here. A zero or negative factor makes the scaled thickness
            // zero or negative, which the inner DrawLine rejects.
            if (height > 0)
            {
                thickness *= factor;
                spacing *= factor;
                offset *= factor;
                height *= factor;

                DrawLine(g, cr, pts, height, thickness, offset, spacing);
            }
        }

        public static void DrawTrackLine(Graphics g, SimpleColor cr, PointF pt0, PointF pt1, double height, double thickness, double offset, double spacing, double factor)
        {
            List<PointF> pts = new List<PointF>();
            pts.Add(pt0);
            pts.Add(pt1);

            DrawLine(g, cr, pts, height, thickness, offset, spacing, factor);
        }

        public static void DrawPolygon(Graphics g, SimpleColor cr, List<PointF> pts, double height, double thickness, double offset, double spacing, double factor)
        {
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount >= 2 && height > 0)
            {
                thickness *= factor;
                spacing *= factor;
                offset *= factor;
                height *= factor;

                // Repeating the first point makes the closing edge carry ticks as well.
                List<PointF> ptsClosedPoly = new List<PointF>();
                ptsClosedPoly.AddRange(pts);
                ptsClosedPoly.Add(pts[0]);
                DrawLine(g, cr, ptsClosedPoly, height, thickness, offset, spacing);
            }
        }

        public static void DrawRectangle(Graphics g, SimpleColor cr, RectangleF r, float cornerRadius, double height, double thickness, double offset, double spacing, double factor)
        {
            if (factor > 0 && height > 0)
            {
                // The rounded rectangle is interpolated into outline points and drawn as a closed
                // polygon.
                List<PointF> pts = InterpolationRoundRect.GetPoints(r, cornerRadius);
                DrawPolygon(g, cr, pts, height, thickness, offset, spacing, factor);
            }
        }

        public static void DrawOval(Graphics g, SimpleColor cr, RectangleF r, double height, double thickness, double offset, double spacing, double factor)
        {
            if (factor > 0 && height > 0)
            {
                List<PointF> pts = InterpolationOval.GetPoints(r);
                DrawPolygon(g, cr, pts, height, thickness, offset, spacing, factor);
            }
        }

        public static void DrawArc(Graphics g, SimpleColor cr, RectangleF r, double angleStart, double angleSweep, double height, double thickness, double offset, double spacing, double factor)
        {
            if (factor > 0 && height > 0)
            {
                // An arc is open, so its points are drawn as a polyline without closing.
                List<PointF> pts = InterpolationArc.GetPoints(r, angleStart, angleSweep);
                DrawLine(g, cr, pts, height, thickness, offset, spacing, factor);
            }
        }

        /// <summary>
        /// Cumulative lengths: entry i is the distance along the path from the first point to point
        /// i, starting at 0.
        /// </summary>
        private static List<double> CalcLineDistance(List<PointF> pts)
        {
            List<double> ret = new List<double>();
            double lenAccumulated = 0;
            int nCount = pts.Count;

            ret.Capacity = nCount;
            ret.Add(0);

            for (int i = 1; i < nCount; i++)
            {   // 从第二个参考点开始计算。
                double lenLine = UtilGraphic.CalcDistance(pts[i - 1].X, pts[i - 1].Y, pts[i].X, pts[i].Y);
                lenAccumulated += lenLine;
                ret.Add(lenAccumulated);
            }

            return ret;
        }

        private static void NormalizeOffset(double spacing, ref double offset)
        {
            // The C# remainder keeps the sign of offset, so a negative remainder is shifted up by
            // one spacing.
            offset %= spacing;
            if (offset < 0)
            {
                offset += spacing;
            }
        }
    }
}
