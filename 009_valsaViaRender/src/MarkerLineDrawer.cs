/*
 * Places copies of a marker shape along a polyline at fixed arc-length intervals. When the marker
 * asks for it, each copy is rotated to follow the local segment direction. Public overloads scale
 * the marker by a factor, draw, and restore it in a finally block, so the shared MarkerData is
 * unchanged afterward even if drawing throws. Rectangles, ovals and arcs are first turned into
 * interpolated point lists, and polygons are closed by repeating the first point. Each single
 * placement also backs up and restores the shape, because centering and rotating change it in
 * place.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 表示标记线条的绘制操作。
    /// </summary>
    public static class MarkerLineDrawer
    {
        /// <summary>
        /// 绘制沿同一方向指定的图形重复构成的线条。
        /// 该模型下的标记线条在所有方向下的视觉宽度即为图形在其绘制坐标系中的高度（Y 轴尺度）。
        /// 因此，调用者在绘制这类样式前，应将整体绘制的缩放度设置与线条粗细所确定的缩放因子对应。
        /// </summary>
        /// <param name="g">标记线条的绘图表面，调用者应保证该参数不为空。</param>
        /// <param name="pts">坐标点列表，调用者应保证该参数不为空且至少包含两个坐标点。</param>
        /// <param name="marker">标记线条数据实例，调用者应保证该参数不为空。</param>
        public static void DrawLine(Graphics g, List<PointF> pts, MarkerData marker)
        {
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount <= 1)
            {
                return;
            }

            if (!NeedDrawMarker(marker))
            {
                return;
            }

            double offset = marker.Offset;
            double spacing = marker.Spacing;

            // Folds the offset into the range from 0 up to spacing. For example, with spacing 10,
            // an offset of -3 becomes 7 and an offset of 23 becomes 3.
            offset = NormalizeOffset(spacing, offset);

            // lens[i] is the path length from the first point to point i, so its last entry is the
            // total length.
            List<double> lens = CalcLineDistance(pts);
            double limit = lens[nCount - 1];

            int idx1 = 0;
            int lineIndex = 1;
            double dist = offset, lineDeg = 0;
            bool calcRotAtLine = true;

            // When dist passes the end of the current segment, only the segment advances and the
            // same marker index is tried again. For segment ends at 0, 5 and 10 with offset 2 and
            // spacing 4, markers land at 2, at 1 into the second segment, and at 10.
            while (lineIndex < nCount && dist < limit)
            {
                dist = offset + idx1 * spacing;
                if (dist > lens[lineIndex])
                {
                    lineIndex++;
                    calcRotAtLine = true;
                    continue;
                }

                PointF pt0 = pts[lineIndex - 1];
                PointF pt1 = pts[lineIndex];

                double offsetToLine = dist - lens[lineIndex - 1];   // 距离垂足的偏移值，相当于距离当前线段的起点的距离。

                PointF pt = UtilGraphic.CalcPointOnLine(pt0, pt1, offsetToLine);

                // The angle is computed only for the first marker on each segment, because all
                // markers on that segment share it.
                if (calcRotAtLine)
                {
                    lineDeg = UtilGraphic.CalcLineAngleDegree(pt0, pt1);
                }

                DrawMarkerAt(g, pt.X, pt.Y, lineDeg, marker);

                idx1++;
                calcRotAtLine = false;
            }
        }

        public static void DrawLine(Graphics g, List<PointF> pts, double factor, MarkerData marker)
        {
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount >= 2 && factor > 0 && NeedDrawMarker(marker))
            {
                // The backup is taken before scaling so that the finally block restores the
                // unscaled sizes.
                MarkerDataBackup backup = MarkerDataHelper.BackupData(marker);

                MarkerDataHelper.ScaleMarker(marker, factor);

                try
                {
                    DrawLine(g, pts, marker);
                }
                finally
                {
                    MarkerDataHelper.RestoreFrom(marker, backup);
                }
            }
        }

        /// <summary>
        /// Wraps the two endpoints into a list and uses the factor overload, which does the scaling
        /// and restoring.
        /// </summary>
        public static void DrawLine(Graphics g, PointF pt0, PointF pt1, double thickness, double factor, MarkerData marker)
        {
            List<PointF> pts = new List<PointF>();
            pts.Add(pt0);
            pts.Add(pt1);

            DrawLine(g, pts, factor, marker);
        }

        public static void DrawPolygon(Graphics g, List<PointF> pts, double factor, MarkerData marker)
        {
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount >= 2 && factor > 0 && NeedDrawMarker(marker))
            {
                MarkerDataBackup backup = MarkerDataHelper.BackupData(marker);

                MarkerDataHelper.ScaleMarker(marker, factor);

                try
                {
                    List<PointF> ptsClosedPoly = new List<PointF>();
                    ptsClosedPoly.AddRange(pts);
                    // Appending the first point again makes the closing edge from the last point
                    // back to the start carry markers too.
                    ptsClosedPoly.Add(pts[0]);
                    DrawLine(g, ptsClosedPoly, marker);
                }
                finally
                {
                    MarkerDataHelper.RestoreFrom(marker, backup);
                }
            }
        }

        public static void DrawRectangle(Graphics g, RectangleF r, float cornerRadius, double factor, MarkerData marker)
        {
            if (factor > 0 && NeedDrawMarker(marker))
            {
                // The rounded rectangle is turned into outline points and then drawn as a closed
                // polygon.
                List<PointF> pts = InterpolationRoundRect.GetPoints(r, cornerRadius);
                DrawPolygon(g, pts, factor, marker);
            }
        }

        public static void DrawOval(Graphics g, RectangleF r, double factor, MarkerData marker)
        {
            if (factor > 0 && NeedDrawMarker(marker))
            {
                List<PointF> pts = InterpolationOval.GetPoints(r);
                DrawPolygon(g, pts, factor, marker);
            }
        }

        public static void DrawArc(Graphics g, RectangleF r, double angleStart, double angleSweep, double factor, MarkerData marker)
        {
            if (factor > 0 && NeedDrawMarker(marker))
            {
                List<PointF> pts = InterpolationArc.GetPoints(r, angleStart, angleSweep);
                // An arc stays open, so it is drawn as a polyline, not a polygon.
                DrawLine(g, pts, factor, marker);
            }
        }

        /// <summary>
        /// Builds cumulative lengths. For the points (0,0), (3,4), (3,10), the list is 0, 5, 11.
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

        private static double NormalizeOffset(double spacing, double offset)
        {
            // The C# remainder keeps the sign of offset, so a negative result is shifted up by one
            // spacing.
            offset %= spacing;
            if (offset < 0)
            {
                offset += spacing;
            }

            return offset;
        }

        // 为标记线条在某一位置绘制标记图形，考虑到标记图形为 ‘垂直’ 本身的方位，绘制角度应进行旋转。
        // 注意：此时标记线条数据不可为空。
        private static void DrawMarkerAt(Graphics g, double x, double y, double lineRotation, MarkerData marker)
        {
            IShape s = marker == null ? null : marker.Shape;
            if (s != null)
            {
                MarkerDataBackup backup = MarkerDataHelper.BackupData(marker);

                try
                {
                    UtilShape.CenterShapeAt(s, (float)x, (float)y);

                    if (marker.RotateWithLine)
                    {
                        // The line angle is added to the shape's own rotation plus 90, so the
                        // marker's height axis lies across the line. The finally block restores
                        // the original rotation.
                        s.Rotation = lineRotation + s.Rotation + 90; // 使用本地的坐标系 x -> y 轴。
                    }

                    s.Draw(g, ImageSpaceConverterHelper.DefaultImageSpaceConverter);
                }
                finally
                {
                    MarkerDataHelper.RestoreFrom(marker, backup);
                }
            }
        }

        /// <summary>
        /// 获取一个值，指示是否应绘制指定的标记线条。
        /// </summary>
        /// <param name="marker">标记线条数据。</param>
        private static bool NeedDrawMarker(MarkerData marker)
        {
            // A marker is drawn only when its shape's body box has a positive width and height.
            return marker != null && marker.Shape != null && marker.Shape.BodyBox.Width > 0 && marker.Shape.BodyBox.Height > 0;
        }
    }
}
