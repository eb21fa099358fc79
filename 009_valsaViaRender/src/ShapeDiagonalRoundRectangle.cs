/*
 * Draws, clips and measures a rectangle whose two diagonal pairs of corners each have their own
 * radius: the first radius rounds the top-left and bottom-right corners, the second rounds the
 * top-right and bottom-left. Both drawing entry points convert the stored rectangle and radii to
 * view coordinates, then paint the shadow, the glow and the content in that order. The content is
 * either filled from the shape's style or handed to a body drawer that is clipped to the outline.
 * CreateDiagonalRoundRectanglePath supplies the outline geometry for content, solid shadow, mask,
 * text and image clipping, and CreateDiagonalRoundRectanglePathPoints gives the matching point
 * list for outline measuring. Any change to which corner gets which radius has to be made in both
 * builders, in FlipShape's swap, and in CalcLength and CalcArea.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Utility;
using valsaVia.Curve;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 斜边圆角矩形图形类
    /// </summary>
    public class ShapeDiagonalRoundRectangle : ShapeRectangle
    {        
        /// <summary>
        /// These defaults are stored unconverted; CalculateActualCornerRadius or
        /// ShapeHelper.CalcPhysicalRectangleCornerRadius turns them into lengths before any path is
        /// built. Only the first radius starts non-zero.
        /// </summary>
        public const double DefaultCornerRadius = 0.3;
        public const double DefaultCornerRadius2 = 0.00;
        /// <summary>
        /// Radius for the top-right and bottom-left corners; the inherited _cornerRadius serves the
        /// top-left and bottom-right ones.
        /// </summary>
        private double _cornerRadius2;

        public ShapeDiagonalRoundRectangle()
        {
            _type = ShapeType.DiagonalRoundedRectangle;
            _isRounded = true;
            _cornerRadius = DefaultCornerRadius;
            _cornerRadius2 = DefaultCornerRadius2;
        }        
 
        /// <summary>
        /// Each value is stored and then passed by reference to ValidateRoundCornerRadius, which
        /// may adjust it, so read the properties back instead of assuming the given numbers were
        /// kept. The effect resources are refreshed once, after both radii are set, because the
        /// outline they depend on has changed.
        /// </summary>
        public void SetCornerRadius(double cornerRadius, double cornerRadius2)
        {
            this._cornerRadius = cornerRadius;
            ValidateRoundCornerRadius(ref this._cornerRadius);

            this._cornerRadius2 = cornerRadius2;
            ValidateRoundCornerRadius(ref this._cornerRadius2);

            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        /// <summary>
        /// Mirroring across either axis moves each corner onto the other diagonal (under FlipX the
        /// top-left corner becomes the top-right one), so the two radii just trade places. Flip
        /// values other than FlipX and FlipY leave the radii unchanged.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            switch (flip)
            {
                case FlipResult.FlipY:
                case FlipResult.FlipX:
                    UtilValue.SwapValue<double>(ref _cornerRadius, ref _cornerRadius2);
                    UpdateShapeEffectResource(ShapeSettingsType.None);
                    break;
            }
        }

        /// <summary>
        /// Both no-body overloads forward with a null body drawer, which selects the style-based
        /// DrawContent.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>绘制图形。</summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // Returns without painting when there is no graphics target or rectangle.
            if (g == null || _rect == null)
            {
                return;
            }

            // 获取逻辑坐标系获取的矩形范围。
            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            // 转换圆角尺寸（如果逻辑坐标系改变了）。
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            // Both radii are converted through the same converter as the rectangle. The shadow and
            // the content receive this same pair, so their outlines match.
            float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            // 绘制内容的阴影。
            DrawContentShadow(g, imageSpaceConverter, r, cornerRadius, cornerRadius2);

            // 绘制内容发光。
            DrawContentGlow(g, imageSpaceConverter);

            // 绘制内容和边框。
            if (bodyDrawer == null)
            {
                // Without a body drawer, fill, image and border all come from the shape's own
                // style settings.
                DrawContent(g, imageSpaceConverter, r, cornerRadius, cornerRadius2);
            }
            else
            {
                // With a body drawer, the body is painted inside the outline clip and the border
                // uses the drawer's line settings.
                DrawContent(g, imageSpaceConverter, r, cornerRadius, cornerRadius2, bodyDrawer);
            }
        }

        /// <summary>绘制形状，并且启用效果缓存资源。</summary>        
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // Same sequence as DrawShape, except the rectangle is re-expressed relative to the
            // shape centre before anything is drawn.
            if (g == null || _rect == null)
            {
                return;
            }

            // 获取逻辑坐标系获取的矩形范围。
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            // 转换圆角尺寸（如果逻辑坐标系改变了）。
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius);
            float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, _cornerRadius2);

            // 将矩形相对于中心点移动。
            PointF pt = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref pt);
            // RelateToPoint makes r relative to pt, the centre converted to view coordinates, so
            // the outline is built around the centre instead of the view origin.
            UtilGraphic.RelateToPoint(ref r, pt);

            // 绘制内容的阴影。
            DrawContentShadow(g, imageSpaceConverter, r, cornerRadius, cornerRadius2);

            // 绘制内容发光。
            DrawContentGlow(g, imageSpaceConverter);

            // 绘制内容和边框。
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius, cornerRadius2);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, cornerRadius, cornerRadius2, bodyDrawer);
            }
        }

        /// <summary>根据指定的逻辑矩形范围创建绘制内容的GraphicsPath。</summary>
        /// <remarks>在绘制、命中测试等过程中被使用</remarks>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // 计算圆角尺寸
            float cornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
            float cornerRadius2 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2);
            // Unlike the drawing methods, the radii here are derived from r through ShapeHelper
            // rather than through an image-space converter.
            return CreateDiagonalRoundRectanglePath(r, cornerRadius, cornerRadius2);
        }

        /// <summary>根据平坦路径化之前的LineSeting设置构建轮廓路径，用于测量长度、拾取轮廓等需要。</summary>
        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            // 计算圆角尺寸
            float cornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
            float cornerRadius2 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2);

            // Flattened points are needed only for some line settings. Otherwise null is returned,
            // and DrawContent passes that null on to ShapeHelper.DrawPathWithStyle together with
            // the path.
            if (!LineStyleHelper.NeedFlattenGraphicsPath(settings))
            {
                return null;
            }

            // The point list uses the same corner assignment and clamping as
            // CreateDiagonalRoundRectanglePath.
            return CreateDiagonalRoundRectanglePathPoints(r, cornerRadius, cornerRadius2);
        }

        /// <summary>克隆自己</summary>
        public override object Clone()
        {
            // The copy goes through the public setters, so RoundCornerRadius2 re-validates the
            // copied value. CopyCommonDataFrom then copies the shared settings.
            ShapeDiagonalRoundRectangle cloneObj = new ShapeDiagonalRoundRectangle();
            // clone data
            cloneObj.SetData(_rect);
            cloneObj.IsRounded = this._isRounded;
            cloneObj.RoundCornerRadius = this._cornerRadius;
            cloneObj.RoundCornerRadius2 = this._cornerRadius2;

            // clone common data
            cloneObj.CopyCommonDataFrom(this);
            return cloneObj;
        }

        /// <summary>克隆自己，但是不克隆效果资源</summary>
        public override IShape CloneWithoutEffectResources()
        {
            // Same copy as Clone, but CopyCommonDataWithoutEffectFrom copies the common data
            // without the effect resources.
            ShapeDiagonalRoundRectangle cloneObj = new ShapeDiagonalRoundRectangle();
            // clone data
            cloneObj.SetData(_rect);
            cloneObj.IsRounded = this._isRounded;
            cloneObj.RoundCornerRadius = this._cornerRadius;
            cloneObj.RoundCornerRadius2 = this._cornerRadius2;

            // clone common data
            cloneObj.CopyCommonDataWithoutEffectFrom(this);
            return cloneObj;
        }

        /// <summary>绘制文本块。</summary>
        /// <param name="r">文字所在的逻辑矩形。</param>
        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            //如果必要文字无需绘制的化就退出
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            // 绘制填充区。
            using (GraphicsPath path = CreateGraphicsPathForContent(r))
            {
                // The existing clip is saved here and restored in finally, so an exception while
                // drawing text does not leave later drawing clipped to this shape.
                Region oldClip = g.Clip;
                try
                {
                    g.SetClip(path);

                    RectangleF newRect = r;
                    UpdateRectangleWithMargin(ref newRect, imageSpaceConverter);
                    // Text is clipped to the intersection of the rounded outline and the
                    // margin-adjusted rectangle, so it spills neither into the cut corners nor
                    // into the margins.
                    g.SetClip(newRect, CombineMode.Intersect);

                    this.DrawBlockText(g, imageSpaceConverter, newRect);
                }
                finally
                {
                    g.Clip = oldClip;
                }
            }
        }

        /// <summary>按照圆头矩形填充图像</summary>
        protected override void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The clip limits both fill modes to the rounded outline; for Tile it is what trims
            // the corners, because the brush fills the whole rectangle r. Fill types other than
            // Stretch and Tile draw nothing here.
            using (AutoClipRegionSetter setter = new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
            {
                switch (_styleSettings.FillSettings.EmbeddedImage.ImageFillType)
                {
                    case ImageFillType.Stretch:
                        {
                            ImageDrawer drawer = null;
                            drawer = _resManager.GetImageDrawer(ImageResourceType.ShapeFill);

                            // Without a drawer for the fill image there is nothing to stretch, so
                            // the case ends without drawing.
                            if (drawer == null)
                                break;

                            drawer.Draw(g, r, _styleSettings.FillSettings.EmbeddedImage.Alpha, _styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                            break;
                        }
                    case ImageFillType.Tile:
                        using (Brush br = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill), _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                        {
                            // A null brush skips the fill; the using block still ends normally.
                            if (br != null)
                            {
                                g.FillRectangle(br, r);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>绘制图形的蒙板，白底黑图，Alpha蒙版或者是3D背景蒙版</summary>        
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // 根据蒙板类型，构建一个样式设置
            StyleSettings style = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType); 
            
            // 转换圆角尺寸（如果逻辑坐标系改变了）。
            CalculateActualCornerRadius(imageSpaceConverter);

            // 获取逻辑坐标系获取的矩形范围，并且转换到视图坐标系。
            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            // The mask reuses CreateGraphicsPathForContent on the view rectangle, so its corners
            // come from ShapeHelper's conversion of r. It is painted with the mask style instead
            // of the shape's own style.
            using (GraphicsPath path = CreateGraphicsPathForContent(r))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, style);
            }            
        }

        /// <summary>计算图形的长度。</summary>
        public override LengthMeasurement CalcLength()
        {
            // 求物理尺寸下的圆角尺寸
            double r = CalculatePhysicalCornerRadius(_cornerRadius);
            double r2 = CalculatePhysicalCornerRadius(_cornerRadius2);

            // Width and height are read straight from _rect, so the length is in the rectangle's
            // own units, not view units.
            double width = _rect.Width;
            double height = _rect.Height;

            double curveLen = Math.PI * r / 2;
            // Each rounded corner replaces two straight pieces of length r with a quarter arc of
            // length πr/2.
            double curveLen2 = Math.PI * r2 / 2;

            // f(x) = π(r1+r2)/2 +2(x-r1-r2) + 2(h-r1-r2)  (x>r2 & h > r1)
            // f(x) = 2x+2h                                (x<=r2 || h <= r1)
            LengthMeasurement len;
            // Each side loses the radius of the rounded corner at each of its ends. For width 10,
            // height 6, r 2 and r2 1, the last branch gives two top and bottom pieces of 7, two
            // side pieces of 3, two arcs of π and two arcs of π/2, 20 + 3π ≈ 29.42 in total. A
            // radius that is not positive counts as square corners and adds no arc.
            if (r <= 0 && r2 <= 0)
            {
                len = LengthMeasurementHelper.CalcPerimeterForRectangle(_rect);
            }
            else if (r <= 0)
            {
                len = new LengthMeasurement();
                // Only the top-right and bottom-left corners are round, so every side has exactly
                // one rounded end and loses r2 once.
                len.AddSegment(width - r2);
                len.AddSegment(curveLen2);
                len.AddSegment(height - r2);

                len.AddSegment(width - r2);
                len.AddSegment(curveLen2);
                len.AddSegment(height - r2);
            }
            else if (r2 <= 0)
            {
                len = new LengthMeasurement();
                // Only the top-left and bottom-right corners are round, so each side loses r once.
                len.AddSegment(width - r);
                len.AddSegment(height - r);
                len.AddSegment(curveLen);

                len.AddSegment(width - r);
                len.AddSegment(height - r);
                len.AddSegment(curveLen);
            }
            else {
                len = new LengthMeasurement();
                len.AddSegment(width - r - r2);
                len.AddSegment(curveLen2);
                len.AddSegment(height - r - r2);
                len.AddSegment(curveLen);

                len.AddSegment(width - r - r2);
                len.AddSegment(curveLen2);
                len.AddSegment(height - r - r2);
                len.AddSegment(curveLen);
            }

            return len;
        }

        /// <summary>计算图形的面积。</summary>
        public override double CalcArea()
        {
            // 求物理尺寸下的圆角尺寸
            double r = CalculatePhysicalCornerRadius(_cornerRadius);
            double r2 = CalculatePhysicalCornerRadius(_cornerRadius2);

            // area = w*h - ( r*r - π r r /4 + r2*r2 - π r2 r2 /4) )              

            double area = _rect.Width * _rect.Height;

            // Each rounded corner cuts away a square of side t minus a quarter disk of radius t,
            // which is t² − πt²/4, and each radius rounds two corners, hence the factor 2. For 10
            // by 6 with r 2 and r2 1: 60 − 2(4 − π) − 2(1 − π/4) = 50 + 2.5π ≈ 57.85. A zero
            // radius removes nothing, so no separate case is needed.
            double t = r;
            double s = (t * t - Math.PI * t * t / 4);

            t = r2;
            double s2 = (t * t - Math.PI * t * t / 4);

            area = area - s * 2 - s2 * 2;

            return area;
        }
        #region 绘制内容

        /// <summary>绘制内容（填充，图像，边线）。</summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            // Fill, image and border are all drawn from this one path with the shape's style.
            using (GraphicsPath path = CreateDiagonalRoundRectanglePath(r, cornerRadius1, cornerRadius2))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, _styleSettings);
            }
        }

        /// <summary>绘制图形的内容（填充，图像，边线）。</summary>
        /// <remarks>根据图形的样式进行绘制</remarks>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, float cornerRadius1, float cornerRadius2, IShapeBodyDrawer bodyDrawer)
        {
            // 绘制填充区。
            using (AutoClipRegionSetter setter = new AutoClipRegionSetter(g, CreateDiagonalRoundRectanglePath(rBox, cornerRadius1, cornerRadius2)))
            {
                // The body drawer paints inside a clip set to the outline, so whatever it draws is
                // trimmed to the rounded shape. A second path is built below for the border.
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            // 绘制边线。
            //
            // 注：当线条粗细和样式发生变化
            //  在BodyDrawer.LineSettings中会有缓存，所以每次变化都要缓存，如果不变化 则从样式中获取
            using (GraphicsPath path = CreateDiagonalRoundRectanglePath(rBox, cornerRadius1, cornerRadius2))
            {
                // 获取用于绘制轮廓的点序列
                List<PointF> points = this.ConstructOutlinePathPoints(rBox, bodyDrawer.LineSettings);
                // The stroke and the flattened points both use the body drawer's line settings, as
                // explained in the note above.
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, path, points, true);
            }
        }

        /// <summary>绘制内容的阴影。</summary>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            // Nothing is drawn when no shadow is needed. Blur and solid shadows take different
            // routes, and only the solid one uses the rectangle and radii passed in.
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

        /// <summary>绘制内容的阴影。</summary>
        /// <remarks>对于实心阴影或者线条的可以直接使用该方法进行绘制</remarks>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
        {
            double offsetX, offsetY;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);
            
            // r is a RectangleF value, so offsetting it moves only this local copy, and the
            // caller's rectangle stays where the content will be drawn.
            r.Offset((float)offsetX, (float)offsetY);

            // The shadow uses a style derived from the shape's style but the same outline
            // geometry, so its silhouette matches the content, only displaced.
            StyleSettings style = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);

            using (GraphicsPath path = CreateDiagonalRoundRectanglePath(r, cornerRadius1, cornerRadius2))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, path, r, style);
            }
        }
        #endregion        


        #region 额外属性

        /// <summary>第二个圆角半径。</summary>
        public virtual double RoundCornerRadius2
        {
            get { return _cornerRadius2; }
            set
            {
                // Unlike SetCornerRadius, this setter validates the value but does not refresh the
                // effect resources.
                this._cornerRadius2 = value;
                ValidateRoundCornerRadius(ref this._cornerRadius2);
            }
        }
        #endregion


        #region 创建斜边圆角矩形

        /// <summary>创建一条斜边圆角矩形的路径。</summary>
        /// <param name="r">目标矩形范围</param>
        /// <param name="radius1">第一个圆角半径。</param>
        /// <param name="radius2">第二个圆角半径。</param>
        public static GraphicsPath CreateDiagonalRoundRectanglePath(RectangleF r, float radius1, float radius2)
        {
            // 创建一条斜边圆角矩形的路径。
            GraphicsPath path = new GraphicsPath();
            float left = r.Left, top = r.Top;
            float right = r.Right, bottom = r.Bottom;
            float diameter1 = radius1 * 2, diameter2 = radius2 * 2;

            // Each diameter is clamped on its own to the shorter side, so each radius ends up at
            // most half of it. For example, a 100 by 40 rectangle with radius1 30 has diameter 60
            // > 40, so radius1 becomes 20 and diameter1 becomes 40.
            float minSize = r.Width > r.Height ? r.Height : r.Width;

            if (diameter1 > minSize)
            {
                radius1 = minSize / 2;
                diameter1 = minSize;
            }

            if (diameter2 > minSize)
            {
                radius2 = minSize / 2;
                diameter2 = minSize;
            }

            // A radius that is not positive means square corners. With both square, the plain
            // rectangle is returned at once, since AddRectangle adds an already closed figure.
            if (radius1 <= 0 && radius2 <= 0)
            {
                path.AddRectangle(r);
                return path;
            }
            else if (radius1 <= 0)
            {
                // The outline is traced clockwise from the top-left corner. GraphicsPath joins
                // consecutive lines and arcs, so each piece continues from where the previous one
                // ended. GDI+ angles start at the right, 270 is the top, and sweeps run clockwise
                // on screen.
                path.AddLine(left, top, right - radius2, top);
                path.AddArc(right - diameter2, top, diameter2, diameter2, 270, 90);

                path.AddLine(right, top + radius2, right, bottom);
                path.AddLine(right, bottom, left + radius2, bottom);

                path.AddArc(left, bottom - diameter2, diameter2, diameter2, 90, 90);

                path.AddLine(left, bottom - radius2, left, top);
            }
            else if (radius2 <= 0)
            {
                // Mirror of the previous branch: only the bottom-right and top-left corners are
                // rounded, both with radius1.
                path.AddLine(left + radius1, top, right, top);
                path.AddLine(right, top, right, bottom - radius1);

                path.AddArc(right - diameter1, bottom - diameter1, diameter1, diameter1, 0, 90);

                path.AddLine(right - radius1, bottom, left, bottom);
                path.AddLine(left, bottom, left, top + radius1);

                path.AddArc(left, top, diameter1, diameter1, 180, 90);
            }
            else
            {
                // Full case: the top-right and bottom-left arcs use radius2, and the bottom-right
                // and top-left arcs use radius1.
                path.AddLine(left + radius1, top, right - radius2, top);
                path.AddArc(right - diameter2, top, diameter2, diameter2, 270, 90);

                path.AddLine(right, top + radius2, right, bottom - radius1);
                path.AddArc(right - diameter1, bottom - diameter1, diameter1, diameter1, 0, 90);

                path.AddLine(right - radius1, bottom, left + radius2, bottom);
                path.AddArc(left, bottom - diameter2, diameter2, diameter2, 90, 90);

                path.AddLine(left, bottom - radius2, left, top + radius1);
                path.AddArc(left, top, diameter1, diameter1, 180, 90);
            }

            // Closing the figure adds the final join from the last arc back to the starting point.
            path.CloseFigure();
            return path;
        }

        /// <summary>创建一条斜边圆角矩形路径点序列。</summary>
        /// <param name="r">目标矩形范围</param>
        /// <param name="radius1">第一个圆角半径。</param>
        /// <param name="radius2">第二个圆角半径。</param>
        public static List<PointF> CreateDiagonalRoundRectanglePathPoints(RectangleF r, float radius1, float radius2)
        {
            // 创建一条斜边圆角矩形的路径。
            List<PointF> path = new List<PointF>();
            float left = r.Left, top = r.Top;
            float right = r.Right, bottom = r.Bottom;
            float diameter1 = radius1 * 2, diameter2 = radius2 * 2;

            // Clamped the same way as in CreateDiagonalRoundRectanglePath so that measured
            // outlines match the drawn ones. Only the radii are used afterwards, so the diameters
            // are not updated.
            float minSize = r.Width > r.Height ? r.Height : r.Width;

            if (diameter1 > minSize)
            {
                radius1 = minSize / 2;                
            }

            if (diameter2 > minSize)
            {
                radius2 = minSize / 2;                
            }

            if (radius1 <= 0 && radius2 <= 0)
            {
                // With both corners square, the outline is just the four corners returned by
                // UtilGraphic.GetCorners.
                List<PointF> corners = UtilGraphic.GetCorners(r);
                path.AddRange(corners);
            }
            else if (radius1 <= 0)
            {
                path.Add(new PointF(left, top));

                // Each rounded corner is sampled as a quarter circle around a centre one radius in
                // from both sides, such as (right − radius2, top + radius2) for the top-right
                // corner. A square corner contributes its single corner point.
                List<PointF> list = InterpolationCircle.GetQuarter(right - radius2, top + radius2, radius2,
                                                EightWayDirection.RightTop, true);

                path.AddRange(list);

                path.Add(new PointF(right, bottom));

                list = InterpolationCircle.GetQuarter(left + radius2, bottom - radius2,
                                                radius2, EightWayDirection.LeftBottom, true);
                path.AddRange(list);
            }
            else if (radius2 <= 0)
            {
                path.Add(new PointF(left + radius1, top));

                path.Add(new PointF(right, top));
                List<PointF> list = InterpolationCircle.GetQuarter(right - radius1, bottom - radius1, radius1,
                                                EightWayDirection.RightBottom, true);
                path.AddRange(list);

                path.Add(new PointF(left, bottom));

                list = InterpolationCircle.GetQuarter(left + radius1, top + radius1, radius1,
                                                EightWayDirection.LeftTop);
                path.AddRange(list);
            }
            else
            {
                // Starts where the top edge leaves the top-left arc, then adds the four sampled
                // quarters clockwise. The straight edges are implied by consecutive points.
                path.Add(new PointF(left + radius1, top));

                List<PointF> list = InterpolationCircle.GetQuarter(right - radius2, top + radius2, radius2,
                                                EightWayDirection.RightTop, true);

                path.AddRange(list);

                list = InterpolationCircle.GetQuarter(right - radius1, bottom - radius1, radius1,
                                                EightWayDirection.RightBottom, true);
                path.AddRange(list);

                list = InterpolationCircle.GetQuarter(left + radius2, bottom - radius2,
                                                radius2, EightWayDirection.LeftBottom, true);
                path.AddRange(list);

                list = InterpolationCircle.GetQuarter(left + radius1, top + radius1, radius1,
                                                EightWayDirection.LeftTop);
                path.AddRange(list);

                
            }
            return path;
        }
        #endregion
    }
}
