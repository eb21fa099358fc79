/*
 * ShapePolygon reuses ShapeLine's point list, mutators and wave and corner handling, but draws the
 * points as a closed, filled shape and builds rounded corners with the closed-path flag. Every
 * drawing path needs at least two view-space points. Content is painted as fill by fill type, then
 * text, then outline. The IShapeBodyDrawer path instead paints the body inside a clip built from
 * the polygon's points, then draws the outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;


using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 多边形。
    /// 注意：该类是多段线的派生类，两个类的图形元素数据，操作方法相同。只是类型不同。决定图形类型CShapeLine的类型数据是在构造函数里对基类CShape里的成员初始化赋值的。
    /// </summary>
    public class ShapePolygon : ShapeLine
    {
        #region 构造函数

        /// <summary>
        /// 运用缺省值初始化 ShapePolygon 类的新实例。
        /// </summary>
        public ShapePolygon()
            : base()
        {
            // Replaces the Line kind set by the ShapeLine constructor.
            _type = ShapeType.Polygon;
        }

        #endregion

        #region IRenderable 接口实现

        /// <summary>
        /// 显示多边形元素。
        /// </summary>
        /// <param name="g">GDI+ 绘图图面。</param>
        override protected void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A null body drawer selects the style-based content drawing below.
            DrawShape(g, imageSpaceConverter, null);
        }

        override protected void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        #endregion

        #region 实现

        /// <summary>
        /// Fewer than two view points draws nothing, not even a shadow.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts == null || pts.Length <= 1) { return; }

            DrawContentShadow(g, imageSpaceConverter, pts);
            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }

        /// <summary>
        /// The same two-point minimum applies, and the points are related to the view-space center
        /// before drawing.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts == null || pts.Length <= 1) { return; }

            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            UtilGraphic.RelateToPoint(pts, ptCenter);

            DrawContentShadow(g, imageSpaceConverter, pts);
            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }


        /// <summary>
        /// 克隆多边形。
        /// </summary>
        /// <returns>克隆得到的新多边形。</returns>
        public override object Clone()
        {
            ShapePolygon polygonClone = new ShapePolygon();

            List<PointF> points = UtilData.ClonePoints(_pts);
            polygonClone.SetData(points);

            polygonClone.CopyCommonDataFrom(this);
            
            // SetData already built the corners, but CopyCommonDataFrom has now replaced the
            // style, so the corners are rebuilt with the copied corner settings.
            polygonClone.UpdateRoundCornerPoints();

            return polygonClone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapePolygon retShape = new ShapePolygon();

            List<PointF> points = UtilData.ClonePoints(_pts);
            // Uses the Points setter, so the cloned list itself becomes the shape's list and no
            // effect resources are refreshed.
            retShape.Points = points;

            retShape.CopyCommonDataWithoutEffectFrom(this);

            return retShape;
        }

        /// <summary>
        /// 将遮罩图形填充到屏幕。
        /// </summary>
        /// <param name="g">GDI+绘图图面。</param>
        /// <param name="imageSpaceConverter">图像空间转换器，可以将图像坐标转换到视图坐标。</param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            // Uses the same two-point minimum as normal drawing, and draws content with the mask
            // style only.
            if (pts == null || pts.Length <= 1) { return; }

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, pts, styleSettings);
        }

        /// <summary>
        /// 计算图形的周长。
        /// </summary>
        /// <returns>图形的周长。</returns>
        public override LengthMeasurement CalcLength()
        {
            // Passes true where ShapeLine passes false; this is the only difference between the
            // two length calculations.
            return LengthMeasurementHelper.CalcLengthForLines(_pts, true, true);
        }

        /// <summary>
        /// 计算图形的面积。
        /// </summary>
        /// <returns>图形的面积。</returns>
        public override double CalcArea()
        {
            return AreaMeasurementHelper.CalcAreaForPolygon(_pts);
        }

        #endregion

        #region 操作

        public override void UpdateRoundCornerPoints()
        {
            // Passes true as the last argument, where the ShapeLine version passes false.
            _roundConersManager.UpdatePoints(_pts, _styleSettings.EffectSettings.RoundCorners, true);
        }

        #endregion

        #region 绘图

        /// <summary>
        /// 内容显示，包括图形背景和线。
        /// 因为内容显示可能被classCShapeLine的派生类机所调用，所以独立列出。。
        /// </summary>
        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            DrawContent(g, imageSpaceConverter, pts, _styleSettings);
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, StyleSettings styleSettings)
        {
            // Also guards callers such as the solid shadow, which pass arrays straight in.
            if (pts == null || pts.Length <= 1) { return; }

            FillType fillType = styleSettings.FillSettings.FillType;

            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    // The brush is sized to the view-space bounds of the points, so a gradient
                    // spans the whole polygon. For example, points (0,0), (10,0) and (0,20) give a
                    // brush box of 10 by 20.
                    RectangleF extentView = UtilGraphic.CalcExtents(pts);
                    using (Brush br = DrawHelper.CreateBrush(styleSettings.FillSettings, extentView))
                    {
                        if (br != null)
                        {
                            g.FillPolygon(br, pts);
                        }
                    }

                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, pts);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
            }
            
            // 显示内容文本
            DrawTextBlock(g, imageSpaceConverter, pts);

            //绘制闭合框
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }
        
        /// <summary>
        /// The body is clipped to the polygon path. The outline, drawn with the drawer's own line
        /// settings, is drawn outside that clip.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, IShapeBodyDrawer bodyDrawer)
        {
            using (new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(pts)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            ShapeHelper.DrawPolygon(g, imageSpaceConverter, bodyDrawer.LineSettings, pts);
        }

        /// <summary>
        /// Uses a blur shadow or the solid polygon shadow below; nothing is drawn when no shadow is
        /// needed.
        /// </summary>
        protected override void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (!IsNecessaryToDrawShadow()) { return; }

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, pts);
            }
        }

        /// <summary>
        /// Offsets a cloned array, then runs the full content drawing with the shadow style. Fill,
        /// text and outline are all shifted by the shadow offset, and the caller's array is
        /// unchanged.
        /// </summary>
        protected override void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (pts == null) { return; }

            double xOffset = 0, yOffset = 0;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);

            //建立图形以外的副本
            PointF[] pts2 = (PointF[])pts.Clone();
            UtilGraphic.TranslatePoints(pts2, (float)xOffset, (float)yOffset);

            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, pts2, shadowStyleSettings);
        }

        #endregion
    }
}
