/*
 * Renders a rectangle whose four corners are notched inward by quarter circles centered on the
 * corners, all with the one radius taken from _cornerRadius. CreatePlaquePath builds the
 * arc-and-line figure used for filling, clipping, masks and shadows. CreatePlaquePathPoints
 * returns an interpolated point list for outlines that need flattening. Both cap the radius at
 * half the shorter side and fall back to the plain rectangle when it is not positive. The draw
 * entry points without a body drawer forward to the body-drawer overloads with null, so shadow,
 * glow and content share one path.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Curve;
using System.Collections.Generic;


namespace valsaVia.Render
{
    public class ShapePlaque:ShapeRectangle
    {
        /// <summary>
        /// Rounding is on by default, and the notch radius is the inherited _cornerRadius, set from
        /// Constants.DefaultPlaqueRadius.
        /// </summary>
        public ShapePlaque()
        {
            _type = ShapeType.ShapePlaque;
            _isRounded = true;
            _cornerRadius = Constants.DefaultPlaqueRadius;
        }

        #region 绘制方法

   
        /// <summary>
        /// Forwards with a null body drawer, which selects the style-based content in the overload
        /// below.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.DrawShape(g,imageSpaceConverter,null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Unlike the diagonal-snip shape, this body-drawer overload also draws shadow and glow
        /// before the body.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null) return;

            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            DrawContentShadow(g, imageSpaceConverter,r, cornerRadius);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null) return;

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
              
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            float cornerRadius = base.CalculateActualCornerRadius(imageSpaceConverter);

            // The view-space rectangle is made relative to the shape's view-space center before
            // shadow, glow and body are drawn.
            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            UtilGraphic.RelateToPoint(ref r, center);

            DrawContentShadow(g, imageSpaceConverter, r, cornerRadius);

            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius, bodyDrawer);
            }
        }

        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            float cornerRadius;
            // A disabled or non-positive radius becomes 0, which makes CreatePlaquePath return a
            // plain rectangle; otherwise the radius is computed against the passed r.
            if(!_isRounded || _cornerRadius <= 0)
            {
                cornerRadius = 0;
            }
            else
            {
                cornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
            }

            GraphicsPath path = CreatePlaquePath(r, cornerRadius);
            return path;
        }

        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            float cornerRadius;
            if(!_isRounded || _cornerRadius <= 0)
            {
                cornerRadius = 0;
            }
            else
            {
                cornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
            }

            // Returns null when the outline settings do not call for a flattened path; the radius
            // above is computed either way.
            if (!LineStyleHelper.NeedFlattenGraphicsPath(settings))
            {
                return null;
            }

            return CreatePlaquePathPoints(r, cornerRadius);
        }

         #endregion 绘制方法

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The radius goes through the public setter, so the copy validates it again before the
            // common data is copied.
            ShapePlaque rect = new ShapePlaque();
            rect.SetData(_rect);
            rect.IsRounded = _isRounded;
            rect.RoundCornerRadius = _cornerRadius;
            rect.CopyCommonDataFrom(this);
            return rect;
        }

        /// <summary>
        /// 克隆并不克隆效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapePlaque rect = new ShapePlaque();
            rect.SetData(_rect);
            rect.IsRounded = _isRounded;
            rect.RoundCornerRadius = _cornerRadius;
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
            if (!IsNecessaryToDrawBlockText()) return;

            // The clip is first set to the notched outline and then intersected with the
            // margin-reduced rectangle; the previous clip is restored in finally even if drawing
            // throws.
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

        protected override void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The image fill is clipped to the plaque path, so the corner notches stay empty. A
            // return inside the using still disposes the setter.
            using (AutoClipRegionSetter setter = new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
            {
                // Stretch draws through the image drawer and stops if none exists. Tile fills r
                // with a texture brush made from the fill image, and a null brush draws nothing.
                // Any other fill type draws nothing here.
                switch (_styleSettings.FillSettings.EmbeddedImage.ImageFillType)
                {
                    case ImageFillType.Stretch:
                        ImageDrawer drawer = null;
                        drawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill);
                        if (drawer == null)
                            return;

                        drawer.Draw(g, r, _styleSettings.FillSettings.EmbeddedImage.Alpha, _styleSettings.FillSettings.EmbeddedImage.StretchSettings,imageSpaceConverter.ZoomFactor);
                        break;
                    case ImageFillType.Tile:
                        using (Brush brush = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill), _styleSettings.FillSettings.EmbeddedImage.TileSettings,imageSpaceConverter.ZoomFactor))
                        {
                            if (brush != null)
                                g.FillRectangle(brush, r);
                        }
                        break;

                }
            }
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Builds a style for the requested mask type and draws the plaque path in plain view
            // coordinates with it.
            StyleSettings style = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            using (GraphicsPath path = CreatePlaquePath(r, cornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, style);

            } 
           
        }

        public override double CalcArea()
        {
            double radius = this.CalculatePhysicalCornerRadius();

            // The four quarter circles cut away add up to one full circle: a 100 x 50 plaque with
            // radius 10 has 5000 - 314.16 = 4685.84.
            return _rect.Width * _rect.Height - Math.PI * radius * radius;
        }

        #region 渲染的具体实现

        /// <summary>
        /// 绘制内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        /// <param name="cornerRadius"></param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r,  float cornerRadius)
        {
            // Fills and outlines through the base path drawer with the shape's own style settings.
            using (GraphicsPath path = CreatePlaquePath(r, cornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, _styleSettings);
            }
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, float cornerRadius, IShapeBodyDrawer bodyDrawer)
        {

            //填充内容
            using (AutoClipRegionSetter clip = new AutoClipRegionSetter(g, CreatePlaquePath(rBox, cornerRadius)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
    
            }

            //绘制边线
            using (GraphicsPath path = CreatePlaquePath(rBox, cornerRadius))
            {
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, path, null, true);
            }
        }

        protected override void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            // A blur shadow is drawn by the base without the path, while a solid shadow draws the
            // plaque path again at an offset.
            if (!IsNecessaryToDrawShadow()) return;

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r, cornerRadius);
            }
        }


        protected override void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius)
        {
            double offsetX;
            double offsetY;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);

            // r is a by-value struct parameter, so the offset moves only this copy; the shadow
            // style is derived from the current style settings.
            r.Offset((float)offsetX, (float)offsetY);
            StyleSettings style = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            using (GraphicsPath path = CreatePlaquePath(r, cornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter,path, r, style);
            }
        }

        #endregion 渲染的具体实现

        #region 路径构建

        /// <summary>
        /// 形成路径
        /// </summary>
        /// <param name="r"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath CreatePlaquePath(RectangleF r, float radius)
        {
            GraphicsPath path = new GraphicsPath();

            float left = r.Left;
            float top = r.Top;
            float right = r.Right;
            float bottom = r.Bottom;

            // The radius is capped at half the shorter side so opposite notches can at most meet:
            // a 60 x 40 rectangle with radius 25 uses radius 20 and diameter 40.
            float diameter = radius * 2;
            float minLen = r.Width > r.Height ? r.Height : r.Width;
            if (diameter > minLen)
            {
                radius = minLen / 2;
                diameter = minLen;
            }

            // A zero or negative radius gives a plain rectangle path.
            if (radius <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            

            // The figure runs counterclockwise on screen: the top edge from right to left, then
            // each corner arc in turn. Each arc's bounding square is centered on the corner
            // itself, so the arc bends into the rectangle as a concave notch; the top-left arc
            // runs from (left+r, top) at 0° to (left, top+r) at 90°.
            path.AddLine(right - radius, top, left + radius, top);
            path.AddArc(left - radius, top - radius, diameter, diameter, 0, 90); // 0前面的角度为水平方向，大于0为顺时针，小于0为逆时针
            path.AddLine(left, top + radius, left, bottom - radius);
            // Bottom-left notch: it starts at (left, bottom-r) at 270° and sweeps to (left+r,
            // bottom).
            path.AddArc(left - radius, bottom - radius, diameter, diameter, 270, 90);
            path.AddLine(left + radius, bottom, right - radius, bottom);
            // Bottom-right notch from (right-r, bottom) up to (right, bottom-r), then the right
            // edge upward and the top-right notch back to (right-r, top), where the figure began.
            path.AddArc(right - radius, bottom - radius, diameter, diameter, 180, 90);
            path.AddLine(right, bottom - radius, right, top + radius);
            path.AddArc(right - radius, top - radius, diameter, diameter, 90, 90); 

            path.CloseFigure();

            return path;
        }


        public static List<PointF> CreatePlaquePathPoints(RectangleF r, float radius)
        {
            List<PointF> result = new List<PointF>();
            float left = r.Left;
            float top = r.Top;
            float right = r.Right;
            float bottom = r.Bottom;

            float diameter = radius * 2;
            float minLen = r.Width > r.Height ? r.Height : r.Width;
            // Only radius is capped here; diameter is not used after this point.
            if (diameter > minLen)
            {
                radius = minLen / 2;
            }

            if (radius <= 0)
            {
                List<PointF> rectPoints = UtilGraphic.GetCorners(r);
                result.AddRange(rectPoints);
                return result;
            }

            // Starts at the end of the top-left notch on the top edge and visits the corners
            // top-right, bottom-right, bottom-left, top-left, the opposite direction to
            // CreatePlaquePath. Each quarter is centered on its corner, its direction names the
            // sides facing into the rectangle, and it is reversed before being appended.
            result.Add(new PointF(left + radius, top));

            List<PointF> points = InterpolationCircle.GetQuarter(right, top, radius, EightWayDirection.LeftBottom, true);
            points.Reverse();
            result.AddRange(points);
            
            points = InterpolationCircle.GetQuarter(right, bottom, radius, EightWayDirection.LeftTop , true);
            points.Reverse();
            result.AddRange(points);

            points = InterpolationCircle.GetQuarter(left, bottom, radius, EightWayDirection.RightTop, true);
            points.Reverse();
            result.AddRange(points);

            points = InterpolationCircle.GetQuarter(left, top, radius, EightWayDirection.RightBottom , true);
            points.Reverse();
            result.AddRange(points);

            return result;
        }

        #endregion 路径构建

    }
}
