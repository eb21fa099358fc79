/*
 * Oval callout whose pointer is a single line from the ellipse border to the tip point, with no
 * filled tip shape. UpdateTipTriangle is empty, and the Tip and BodyBox setters only store their
 * values. Drawing goes through DrawContent overloads: each paints the ellipse body (fill, clipped
 * text, outline) and then a line to the tip from a base point on the ellipse computed by
 * CalcBasePointPosition. Mask and solid-shadow drawing reuse the same path with derived style
 * settings. They first convert or offset the rectangle and the tip together, so the line stays
 * attached to the oval.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    public class ShapeCalloutBoxOvalLine : ShapeCalloutBoxOval
    {
        #region class init
        public ShapeCalloutBoxOvalLine()
        {
            _type = ShapeType.CalloutOvalBoxLine;
        }
        #endregion

        #region ISuena
        public override object Clone()
        {
            // Box and tip are set before CopyCommonDataFrom copies the shared settings from this
            // shape.
            ShapeCalloutBoxOvalLine shape = new ShapeCalloutBoxOvalLine();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.CopyCommonDataFrom(this);
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxOvalLine shape = new ShapeCalloutBoxOvalLine();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }


        /// <summary>
        /// 动态移动形状
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // The rectangle and the tip move by the same delta, so the pointer line keeps its
            // shape. No outline or effect resource is rebuilt.
            _rect.X = _rect.X + xDelta;
            _rect.Y = _rect.Y + yDelta;
            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);
        }

        /// <summary>
        /// 绘制形状蒙板
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            /// 将形状转换到视图坐标系统
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            // The rectangle and the tip are converted as copies, so the stored values stay in
            // image coordinates.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            PointF tip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref tip);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, r, tip, styleSettings);
        }
        #endregion

        #region ShapeCalloutBoxOval
        public override PointF Tip
        {
            // Only stores the point; this line variant has no tip geometry to rebuild.
            set
            {
                _ptTip = value;
            }
        }

        public override RectangleF BodyBox
        {
            // Stores the box without refreshing effect resources.
            set
            {
                _rect = value;
            }
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// Left empty because this variant draws its pointer as a line on each draw rather than as
        /// a triangle.
        /// </summary>
        protected override void UpdateTipTriangle()
        {
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip)
        {
            // _styleSettings is a StyleSettings, so this call resolves to the private overload
            // below, which fills, writes text and outlines with those settings.
            DrawContent(g, imageSpaceConverter, r, ptTip, _styleSettings);
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, IShapeBodyDrawer bodyDrawer)
        {
            /// 在裁剪区域内绘制形状内容
            using (new AutoClipRegionSetter(g, DrawHelper.CreateEllipsePath(r)))
            {
                // AutoClipRegionSetter holds the ellipse clip only for this using block. The
                // drawer's body is clipped, but the outline and line that follow are not.
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            /// 绘制外边框
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, r);

            // 绘制从椭圆到引出线尖端的线条
            PointF ptBase = CalcBasePointPosition(r, ptTip);
            // The line uses the four-argument DrawLine, so it takes its style from _styleSettings
            // rather than from bodyDrawer.LineSettings.
            DrawLine(g, imageSpaceConverter, ptTip, ptBase);
        }

        protected override void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip)
        {
            // 计算查看坐标系统中的阴影偏移量
            double xOffset;
            double yOffset;
            // The rectangle and the tip get the same shadow offset, so (3,3) moves both by 3 view
            // units each way. They are then drawn with solid-shadow style settings, so the shadow
            // copies the ellipse and the line together.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);

            r.Offset((float)xOffset, (float)yOffset);
            UtilGraphic.TranslatePoint(ref ptTip, (float)xOffset, (float)yOffset);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, r, ptTip, styleSettings);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, StyleSettings styleSettings)
        {
            // The body is drawn before the line, so the line is painted over the oval's edge.
            DrawBody(g, imageSpaceConverter, r, styleSettings);

            // 绘制从椭圆到引出线尖端的线条
            PointF ptBase = CalcBasePointPosition(r, ptTip);
            DrawLine(g, imageSpaceConverter, ptTip, ptBase, styleSettings.LineSettings);
        }

        // 绘制形状内容
        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBody(g, imageSpaceConverter, r, _styleSettings);
        }

        // 绘制形状内容
        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // 绘制填充色
            switch (styleSettings.FillSettings.FillType)
            {
                // Colour and gradient fills use a brush built for r, and a null brush fills
                // nothing. Fill types not listed in this switch leave the ellipse unfilled.
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        if (brush != null)
                        {
                            g.FillEllipse(brush, r);
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, r, null);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, null, r);
                    break;
            }

            // Text is laid out against the ellipse path, which is disposed after the text is
            // drawn.
            using (GraphicsPath path = DrawHelper.CreateEllipsePath(r))
            {
                /// 绘制文本
                DrawTextBlock(g, imageSpaceConverter, r, path);
            }

            // The outline is drawn last so it lies over the fill and the text.
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        // 绘制从椭圆的边缘到引出线尖端的线条
        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptTip, PointF ptBase)
        {
            DrawLine(g, imageSpaceConverter, ptTip, ptBase, _styleSettings.LineSettings);
        }

        // 绘制从椭圆的边缘到引出线尖端的线条
        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptTip, PointF ptBase, OutlineSettings lineSettings)
        {
            PointF[] points = new PointF[2];
            // Drawn as a two-point line from the base point to the tip, with the given line style.
            points[0] = ptBase;
            points[1] = ptTip;
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, points, lineSettings);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip);
            }
        }

        // 计算椭圆的边框上一点，该点与引出线尖端连成线时正好与椭圆相切
        private PointF CalcBasePointPosition(RectangleF r, PointF ptTip)
        {
            // The base point starts at the tip and is set by UtilGraphic.IntersectEllipseLine from
            // r and the tip, both in the caller's view coordinates.
            PointF basePoint = ptTip;
            UtilGraphic.IntersectEllipseLine(r, ptTip, out basePoint);
            return basePoint;
        }
        #endregion
    }
}
