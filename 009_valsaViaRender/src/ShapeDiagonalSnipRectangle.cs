/*
 * Renders and measures a rectangle whose corners are cut off by straight diagonal snips in two
 * sizes. The first size cuts the top-left and bottom-right corners, and the second cuts the
 * top-right and bottom-left. CreateOutlinePoints is the one geometry source: drawing, masks, text
 * clipping, length and outline queries all turn a rectangle and the two sizes into its polygon.
 * The draw methods first convert to view coordinates and view-scaled sizes. SetCornerRadius and
 * FlipShape refresh effect resources with ShapeSettingsType.All, while the RoundCornerRadius2
 * setter only validates.
 */
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Utility;


namespace valsaVia.Render
{
    public class ShapeDiagonalSnipRectangle : ShapeRectangle
    {
        /// <summary>
        /// Constructor defaults. Because the second size is 0, CreateOutlinePoints takes one of its
        /// branches that leave the top-right and bottom-left corners square.
        /// </summary>
        public const double DefaultCornerRadius = 0.30;
        public const double DefaultCornerRadius2 = 0;

        /// <summary>
        /// Snip size for the top-right and bottom-left corners; the inherited _cornerRadius drives
        /// the other diagonal pair. It is stored in the same unit as _cornerRadius and goes through
        /// the same conversions before use.
        /// </summary>
        private double _cornerRadius2 = 0;

        public ShapeDiagonalSnipRectangle()
        {
            _type = ShapeType.ShapeDiagonalSnipRectangle;
            _isRounded = true;
            _cornerRadius = DefaultCornerRadius;
            _cornerRadius2 = DefaultCornerRadius2;
        }
       

        #region 渲染

        /// <summary>
        /// Assigns and validates both sizes, then refreshes effect resources once for the whole
        /// change; the RoundCornerRadius2 setter on its own does not trigger that refresh.
        /// </summary>
        public void SetCornerRadius(double cornerRadius, double cornerRadius2)
        {
            _cornerRadius = cornerRadius;
            ValidateRoundCornerRadius(ref _cornerRadius);
            _cornerRadius2 = cornerRadius2;
            ValidateRoundCornerRadius(ref _cornerRadius2);
            UpdateShapeEffectResource(ShapeSettingsType.All);
        }

        /// <summary>
        /// 绘制图形
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Converts the rectangle and both sizes to view space, then paints shadow, glow and
            // body in that order, so each later layer covers the earlier ones.
            if (g == null || _rect == null) return;


            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            double cornerRadius1 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            double cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            DrawContentShadow(g, imageSpaceConverter, r, (float)cornerRadius1, (float)cornerRadius2);
            DrawContentGlow(g, imageSpaceConverter);
            DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
        }

        /// <summary>
        /// Same order as DrawShape, but the view-space rectangle is made relative to the shape's
        /// view-space center before the outline is built.
        /// </summary>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null || _rect == null) return;

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius1 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

            UtilGraphic.RelateToPoint(ref r, center);

            DrawContentShadow(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            DrawContentGlow(g, imageSpaceConverter);
            DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
        }

        /// <summary>
        /// Body-drawer variant: it draws only the body, with no shadow or glow; a null drawer falls
        /// back to the style-based content.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null) return;


            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            double cornerRadius1 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            double cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2, bodyDrawer);
            }

        }

        /// <summary>
        /// Like DrawShapeInTransformation, it makes the rectangle relative to the view-space
        /// center, but it draws only the body, without shadow or glow.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null) return;

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius1 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

            UtilGraphic.RelateToPoint(ref r, center);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2, bodyDrawer);
            }
        }

        #endregion 渲染
      
        /// <summary>
        /// 创建形状内容路径
        /// </summary>
        /// <param name="r">图形矩形</param>
        /// <returns></returns>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // The sizes are computed against the passed rectangle r, not through a view converter,
            // so the path follows whatever rectangle the caller supplies.
            float cornerRadius1 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
            float cornerRadius2 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2);

            GraphicsPath path = UtilDrawing.CreatePolygonPath(CreateOutlinePoints(r, cornerRadius1, cornerRadius2));
            return path;
        }
     
        
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The radii go through the public setters, so the copy validates both again;
            // CopyCommonDataFrom then brings over the remaining shared settings.
            ShapeDiagonalSnipRectangle rect = new ShapeDiagonalSnipRectangle();
            rect.SetData(_rect);
            rect.IsRounded = _isRounded;
            rect.RoundCornerRadius = _cornerRadius;
            rect.RoundCornerRadius2 = _cornerRadius2;
            
            rect.CopyCommonDataFrom(this);
            return rect;
        }

        /// <summary>
        /// 克隆并不克隆效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            // Same copy as Clone, except the common data is taken with
            // CopyCommonDataWithoutEffectFrom.
            ShapeDiagonalSnipRectangle rect = new ShapeDiagonalSnipRectangle();
            rect.SetData(_rect);
            rect.IsRounded = _isRounded;
            rect.RoundCornerRadius = _cornerRadius;
            rect.RoundCornerRadius2 = _cornerRadius2;

            rect.CopyCommonDataWithoutEffectFrom(this);
            return rect;
        }

        /// <summary>
        /// 绘制文本块
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The clip is narrowed twice, first to the snipped outline and then to the
            // margin-reduced rectangle, so text stays inside both. The previous clip is restored
            // in finally even if drawing throws.
            if (!IsNecessaryToDrawBlockText()) return;

            using (GraphicsPath path = CreateGraphicsPathForContent(r))
            {
                Region saveRegion = g.Clip;
                try
                {
                    g.SetClip(path);

                    RectangleF fillRect = r;
                    UpdateRectangleWithMargin(ref fillRect, imageSpaceConverter);
                    g.SetClip(fillRect, CombineMode.Intersect);

                    DrawBlockText(g, imageSpaceConverter, fillRect);
                }
                finally
                {
                    g.Clip = saveRegion;
                }
            }


        }

        /// <summary>
        /// Builds a style for the requested mask type from the current style settings and draws the
        /// view-space outline with it, without the center-relative step.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius1 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            List<PointF> points = CreateOutlinePoints(r, cornerRadius1, cornerRadius2);
            StyleSettings style = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawPolygonContent(g, imageSpaceConverter, style, r, points);
        }

        public override LengthMeasurement CalcLength()
        {
            // Uses the physical sizes and _rect directly, with no view conversion, so the length
            // is in the shape's own coordinates.
            double radius1 = CalculatePhysicalCornerRadius(_cornerRadius);
            double radius2 = CalculatePhysicalCornerRadius(_cornerRadius2);

            List<PointF> points = CreateOutlinePoints(_rect, radius1, radius2);

            return LengthMeasurementHelper.CalcLengthForLines(points, true, true);
        }

        /// <summary>
        /// 翻转
        /// </summary>
        /// <param name="flip">翻转类型</param>
        public override void FlipShape(FlipResult flip)
        {
            // Mirroring across either axis moves each snipped corner onto the other diagonal
            // (top-left goes to top-right on FlipX), so the two sizes swap. Any other flip value
            // changes nothing.
            switch (flip)
            {
                case FlipResult.FlipX:
                case FlipResult.FlipY:
                    UtilValue.SwapValue(ref _cornerRadius, ref _cornerRadius2);
                    UpdateShapeEffectResource(ShapeSettingsType.All);
                    break;
                default:
                    break;
            }
        }

        public virtual double RoundCornerRadius2
        {
            get { return _cornerRadius2; }
            set
            {
                // Only validates; unlike SetCornerRadius it does not refresh effect resources.
                _cornerRadius2 = value;
                ValidateRoundCornerRadius(ref _cornerRadius2);
            }
        }

        /// <summary>
        /// 创建轮廓的点集
        /// </summary>
        /// <param name="r"></param>
        /// <param name="radius1"></param>
        /// <param name="radius2"></param>
        /// <returns></returns>
        protected virtual List<PointF> CreateOutlinePoints(RectangleF r, double radius1, double radius2)
        {
            List<PointF> points = new List<PointF>();

            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;

            // Each size is capped at half the shorter side, so two cuts on one edge cannot cross.
            // For an 80 x 40 rectangle a size of 30 becomes 20, and two cuts of 20 on the 40-high
            // side meet exactly at its middle.
            double minLen = r.Width > r.Height ? r.Height : r.Width;
          
            if (radius1 * 2 > minLen) radius1 = minLen/2;
            if (radius2 * 2 > minLen) radius2 = minLen / 2;


            // When both sizes are cut there are eight points, two per snipped corner, starting on
            // the left edge and going along the top edge first. If one size is zero or less, its
            // corners stay square and six points remain.
            if (radius1 <= 0 && radius2 <= 0)//两个角的裁切半径都为0
            {
                points = UtilGraphic.GetCorners(r);
            }
            else if (radius1 <= 0) //左上的半径为0
            {
                // Only the second size cuts: top-left and bottom-right stay square, top-right and
                // bottom-left are snipped.
                points.Add(new PointF((float)left, (float)top));
                points.Add(new PointF((float)(right - radius2), (float)top));
                points.Add(new PointF((float)right, (float)(top + radius2)));
                points.Add(new PointF((float)right, (float)bottom));
                points.Add(new PointF((float)(left + radius2), (float)bottom));
                points.Add(new PointF((float)left, (float)(bottom - radius2)));
            }
            else if (radius2 <= 0)//右下的半径为0
            {
                // Only the first size cuts: top-left and bottom-right are snipped, top-right and
                // bottom-left stay square.
                points.Add(new PointF((float)left, (float)(top + radius1)));
                points.Add(new PointF((float)(left + radius1), (float)top));
                points.Add(new PointF((float)right, (float)top));
                points.Add(new PointF((float)right, (float)(bottom - radius1)));
                points.Add(new PointF((float)(right - radius1), (float)bottom));
                points.Add(new PointF((float)left, (float)bottom));
            }
            else
            {
                // A 100 x 60 rectangle at 0,0 with sizes 10 and 20 gives (0,10), (10,0), (80,0),
                // (100,20), (100,50), (90,60), (20,60), (0,40).
                points.Add(new PointF((float)left, (float)(top + radius1)));
                points.Add(new PointF((float)(left + radius1), (float)top));
                points.Add(new PointF((float)(right - radius2), (float)top));
                points.Add(new PointF((float)right, (float)(top + radius2)));
                points.Add(new PointF((float)right, (float)(bottom - radius1)));
                points.Add(new PointF((float)(right - radius1), (float)bottom));
                points.Add(new PointF((float)(left + radius2), (float)bottom));
                points.Add(new PointF((float)left, (float)(bottom - radius2)));
            }

            return points;
        }

        /// <summary>
        /// Builds a new list on every read, from the physical sizes and _rect.
        /// </summary>
        public List<PointF> OutlinePoints
        {
            get
            {
                double cornerRadius1 = CalculatePhysicalCornerRadius(_cornerRadius);
                double cornerRadius2 = CalculatePhysicalCornerRadius(_cornerRadius2);

                return CreateOutlinePoints(_rect, cornerRadius1, cornerRadius2);
            }
        }

        public override double CalcArea()
        {
            // Each snip removes a right triangle with both legs equal to its size, area s²/2, and
            // each size is used at two corners, so s1² + s2² is removed in total. A 100 x 60
            // rectangle with sizes 10 and 20 gives 6000 - 100 - 400 = 5500.
            double cornerRadius1 = ShapeHelper.CalcPhysicalRectangleCornerRadius(_rect, _cornerRadius);
            double cornerRadius2 = ShapeHelper.CalcPhysicalRectangleCornerRadius(_rect, _cornerRadius2);

            // The same cap as CreateOutlinePoints, so the area matches the outline that is drawn.
            double minLen = _rect.Width > _rect.Height ? _rect.Height : _rect.Width;

            if (cornerRadius1 * 2 > minLen) cornerRadius1 = minLen / 2;
            if (cornerRadius2 * 2 > minLen) cornerRadius2 = minLen / 2;
            
            double rectArea = _rect.Width * _rect.Height;
            double cornerArea1 = cornerRadius1 * cornerRadius1;
            double cornerArea2 = cornerRadius2 * cornerRadius2;

            return rectArea - cornerArea1 - cornerArea2;    
        }


        #region 渲染的具体实现

        /// <summary>
        /// 绘制内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        /// <param name="cornerRadius1"></param>
        /// <param name="cornerRadius2"></param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, double cornerRadius1, double cornerRadius2)
        {
            // Hands the outline polygon and its bounding rectangle r to the base polygon drawer.
            List<PointF> points = CreateOutlinePoints(r, cornerRadius1, cornerRadius2);
            DrawPolygonContent(g, imageSpaceConverter, r, points);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, double cornerRadius1, double cornerRadius2, IShapeBodyDrawer bodyDrawer)
        {
            // The body drawer receives only the points; rBox serves just to build them.
            List<PointF> points = CreateOutlinePoints(rBox, cornerRadius1, cornerRadius2);

            DrawPolygonContent(g, imageSpaceConverter, points, bodyDrawer);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            // A blur shadow is drawn by the base without the outline points, while a solid shadow
            // draws the snipped polygon again at an offset.
            if (!IsNecessaryToDrawShadow()) return;

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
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
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);

            // r is a by-value struct parameter, so the offset moves only this copy; the sizes stay
            // the same, so the shadow has the shape's exact outline.
            r.Offset((float)offsetX, (float)offsetY);
            List<PointF> points = CreateOutlinePoints(r, cornerRadius1, cornerRadius2);
            DrawPolygonContentSolidShadow(g, imageSpaceConverter, r, points);
        }

        #endregion 渲染的具体实现
   
    }
}
