/*
 * ShapeOval draws an ellipse inscribed in the rectangle _rect that it inherits from
 * ShapeRectangle. Each draw copies _rect and converts it to view coordinates, then paints shadow,
 * glow and content in that order. Content is either a fill chosen by fill type, followed by text
 * clipped to the ellipse and the outline, or a body painted by an IShapeBodyDrawer inside an
 * ellipse clip, followed by the outline. Masks, clones, perimeter and area all use the same _rect.
 */
using System.Drawing;
using System.Drawing.Drawing2D;


using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 椭圆。
    /// </summary>
    public class ShapeOval : ShapeRectangle
    {
        #region 构造函数

        /// <summary>
        /// 运用缺省值初始化 ShapeOval 类的新实例。
        /// </summary>
        public ShapeOval()
            : base()
        {
            // Overwrites the kind that the ShapeRectangle constructor set.
            _type = ShapeType.Oval;
        }

        #endregion

        #region IRenderable 接口实现

        /// <summary>
        /// 显示椭圆元素。
        /// </summary>
        /// <param name="g">GDI+ 绘图图面。</param>
        override protected void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A null body drawer makes content drawing use the shape's own fill, text and outline.
            DrawShape(g, imageSpaceConverter, null);
        }

        override protected void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Same as DrawShape, but the rectangle is related to the shape center.
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        #endregion

        #region 实现


        /// <summary>
        /// 显示椭圆元素。
        /// </summary>
        /// <param name="g">GDI+ 绘图图面。</param>
        /// <param name="imageSpaceConverter">图像空间转换器，可以将图像坐标转换到视图坐标。</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null) { return; }

            // Works on a copy, so the in-place conversion to view coordinates leaves the stored
            // _rect unchanged.
            RectangleF rBox = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);

            DrawContentShadow(g, imageSpaceConverter, rBox);
            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, rBox);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rBox, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null) { return; }

            // Only this transformed path skips a zero-width or zero-height ellipse; DrawShape does
            // not check for it.
            if (_rect.Width == 0 || _rect.Height == 0) { return; }

            RectangleF rBox = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);

            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            // The center is converted with the same converter, so the box and the center are both
            // in view coordinates before they are related.
            UtilGraphic.RelateToPoint(ref rBox, ptCenter);

            DrawContentShadow(g, imageSpaceConverter, rBox);
            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, rBox);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rBox, bodyDrawer);
            }
        }

        /// <summary>
        /// 克隆椭圆。
        /// </summary>
        public override object Clone()
        {
            ShapeOval newShapeOval = new ShapeOval();

            // _rect is a struct, so the clone gets its own rectangle.
            newShapeOval.SetData(_rect);

            newShapeOval.CopyCommonDataFrom(this);

            return newShapeOval;
        }
        /// <summary>
        /// Copies the rectangle but takes common data without the effect resources.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeOval retShape = new ShapeOval();

            retShape.SetData(_rect);

            retShape.CopyCommonDataWithoutEffectFrom(this);

            return retShape;
        }

        public override RectangleF Extent
        {
            get
            {
                // The ellipse's bounds are its rectangle itself. Setting them assigns _rect with
                // no other update.
                return _rect;
            }
            set
            {
                _rect = value;
            }
        }

        /// <summary>
        /// Text is clipped to the ellipse intersected with the margin-shrunk rectangle. For
        /// example, text near a corner of the box is cut off where it leaves the curve.
        /// </summary>
        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            if (!IsNecessaryToDrawBlockText()) { return; }

            using (GraphicsPath path = CreateGraphicsPathForContent(r))
            {
                // The previous clip is kept so it can be restored in finally, even if drawing the
                // text throws.
                Region oldClip = g.Clip;

                try
                {
                    g.SetClip(path);

                    RectangleF textRect = r;
                    UpdateRectangleWithMargin(ref textRect, imageSpaceConverter);

                    g.SetClip(textRect, CombineMode.Intersect);

                    DrawBlockText(g, imageSpaceConverter, textRect);
                }
                finally
                {
                    g.Clip = oldClip;
                }
            }
        }

        protected override void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            //-商用对象：用遮罩图像填充
            ShapeRenderHelper.FillOvalWithImageContent(g, imageSpaceConverter, r, _resManager, _styleSettings.FillSettings);
        }

        protected override void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rView)
        {
            ShapeRenderHelper.FillOvalWithCurrentImageContent(g, imageSpaceConverter, rView, _picBox, _styleSettings.FillSettings.FillWithCurrentImageSettings);
        }

        /// <summary>
        /// Returns a new path, and the caller must dispose of it; DrawTextBlock does this with
        /// using.
        /// </summary>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            GraphicsPath path = new GraphicsPath();

            path.AddEllipse(r);

            return path;
        }

        /// <summary>
        /// Builds the mask style from the current style and draws content only, with no shadow or
        /// glow.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            DrawContent(g, imageSpaceConverter, r, styleSettings);
        }

        /// <summary>
        /// 计算图形的周长。
        /// </summary>
        /// <returns>图形的周长。</returns>
        public override LengthMeasurement CalcLength()
        {
            return LengthMeasurementHelper.CalcPerimeterForEllipse(_rect);
        }

        /// <summary>
        /// 计算图形的面积。
        /// </summary>
        /// <returns>图形的面积。</returns>
        public override double CalcArea()
        {
            return AreaMeasurementHelper.CalcAreaForOval(_rect);
        }

        #endregion

        #region 内容显示

        /// <summary>
        /// 图形内容显示(背景和边框)，不包括文本。
        /// 因为内容显示可能被classCShapeOval的派生类所调用，所以独立列出。
        /// </summary>
        /// <param name="g">GDI+绘图图面。</param>
        /// <param name="imageSpaceConverter">图像空间转换器，可以将图像坐标转换到视图坐标。</param>
        /// <param name="r">指定椭圆的外接矩形。</param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // Paint order is fill, then text, then outline, so the outline sits over both. Color
            // and Gradient share one brush path. A fill type not listed here skips the fill but
            // still draws the text and the outline.
            FillType fillType = _styleSettings.FillSettings.FillType;

            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush br = DrawHelper.CreateBrush(_styleSettings.FillSettings, r))
                    {
                        // A null brush skips the fill but still draws the text and the outline.
                        if (br != null)
                        {
                            g.FillEllipse(br, r);
                        }
                    }

                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, r);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, r);
                    break;
            }

            // 显示内容文本
            DrawTextBlock(g, imageSpaceConverter, r);

            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
        }

        /// <summary>
        /// Same steps as the overload above, but the fill type, brush and outline are read from the
        /// given styleSettings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            FillType fillType = styleSettings.FillSettings.FillType;

            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush br = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        if (br != null)
                        {
                            g.FillEllipse(br, r);
                        }
                    }

                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, r);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, r);
                    break;
            }

            // 显示内容文本
            DrawTextBlock(g, imageSpaceConverter, r);

            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        /// <summary>
        /// 显示内容。
        /// </summary>
        /// <param name="g">GDI+绘图图面。</param>
        /// <param name="imageSpaceConverter">图像空间转换器，可以将图像坐标转换到视图坐标。</param>
        /// <param name="rBox">外接矩形。</param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, IShapeBodyDrawer bodyDrawer)
        {
            // Only the body is clipped to the ellipse. The outline is drawn after the clip scope
            // ends, using the drawer's line settings.
            using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(rBox)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, rBox);
        }

        /// <summary>
        /// Uses a blur shadow or a solid shadow, and skips both when no shadow is needed.
        /// </summary>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            if (!IsNecessaryToDrawShadow()) { return; }

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r);
            }
        }

        /// <summary>
        /// r is passed by value, so Offset moves only this local copy. The solid shadow fills and
        /// outlines the ellipse but draws no text.
        /// </summary>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            double xOffset, yOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);

            r.Offset((float)xOffset, (float)yOffset);

            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            using (Brush br = DrawHelper.CreateBrush(shadowStyleSettings.FillSettings, r))
            {
                if (br != null)
                {
                    g.FillEllipse(br, r);
                }
            }

            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, shadowStyleSettings.LineSettings, r);
        }

        #endregion
    }
}
