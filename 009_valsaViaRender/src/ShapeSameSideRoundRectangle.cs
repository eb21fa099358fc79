/*
 * Represents a rectangle whose two top corners share one rounding radius and whose two bottom
 * corners share another. It draws the shape, and it gives the geometry needed for clipping, masks,
 * flattened outlines, perimeter and area. The two radii are stored unscaled in _cornerRadius and
 * _cornerRadius2, and each use converts them against the current rectangle or view. Drawing always
 * paints the shadow first, then the glow, then the body and outline, so the body ends up on top. A
 * vertical flip swaps the two radii, and the same rounded outline is built either as a
 * GraphicsPath or as a polyline of points.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using valsaVia.Utility;
using valsaVia.Curve;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 同侧两角半径相同的圆角矩形（上方两角为角1，下方两角为角2）。
    /// </summary>
    public class ShapeSameSideRoundRectangle : ShapeRectangle
    {
        #region 常量

        /// <summary>
        /// 默认的角1半径。
        /// </summary>
        public const double DefaultCornerRadius = 0.3;

        /// <summary>
        /// 默认的角2半径。
        /// </summary>
        public const double DefaultCornerRadius2 = 0;

        #endregion

        #region 成员

        /// <summary>
        /// Unscaled radius of the two bottom corners; the inherited _cornerRadius holds the radius
        /// of the two top corners, so swapping the two fields turns the rounding upside down.
        /// </summary>
        private double _cornerRadius2;

        #endregion

        /// <summary>
        /// Starts with top corners at DefaultCornerRadius and square bottom corners, because
        /// DefaultCornerRadius2 is 0 and every geometry builder treats a radius of zero or less as
        /// a sharp corner.
        /// </summary>
        public ShapeSameSideRoundRectangle()
            : base()
        {
            _type = ShapeType.SameSideRoundRectangle;

            _isRounded = true;
            _cornerRadius = DefaultCornerRadius;
            _cornerRadius2 = DefaultCornerRadius2;
        }

        /// <summary>
        /// 设置圆角半径。
        /// </summary>
        /// <param name="cornerRadius">角1半径。</param>
        /// <param name="cornerRadius2">角2半径。</param>
        public void SetCornerRadius(double cornerRadius, double cornerRadius2)
        {
            // Each radius is validated in place right after assignment, so only validated values
            // reach UpdateShapeEffectResource, which then rebuilds the effect resources for the
            // new outline.
            _cornerRadius = cornerRadius;
            ValidateRoundCornerRadius(ref _cornerRadius);
            _cornerRadius2 = cornerRadius2;
            ValidateRoundCornerRadius(ref _cornerRadius2);
            UpdateShapeEffectResource();
        }

        /// <summary>
        /// Only the flips that turn the shape upside down (vertical, or both) change the geometry
        /// here; a horizontal flip keeps the top corners on top, so it and any other flip value
        /// leave the radii as they are.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            switch (flip)
            {
                case FlipResult.FlipY:
                case FlipResult.FlipXY:
                    // 交换角1半径和角2半径。
                    UtilValue.SwapValue(ref _cornerRadius, ref _cornerRadius2);
                    // The swap changes the outline, so the effect resources are rebuilt to match
                    // the new corner placement.
                    UpdateShapeEffectResource();
                    break;
            }
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A null body drawer selects the DrawContent overload that fills and strokes with the
            // shape's own style settings.
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Same delegation as DrawShape, but through the path that first adjusts the rectangle
            // against the shape's center.
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // With no Graphics or no rectangle there is nothing to draw, so shadow, glow and body
            // are all skipped.
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            // Radii are converted with the same converter as the rectangle, so the corners scale
            // with the zoom level of the view.
            float cornerRadius1 = this.CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = this.CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            // The shadow and the body both use the same converted rectangle and radii, so the
            // shadow is an offset copy of the exact outline drawn afterwards.
            this.DrawContentShadow(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);

            this.DrawContentGlow(g, imageSpaceConverter);

            // 绘制正常内容。
            if (bodyDrawer == null)
            {
                this.DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            }
            else
            {
                // A supplied body drawer paints the interior itself; this overload only clips to
                // the rounded outline and strokes it with the drawer's line settings.
                this.DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            // A fresh copy is converted so _rect stays in its stored coordinates.
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius1 = this.CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = this.CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);
            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            // The view-space rectangle is passed together with the view-space Center and adjusted
            // in place; the shadow and the content are both built from this adjusted rectangle.
            UtilGraphic.RelateToPoint(ref r, center);

            this.DrawContentShadow(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);

            this.DrawContentGlow(g, imageSpaceConverter);

            // 绘制正常内容。
            if (bodyDrawer == null)
            {
                this.DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            }
            else
            {
                this.DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2, bodyDrawer);
            }
        }

        
        /// <summary>
        /// 创建一个用于绘制形状内容的图形路径，通常用于裁剪，不考虑外边线的宽度。
        /// </summary>
        /// <returns>创建的图形路径。</returns>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // The radii are resolved against the rectangle passed in, not against _rect, so the
            // same method serves any box, such as the view-space box in DrawShapeMask or the text
            // box in DrawTextBlock.
            float cornerRadius = ((float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius));
            float cornerRadius2 = ((float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2));

            return CreateSameSideRoundRectanglePath(r, cornerRadius, cornerRadius2);
        }

        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            float cornerRadius = ((float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius));
            float cornerRadius2 = ((float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2));

            // Null signals that the outline style needs no flattened points; the radii above are
            // computed first but only used when points are required.
            if (!LineStyleHelper.NeedFlattenGraphicsPath(settings))
            {
                return null;
            }
            return CreateSameSideRoundRectanglePathPoints(r, cornerRadius, cornerRadius2);
        }

        public override object Clone()
        {
            // A default shape is created first, so the type and rounded flag from the constructor
            // apply before the rectangle and radii are copied over.
            ShapeSameSideRoundRectangle shape = new ShapeSameSideRoundRectangle();
            shape.SetData(_rect);

            shape.IsRounded = this._isRounded;
            // Both radii go through their property setters, so each copied value is validated
            // again on the new shape.
            shape.RoundCornerRadius = this._cornerRadius;
            shape.RoundCornerRadius2 = this._cornerRadius2;

            // Common data, effect resources included, are copied last; CloneWithoutEffectResources
            // differs only in using the copy that leaves effect resources out.
            shape.CopyCommonDataFrom(this);
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeSameSideRoundRectangle shape = new ShapeSameSideRoundRectangle();
            shape.SetData(_rect);

            shape.IsRounded = this._isRounded;
            shape.RoundCornerRadius = this._cornerRadius;
            shape.RoundCornerRadius2 = this._cornerRadius2;

            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }

        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            if (!this.IsNecessaryToDrawBlockText())
            {
                return;
            }

            // The text is clipped to the rounded outline, so text in a corner cannot spill past
            // the arcs.
            using (GraphicsPath path = this.CreateGraphicsPathForContent(r))
            {
                // The current clip is saved so that the finally block can restore it, even if text
                // drawing throws.
                Region originRegion = g.Clip;
                try
                {
                    // 先转换到实际形状的区域
                    g.SetClip(path);

                    RectangleF rInner = r;
                    this.UpdateRectangleWithMargin(ref rInner, imageSpaceConverter);

                    // Intersecting with the margin-reduced box keeps the text inside both the
                    // rounded outline and the text margins.
                    g.SetClip(rInner, CombineMode.Intersect);

                    this.DrawBlockText(g, imageSpaceConverter, rInner);
                }
                finally
                {
                    g.Clip = originRegion;
                }
            }
        }

        protected override void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The clip uses the same rounded outline as the content path, so both stretched and
            // tiled images are trimmed at the corners.
            GraphicsPath path = CreateGraphicsPathForContent(r);

            using (new AutoClipRegionSetter(g, path))
            {
                // 绘制内容
                ImageFillType imageFillType = _styleSettings.FillSettings.EmbeddedImage.ImageFillType;
                switch (imageFillType)
                {
                    case ImageFillType.Stretch:
                        {
                            ImageDrawer imageDrawer = null;
                            // Without an image drawer the method returns early, and leaving the
                            // using block still restores the clip.
                            if ((imageDrawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill)) == null)
                            {
                                return;
                            }
                            imageDrawer.Draw(g,
                                             r,
                                             _styleSettings.FillSettings.EmbeddedImage.Alpha,
                                             _styleSettings.FillSettings.EmbeddedImage.StretchSettings,
                                             imageSpaceConverter.ZoomFactor);
                            break;
                        }
                    case ImageFillType.Tile:
                        // The texture brush fills the whole bounding box, and the active clip
                        // removes the parts outside the rounded corners. No fill is made when the
                        // brush cannot be created.
                        using (Brush br = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill), _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                        {
                            if (br != null)
                            {
                                g.FillRectangle(br, r);
                            }
                            break;
                        }
                    // Fill types other than Stretch and Tile paint nothing here.
                    default:
                        break;
                }
            }
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // The mask is drawn with style settings derived for the mask type rather than the
            // shape's own, and with no shadow or glow.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            using (var path = this.CreateGraphicsPathForContent(r))
            {
                this.DrawGraphicsPathContent(g, imageSpaceConverter, path, r, styleSettings);
            }
        }

        public override LengthMeasurement CalcLength()
        {
            double cornerRadius = this.CalculatePhysicalCornerRadius(_cornerRadius);
            double cornerRadius2 = this.CalculatePhysicalCornerRadius(_cornerRadius2);

            double w = _rect.Width;
            double h = _rect.Height;

            // A quarter circle of radius r has arc length πr/2; for example r = 10 gives 15.708.
            var arc = Math.PI * cornerRadius / 2;
            var arc1 = Math.PI * cornerRadius2 / 2;

            LengthMeasurement lm;

            // Radii of zero or less count as square corners, so the four cases mirror the branches
            // of CreateSameSideRoundRectanglePath.
            if (cornerRadius <= 0 && cornerRadius2 <= 0)
            {
                lm = LengthMeasurementHelper.CalcPerimeterForRectangle(_rect);
            }
            else if (cornerRadius <= 0)
            {
                // The top edge is the full width, and the two sides and the bottom edge are each
                // shortened by the bottom radius.
                lm = new LengthMeasurement();
                lm.AddSegment(w);
                lm.AddSegment(h - cornerRadius2);
                lm.AddSegment(arc1);
                lm.AddSegment(w - cornerRadius2 * 2);
                lm.AddSegment(arc1);
                lm.AddSegment(h - cornerRadius2);
            }
            else if (cornerRadius2 <= 0)
            {
                // Example with w = 100, h = 40, top radius 10: the segments are 80, 15.708, 30,
                // 100, 30 and 15.708, for a total of about 271.42.
                lm = new LengthMeasurement();
                lm.AddSegment(w - cornerRadius * 2);
                lm.AddSegment(arc);
                lm.AddSegment(h - cornerRadius);
                lm.AddSegment(w);
                lm.AddSegment(h - cornerRadius);
                lm.AddSegment(arc);
            }
            else
            {
                // The segments run clockwise from the top edge, matching the order in which the
                // outline path is built.
                lm = new LengthMeasurement();
                lm.AddSegment(w - cornerRadius * 2);
                lm.AddSegment(arc);
                lm.AddSegment(h - cornerRadius - cornerRadius2);
                lm.AddSegment(arc1);
                lm.AddSegment(w - cornerRadius2 * 2);
                lm.AddSegment(arc1);
                lm.AddSegment(h - cornerRadius - cornerRadius2);
                lm.AddSegment(arc);
            }

            return lm;
        }

        public override double CalcArea()
        {
            double cornerRadius = this.CalculatePhysicalCornerRadius(_cornerRadius);
            double cornerRadius2 = this.CalculatePhysicalCornerRadius(_cornerRadius2);

            double area = _rect.Width * _rect.Height;
            double radius = cornerRadius;
            // Each rounded corner removes its square r² minus the quarter disk πr²/4; for r = 10
            // that is 100 − 78.54 = 21.46.
            double sector = radius * radius - Math.PI * radius * radius / 4;
            radius = cornerRadius2;
            double sector1 = radius*radius - Math.PI*radius*radius/4.0;
            // Two top corners and two bottom corners are removed; for example 100 × 40 with top
            // radius 10 and bottom radius 0 gives 4000 − 42.92 = 3957.08.
            var areaWithoutCorners = area - sector*2.0 - sector1*2;
            return areaWithoutCorners;
        }

        #region 图形绘制

        /// <summary>
        /// 绘制形状。
        /// </summary>
        /// <param name="g">绘图图面。</param>
        /// <param name="imageSpaceConverter">图面空间坐标转换器。</param>
        /// <param name="r">矩形。</param>
        /// <param name="cornerRadius1">角1半径。</param>
        /// <param name="cornerRadius2">角2半径。</param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            // The path is disposed after drawing; DrawGraphicsPathContent gets both the path and
            // the bounding box, so fills can be laid out on the box and clipped to the outline.
            using (GraphicsPath path = CreateSameSideRoundRectanglePath(r, cornerRadius1, cornerRadius2))
            {
                this.DrawGraphicsPathContent(g, imageSpaceConverter, path, r, _styleSettings);
            }
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, float cornerRadius1, float cornerRadius2, IShapeBodyDrawer bodyDrawer)
        {
            // The body is drawn while the clip is set to the rounded outline, so the drawer can
            // paint a plain rectangle and still get rounded corners.
            using (new AutoClipRegionSetter(g, CreateSameSideRoundRectanglePath(rBox, cornerRadius1, cornerRadius2)))
            {
                // 绘制内部。
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            // 绘制外边线。
            using (GraphicsPath path = ShapeSameSideRoundRectangle.CreateSameSideRoundRectanglePath(rBox, cornerRadius1, cornerRadius2))
            {
                // The outline is drawn after the clip is gone, using a second path built from the
                // same box and radii, so the stroke lies over the clipped body.
                List<PointF> points = ConstructOutlinePathPoints(rBox, bodyDrawer.LineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, path, points, true);
            }
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            // The blur shadow takes no rectangle or radii, while the solid shadow rebuilds the
            // outline at an offset.
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (this.IsBlurShadow)
            {
                this.DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            }
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            double offsetX;
            double offsetY;
            this.CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);
            // r is a copy held by this method, so shifting it moves only the shadow; the caller's
            // rectangle stays put for the content drawn afterwards.
            r.Offset(((float)offsetX), ((float)offsetY));

            Color color = SimpleColor.ToDotNetColor(_styleSettings.EffectSettings.ShadowSettings.Color);

            using (GraphicsPath shadowPath = CreateSameSideRoundRectanglePath(r, cornerRadius1, cornerRadius2))
            {
                // 填充阴影内部。
                using (Brush shadowBrush = new SolidBrush(color))
                {
                    g.FillPath(shadowBrush, shadowPath);
                }

                // 绘制阴影外边线。
                OutlineSettings outlineSettings = UtilStyleSettings.ConstructOutlineSettingsForShadow(_styleSettings);
                // The shadow outline uses the same flattening rule as the shape outline, resolved
                // from the shadow's own outline settings.
                List<PointF> shadowPoints = ConstructOutlinePathPoints(r, outlineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, outlineSettings, shadowPath, shadowPoints, true);
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 圆角半径。
        /// </summary>
        public virtual double RoundCornerRadius2
        {
            get { return _cornerRadius2; }
            // The assigned value is validated in place, so reading it back may give the adjusted
            // value rather than the one assigned.
            set
            {
                _cornerRadius2 = value;
                this.ValidateRoundCornerRadius(ref _cornerRadius2);
            }
        }

        #endregion

        #region 圆角矩形线构造

        /// <summary>
        /// 创建圆角矩形路径。
        /// 如果input参数radius的数值很大，则该函数会调整该参数到合适的值，不会得到参数radius的数值。
        /// </summary>
        /// <param name="r">矩形范围。</param>
        /// <param name="radius1">矩形的角1半径。</param>
        /// <param name="radius2">矩形的角2半径。</param>
        /// <returns></returns>
        public static GraphicsPath CreateSameSideRoundRectanglePath(RectangleF r, float radius1, float radius2)
        {
            // Example r = (0, 0, 100, 40), radius1 = 30, radius2 = 0: the smaller side is 40, so
            // radius1 is cut to 20; the top edge runs from x = 20 to x = 80, and an arc in the box
            // (60, 0, 40, 40) leads to (100, 20).
            GraphicsPath path = new GraphicsPath();

            float left = r.Left;
            float top = r.Top;
            float right = r.Right;
            float bottom = r.Bottom;
            float cornerWidth1  = radius1 * 2.0f;
            float cornerWidth2 = radius2 * 2.0f;

            //minium dimension to choose for the operations
            float width = (r.Width > r.Height) ? r.Height : r.Width;

            //check if the radiu too large and truncate is
            if (cornerWidth1 > width)
            {
                // Each radius is limited to half the smaller side, so the top and bottom radii
                // together never exceed the height, and a side line can shrink to zero length but
                // never reverse.
                radius1 = width / 2.0f;
                cornerWidth1 = width;
            }

            if (cornerWidth2 > width)
            {
                radius2 = width / 2.0f;
                cornerWidth2 = width;
            }

            // With both corners square, a plain rectangle is returned early, without calling
            // CloseFigure.
            if (radius1 <= 0 && radius2 <= 0)
            {
                path.AddRectangle(r);
                return path;
            }

            // Square top and rounded bottom: the path runs along the top edge, down the right
            // side, around the bottom-right arc (0° to 90°), along the bottom, around the
            // bottom-left arc (90° to 180°) and back up.
            if (radius1 <= 0)
            {
                path.AddLine(left, top, right, top);
                path.AddLine(right, top, right, bottom - radius2);
                path.AddArc(right - cornerWidth2, bottom - cornerWidth2, cornerWidth2, cornerWidth2, 0, 90);
                path.AddLine(right - radius2, bottom, left + radius2, bottom);
                path.AddArc(left, bottom - cornerWidth2, cornerWidth2, cornerWidth2, 90, 90);
                path.AddLine(left, bottom - radius2, left, top);
            }
            else if (radius2 <= 0)
            {
                // The bottom is square, so only the top-right arc (270° to 360°) and the top-left
                // arc (180° to 270°) are added, and the bottom corners are plain line joins.
                path.AddLine(left + radius1, top, right - radius1, top);
                path.AddArc(right - cornerWidth1, top, cornerWidth1, cornerWidth1, 270, 90);
                path.AddLine(right, top + radius1, right, bottom);
                path.AddLine(right, bottom, left, bottom);
                path.AddLine(left, bottom, left, top + radius1);
                path.AddArc(left, top, cornerWidth1, cornerWidth1, 180, 90);
            }
            else
            {
                // Clockwise on screen, where the y axis points down: top edge, top-right arc,
                // right side, bottom-right arc, bottom edge, bottom-left arc, left side, and
                // top-left arc, whose end meets the start of the top edge.
                path.AddLine(left + radius1, top, right - radius1, top);
                path.AddArc(right - cornerWidth1, top, cornerWidth1, cornerWidth1, 270, 90);
                path.AddLine(right, top + radius1, right, bottom - radius2);
                path.AddArc(right - cornerWidth2, bottom - cornerWidth2, cornerWidth2, cornerWidth2, 0, 90);
                path.AddLine(right - radius2, bottom, left + radius2, bottom);
                path.AddArc(left, bottom - cornerWidth2, cornerWidth2, cornerWidth2, 90, 90);
                path.AddLine(left, bottom - radius2, left, top + radius1);
                path.AddArc(left, top, cornerWidth1, cornerWidth1, 180, 90);
            }

            // Closing the figure joins the last point to the first, so fills and strokes treat the
            // outline as one closed shape.
            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// 创建圆角矩形路径。
        /// 如果input参数radius的数值很大，则该函数会调整该参数到合适的值，不会得到参数radius的数值。
        /// </summary>
        /// <param name="r">矩形范围。</param>
        /// <param name="radius1">矩形的角1半径。</param>
        /// <param name="radius2">矩形的角2半径。</param>
        /// <returns></returns>
        public static List<PointF> CreateSameSideRoundRectanglePathPoints(RectangleF r, float radius1, float radius2)
        {
            // Returns the same outline as CreateSameSideRoundRectanglePath, but as a list of
            // polyline vertices, with straight edges implied between consecutive points instead of
            // line segments.
            List<PointF> points = new List<PointF>();

            float left = r.Left;
            float top = r.Top;
            float right = r.Right;
            float bottom = r.Bottom;
            float cornerWidth1 = radius1 * 2.0f;
            float cornerWidth2 = radius2 * 2.0f;

            //minium dimension to choose for the operations
            float width = (r.Width > r.Height) ? r.Height : r.Width;

            //check if the radiu too large and truncate is
            if (cornerWidth1 > width)
            {
                // The radii are clamped exactly as in the path builder, so the points follow the
                // same corners as the GraphicsPath drawn with them.
                radius1 = width / 2.0f;
            }

            if (cornerWidth2 > width)
            {
                radius2 = width / 2.0f;
                cornerWidth2 = width;
            }

            // With both radii zero or less, the outline is just the four corners from
            // UtilGraphic.GetCorners.
            if (radius1 <= 0 && radius2 <= 0)
            {
                List<PointF> corners = UtilGraphic.GetCorners(r);
                points.AddRange(corners);
            }
            else if (radius1 <= 0)
            {
                // The two square top corners are explicit points; the right side, the bottom and
                // the left side are implied by the jumps between these points and the bottom arc
                // points that follow.
                points.Add(new PointF(left, top));
                points.Add(new PointF(right, top));

                List<PointF> arcPoints;
                arcPoints = InterpolationCircle.GetQuarter(right - radius2,
                    bottom - radius2,
                    radius2,
                    EightWayDirection.RightBottom,
                    true);
                points.AddRange(arcPoints);

                arcPoints = InterpolationCircle.GetQuarter(left + radius2,
                    bottom - radius2,
                    radius2,
                    EightWayDirection.LeftBottom,
                    true);
                points.AddRange(arcPoints);
            }
            else if (radius2 <= 0)
            {
                // The top edge starts where the top-right arc begins, and the two explicit bottom
                // points supply the square bottom corners between the arcs.
                points.Add(new PointF(left + radius1, top));

                List<PointF> arcPoints;
                arcPoints = InterpolationCircle.GetQuarter(right - radius1,
                    top + radius1,
                    radius1,
                    EightWayDirection.RightTop,
                    true);
                points.AddRange(arcPoints);

                points.Add(new PointF(right, bottom));
                points.Add(new PointF(left, bottom));

                arcPoints = InterpolationCircle.GetQuarter(left + radius1,
                    top + radius1,
                    radius1,
                    EightWayDirection.LeftTop,
                    true);
                points.AddRange(arcPoints);
            }
            else
            {
                // Four quarter circles are added in turn, top-right, bottom-right, bottom-left and
                // top-left, each centred one radius in from its corner, so the straight edges lie
                // between the end of one arc and the start of the next.
                points.Add(new PointF(left + radius1, top));

                List<PointF> arcPoints;
                arcPoints = InterpolationCircle.GetQuarter(right - radius1,
                    top + radius1,
                    radius1,
                    EightWayDirection.RightTop,
                    true);
                points.AddRange(arcPoints);

                arcPoints = InterpolationCircle.GetQuarter(right - radius2,
                    bottom - radius2,
                    radius2,
                    EightWayDirection.RightBottom,
                    true);
                points.AddRange(arcPoints);

                arcPoints = InterpolationCircle.GetQuarter(left + radius2,
                    bottom - radius2,
                    radius2,
                    EightWayDirection.LeftBottom,
                    true);
                points.AddRange(arcPoints);

                arcPoints = InterpolationCircle.GetQuarter(left + radius1,
                    top + radius1,
                    radius1,
                    EightWayDirection.LeftTop,
                    true);
                points.AddRange(arcPoints);
            }

            // The list is left open; whether the last point joins the first is up to the code that
            // draws it.
            return points;
        }
        #endregion
    }
}
