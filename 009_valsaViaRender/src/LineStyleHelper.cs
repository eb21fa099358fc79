/*
 * Strokes lines, polylines, polygons, rectangles, arcs, ovals and paths with a LineStyle made of
 * stacked BasicLine layers. Each layer is sent to BasicLineDrawer, TrackLineDrawer or
 * MarkerLineDrawer according to its BasicLineType. Every draw method first works out one factor:
 * the requested thickness divided by the thickest layer in the style. Multiplying every layer by
 * this factor keeps their proportions while the thickest layer matches the request. Layers are
 * drawn from the last index down to index 0, so index 0 is painted last. The WithStyleLayer
 * variants draw one layer chosen by its position counted from the bottom.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Curve;
using System;

namespace valsaVia.Render
{
    /// <summary>
    /// 提供直线、曲线、区域等样式化绘制操作数据结构。
    /// </summary>
    public static class LineStyleHelper
    {
        /// <summary>
        /// 计算样式样例线条需要的粗细。
        /// </summary>
        /// <param name="line">拟应用的线条样式。</param>
        public static double DetermineSampleLineThickness(LineStyle line)
        {
            // The sample thickness is the style's widest layer capped at 24. A style whose widest
            // layer is 30 is drawn at 24, and one at 5 stays at 5.
            return Math.Min(GetMaxLineThickness(line), 24);
        }

        /// <summary>
        /// 根据样式定义绘制单条直线。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        /// <param name="ptFrom">起始坐标。</param>
        /// <param name="ptTo">结束坐标。</param>
        public static void DrawLine(Graphics g, LineStyle line, double thickness, PointF ptFrom, PointF ptTo)
        {
            // Only a null surface is rejected here. DrawPolyline checks the style and thickness,
            // and the two endpoints are drawn with round joins and no round caps.
            if (g == null)
            {
                return;
            }

            List<PointF> pts = new List<PointF>();
            pts.Add(ptFrom);
            pts.Add(ptTo);
            DrawPolyline(g, pts, line, thickness, LineJoin.Round, false, false);
        }

        public static void DrawPolyline(Graphics g, List<PointF> pts, LineStyle line, double thickness, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            // At least two points are needed to form a segment. Fewer returns without drawing.
            if (g == null || pts == null || pts.Count <= 1)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            // For example, with a widest layer of 10 and a requested thickness of 5, the factor is
            // 0.5 and every layer is drawn at half its size. A style with no positive layer size
            // gives 0, and nothing is drawn.
            double factor = CalcThicknessFactor(line, thickness);
            if(factor <= 0)
            {
                return;
            }

            // Walks from the last layer to the first, so later layers are painted underneath
            // earlier ones.
            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawLine(g, pts, sl, factor, lineJoin, startRoundCap, endRoundCap);
                        break;
                    case BasicLineType.Track:
                        TrackLineDrawer.DrawLine(g, sl.Color, pts, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        break;
                    case BasicLineType.Marker:
                        MarkerLineDrawer.DrawLine(g, pts, factor, sl.Marker);
                        break;
                }
            }
        }

        public static void DrawPolylineWithStyleLayer(Graphics g, List<PointF> pts, LineStyle line, double thickness, int indexFromBottom, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            if (g == null || pts == null || pts.Count <= 1)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            // An index outside 0 to ItemCount - 1 draws nothing instead of throwing.
            if (indexFromBottom < 0 || indexFromBottom >= line.ItemCount)
            {
                return; // 非法样式层索引。
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            // Converts the position from the bottom into a storage index. With 3 layers,
            // indexFromBottom 0 maps to index 2, which is the layer DrawPolyline paints first.
            int idx = line.ItemCount - indexFromBottom - 1;
            BasicLine sl = line[idx];
            switch (sl.BasicLineType)
            {
                case BasicLineType.Basic:
                    BasicLineDrawer.DrawLine(g, pts, sl, factor, lineJoin, startRoundCap, endRoundCap);
                    break;
                case BasicLineType.Track:
                    TrackLineDrawer.DrawLine(g, sl.Color, pts, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                    break;
                case BasicLineType.Marker:
                    MarkerLineDrawer.DrawLine(g, pts, factor, sl.Marker);
                    break;
            }
        }

        /// <summary>
        /// 根据样式定义绘制折线。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="pts">坐标点列表。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        public static void DrawPolyline(Graphics g, PointF[] pts, LineStyle line, double thickness, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            // Array overloads copy the points into a list and defer to the list versions, which
            // make the remaining checks.
            if (g == null || pts == null || pts.Length <= 1) return;

            List<PointF> points = new List<PointF>();
            points.AddRange(pts);
            DrawPolyline(g, points, line, thickness, lineJoin, startRoundCap, endRoundCap);
        }

        public static void DrawPolylineWithStyleLayer(Graphics g, PointF[] pts, LineStyle line, double thickness, int indexFromBottom, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            if (g == null || pts == null || pts.Length <= 1)
            {
                return;
            }

            List<PointF> points = new List<PointF>();
            points.AddRange(pts);
            DrawPolylineWithStyleLayer(g, points, line, thickness, indexFromBottom, lineJoin, startRoundCap, endRoundCap);
        }

        /// <summary>
        /// 根据样式定义绘制多边形。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="pts">坐标点列表。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        public static void DrawPolygon(Graphics g, List<PointF> pts, LineStyle line, double thickness)
        {
            // Same layer loop as DrawPolyline, but each drawer treats the points as a closed
            // outline.
            if (g == null || pts == null || pts.Count <= 1)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawPolygon(g, pts, sl, factor);
                        break;
                    case BasicLineType.Track:
                        TrackLineDrawer.DrawPolygon(g, sl.Color, pts, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        break;
                    case BasicLineType.Marker:
                        MarkerLineDrawer.DrawPolygon(g, pts, factor, sl.Marker);
                        break;
                }
            }
        }

        /// <summary>
        /// 根据样式定义绘制矩形。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="r">矩形范围。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        public static void DrawRectangle(Graphics g, RectangleF r, float cornerRadius, LineStyle line, double thickness)
        {
            // No point check is needed because the rectangle and cornerRadius go straight to each
            // drawer. Track and marker drawers turn them into interpolated points themselves.
            if (g == null)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawRectangle(g, r, cornerRadius, sl, factor);
                        break;
                    case BasicLineType.Track:
                        TrackLineDrawer.DrawRectangle(g, sl.Color, r, cornerRadius, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        break;
                    case BasicLineType.Marker:
                        MarkerLineDrawer.DrawRectangle(g, r, cornerRadius, factor, sl.Marker);
                        break;
                }
            }
        }

        /// <summary>
        /// Start and sweep angles go to every drawer unchanged. Only Basic layers receive the join
        /// and cap options; track and marker drawers take no such settings.
        /// </summary>
        public static void DrawArc(Graphics g, RectangleF r, double angleStart, double angleSweep, LineStyle line, double thickness, LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoudnCap = false)
        {
            if (g == null)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawArc(g, r, angleStart, angleSweep, sl, factor, lineJoin, startRoundCap, endRoudnCap);
                        break;
                    case BasicLineType.Track:
                        TrackLineDrawer.DrawArc(g, sl.Color, r, angleStart, angleSweep, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        break;
                    case BasicLineType.Marker:
                        MarkerLineDrawer.DrawArc(g, r, angleStart, angleSweep, factor, sl.Marker);
                        break;
                }
            }
        }

        /// <summary>
        /// The caller must keep styleLayerIndexFromBottom between 0 and ItemCount - 1, because it
        /// is converted to a storage index with no range check. Basic layers here use
        /// BasicLineDrawer.DrawArc's own join and cap defaults.
        /// </summary>
        public static void DrawArcWithStyleLayer(Graphics g, RectangleF r, double angleStart, double angleSweep, LineStyle line, double thickness, int styleLayerIndexFromBottom)
        {
            if (g == null)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            // Same bottom-to-storage mapping as DrawPolylineWithStyleLayer: position 0 from the
            // bottom is the last item.
            int idx = line.ItemCount - styleLayerIndexFromBottom - 1;

            BasicLine sl = line[idx];
            switch (sl.BasicLineType)
            {
                case BasicLineType.Basic:
                    BasicLineDrawer.DrawArc(g, r, angleStart, angleSweep, sl, factor);
                    break;
                case BasicLineType.Track:
                    TrackLineDrawer.DrawArc(g, sl.Color, r, angleStart, angleSweep, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                    break;
                case BasicLineType.Marker:
                    MarkerLineDrawer.DrawArc(g, r, angleStart, angleSweep, factor, sl.Marker);
                    break;
            }
        }

        /// <summary>
        /// 根据样式定义绘制椭圆。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="r">椭圆范围。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        public static void DrawOval(Graphics g, RectangleF r, LineStyle line, double thickness)
        {
            // Same layer loop, with each drawer receiving the bounding rectangle of the ellipse.
            if (g == null)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawOval(g, r, sl, factor);
                        break;
                    case BasicLineType.Track:
                        TrackLineDrawer.DrawOval(g, sl.Color, r, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        break;
                    case BasicLineType.Marker:
                        MarkerLineDrawer.DrawOval(g, r, factor, sl.Marker);
                        break;
                }
            }
        }

        /// <summary>
        /// 用指定的轮廓样式绘制自由路径。
        /// 当样式中包含轨迹线或标记线时，需要在外部将 Path 展平为坐标点列表（ptsPath）
        /// 以便驱动非基本线条的绘制。
        /// </summary>
        /// <param name="g">绘图表面。</param>
        /// <param name="ptsPath">已展平的路径坐标点列表。</param>
        /// <param name="line">线条样式定义。</param>
        /// <param name="thickness">主线条视觉厚度。</param>
        public static void DrawPath(Graphics g, GraphicsPath path, LineStyle line, double thickness, List<PointF> ptsPath = null, bool closedPath = true)
        {
            // Basic layers stroke the GraphicsPath directly, while track and marker layers are
            // driven by ptsPath. When ptsPath is null, those drawers' count checks return without
            // drawing.
            if (g == null)
            {
                return;
            }

            if (thickness <= 0 || line == null)
            {
                return;
            }

            double factor = CalcThicknessFactor(line, thickness);
            if (factor <= 0)
            {
                return;
            }

            for (int i = line.ItemCount - 1; i >= 0; i--)
            {
                BasicLine sl = line[i];
                switch (sl.BasicLineType)
                {
                    case BasicLineType.Basic:
                        BasicLineDrawer.DrawPath(g, path, sl, factor);
                        break;
                    case BasicLineType.Track:
                        // A closed path is drawn as a polygon so the drawer adds the edge from the
                        // last point back to the first; an open path is drawn as a polyline.
                        if (closedPath)
                        {
                            TrackLineDrawer.DrawPolygon(g, sl.Color, ptsPath, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        }
                        else
                        {
                            TrackLineDrawer.DrawLine(g, sl.Color, ptsPath, sl.BasicTrack.Height, sl.Thickness, sl.BasicTrack.Offset, sl.BasicTrack.Spacing, factor);
                        }
                        break;
                    case BasicLineType.Marker:
                        if (closedPath)
                        {
                            MarkerLineDrawer.DrawPolygon(g, ptsPath, factor, sl.Marker);
                        }
                        else
                        {
                            MarkerLineDrawer.DrawLine(g, ptsPath, factor, sl.Marker);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 绘制线条样式样例。
        /// </summary>
        /// <param name="line">拟应用的线条样式。</param>
        /// <param name="g">绘图表面。</param>
        /// <param name="r">绘制区域。</param>
        public static void DrawSampleLineInRect(LineStyle line, Graphics g, Rectangle r)
        {
            // The sample line runs across the full width of r at its vertical middle.
            float y = (float)(r.Top + r.Height / 2.0);
            PointF ptFrom = new PointF(r.Left, y);
            PointF ptTo = new PointF(r.Right, y);
            double thickness = DetermineSampleLineThickness(line);

            DrawLine(g, line, thickness, ptFrom, ptTo);
        }

        /// <summary>
        /// 获取一个值，指示区域 Path 在应用指定边框样式时，
        /// 在进行预处理时是否需要将该 Path 展平。
        /// 这样，特定种类的样式才能得到正确的描边效果。
        /// </summary>
        /// <param name="lineSettings">边线设置。</param>
        public static bool NeedFlattenGraphicsPath(OutlineSettings lineSettings)
        {
            bool ret = false;
            // Only the Line outline type is examined. The result is true as soon as any layer is a
            // track or marker, because DrawPath draws those layers from a flattened point list
            // instead of the path.
            if (lineSettings != null && lineSettings.OutlineType == OutlineType.Line && lineSettings.LineStyle != null)
            {
                foreach (BasicLine l in lineSettings.LineStyle)
                {
                    if (l.BasicLineType == BasicLineType.Track || l.BasicLineType == BasicLineType.Marker)
                    {
                        ret = true;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 获取线条样式中最粗的线条厚度。
        /// </summary>
        /// <param name="data">线条样式。</param>
        public static double GetMaxLineThickness(LineStyle data)
        {
            // A null style has no thickness and returns 0.
            if (data == null)
            {
                return 0;
            }

            double maxThickness = 0;
            foreach (BasicLine l in data)
            {
                double thickness;
                // Each layer type measures its size differently: a track by its Height, a marker
                // by its shape's height, and any other layer by Thickness. An empty style returns
                // 0.
                switch (l.BasicLineType)
                {
                    case BasicLineType.Track:
                        thickness = l.BasicTrack.Height;
                        break;
                    case BasicLineType.Marker:
                        thickness = MarkerDataHelper.GetMarkerHeight(l.Marker);
                        break;
                    default:
                        thickness = l.Thickness;
                        break;
                }

                if (thickness > maxThickness)
                {
                    maxThickness = thickness;
                }
            }

            return maxThickness;
        }

        /// <summary>
        /// Returns the requested thickness divided by the style's widest layer. It returns 0 when
        /// that width is not positive, and every draw method treats 0 as nothing to draw.
        /// </summary>
        private static double CalcThicknessFactor(LineStyle line, double lineThickness)
        {
            double maxThickness = GetMaxLineThickness(line);
            double factor = 0;

            if (maxThickness > 0)
            {
                factor = lineThickness / maxThickness;
            }

            return factor;
        }
    }
}
