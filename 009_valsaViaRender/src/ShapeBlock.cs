/*
 * Base class for block shapes drawn as polygons. A subclass fills ConstructOutlinePoints. Every
 * change to the box, the internal-size fractions or the position rebuilds the outline list in
 * place, then refreshes the round-corner points derived from it. Drawing works on copies converted
 * to view coordinates: the outline (or its zoom-dependent round-corner version) is converted,
 * optionally shifted for a shadow or for drawing about the shape centre, and handed to
 * DrawPolygonContent. The shadow is painted before the glow and the content, so the body ends up
 * on top. Extent, length and masks all come from the same outline, so it must be rebuilt after any
 * geometry change.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    /// <summary>
    /// 形状ShapeBlock
    /// </summary>
    public abstract class ShapeBlock : Shape
    {
        #region locals
        /// <summary>
        /// Outline polygon in image coordinates. The same list instance is cleared and refilled on
        /// every rebuild, so a reference taken through OutlinePoints sees later rebuilds.
        /// </summary>
        protected List<PointF> _ptsOutline;
        /// <summary>
        /// Internal width as a fraction of the box. The setter clamps it to 0..1 before the outline
        /// is rebuilt.
        /// </summary>
        protected double _cxInternal = Constants.DefaultInternalSize;
        protected double _cyInternal = Constants.DefaultInternalSize;
        #endregion

        #region class init
        /// <summary>
        /// The outline starts empty and stays empty until a geometry setter or SetData runs
        /// UpdateOutlinePoints.
        /// </summary>
        public ShapeBlock()
        {
            _ptsOutline = new List<PointF>();
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Unlike BodyBox, setting Box rebuilds the outline but leaves the shape-effect resources
        /// as they are.
        /// </summary>
        public RectangleF Box
        {
            get { return _rect; }
            set
            {
                _rect = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Example: setting 1.5 stores 1 and setting -0.2 stores 0, and the outline is then rebuilt
        /// with the clamped value.
        /// </summary>
        public double CXInternal
        {
            get
            {
                return _cxInternal;
            }
            set
            {
                _cxInternal = value;
                NormalizeValue(ref _cxInternal);
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Same clamping and rebuild as CXInternal, applied to the height fraction.
        /// </summary>
        public double CYInternal
        {
            get
            {
                return _cyInternal;
            }
            set
            {
                _cyInternal = value;
                NormalizeValue(ref _cyInternal);
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Returns the live list, not a copy. Editing it changes the shape's geometry without
        /// refreshing the round-corner points.
        /// </summary>
        public List<PointF> OutlinePoints
        {
            get { return _ptsOutline; }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Stores the rectangle and rebuilds the outline. Effect resources are not refreshed, just
        /// as with Box.
        /// </summary>
        public virtual void SetData(RectangleF rBox)
        {
            _rect = rBox;
            UpdateOutlinePoints();

        }

        /// <summary>
        /// Builds the rectangle from edge coordinates through UtilGraphic.UpdateRectangle, then
        /// rebuilds the outline from it.
        /// </summary>
        public virtual void SetData(float left, float top, float right, float bottom)
        {
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);
            UpdateOutlinePoints();
        }

        /// <summary>
        /// Returns the stored rectangle in image coordinates.
        /// </summary>
        public virtual RectangleF GetData()
        {
            return _rect;
        }
        #endregion

        #region Shape
        /// <summary>
        /// 绘制形状
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // The cast selects the overload that takes an IShapeBodyDrawer. A null drawer makes
            // that overload fill the outline with the shape's own style settings.
            DrawShape(g, imageSpaceConverter, (IShapeBodyDrawer)null);
        }

        /// <summary>
        /// 在形状编辑过程中绘制形状
        /// </summary>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A null drawer makes the transformed path also draw the content with the shape's own
            // style settings.
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 绘制形状，使用指定的形状内容绘制器绘制形状内容
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }
            /// 将形状转换到视图坐标系统
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            // Converts a copy so the stored rectangle stays in image coordinates. From here r is
            // in view coordinates for both shadow and content.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            // 绘制形状内容阴影
            DrawContentShadow(g, imageSpaceConverter, r);


            /// 绘制特效-形状内容光晕
            DrawContentGlow(g, imageSpaceConverter);

            /// 绘制形状内容
            if (bodyDrawer == null)
            {
                // With no drawer the view outline is filled from the style settings; otherwise the
                // drawer paints the body inside the same polygon.
                DrawContent(g, imageSpaceConverter, r);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, bodyDrawer);
            }


        }

        /// <summary>
        /// 以空间变换方式绘制形状
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }
            /// 将形状转换到视图坐标系统
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            // 为了防止图形在空间变换后出现转换过大的情况，需要先将坐标点移动到原点，当形状空间变换后再将其移回(因为最终的图形显示坐标系统跟原点有一定偏移）
            // 当然，这并非很理想的方法，空间坐标系统不变也是受到空间变换矩阵影响的，不过因为DrawPath中只能使用Matrix参数形式，所以不得不如此处理
            PointF c = this.Center;
            // The centre goes through the same view conversion as r, so the rectangle and the
            // outline points can be shifted by the same amount.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref c);
            UtilGraphic.RelateToPoint(ref r, c);

            // Negating the centre gives the shift to the origin. For example, a view centre of
            // (300,200) gives offsets (-300,-200), so an outline point at (310,205) is drawn at
            // (10,5).
            double xOffset = -c.X;
            double yOffset = -c.Y;

            // 绘制形状内容阴影
            DrawContentShadowWithTransformation(g, imageSpaceConverter, r, xOffset, yOffset);


            /// 绘制特效-形状内容光晕
            DrawContentGlow(g, imageSpaceConverter);

            /// 绘制形状内容
            if (bodyDrawer == null)
            {
                // Both content paths receive the offsets, so the body stays aligned with the
                // rectangle that was made relative to the centre.
                DrawContentWithTransformation(g, imageSpaceConverter, r, xOffset, yOffset);
            }
            else
            {
                DrawContentWithTransformation(g, imageSpaceConverter, r, bodyDrawer, xOffset, yOffset);
            }
        }

        /// <summary>
        /// 动态移动形状
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Moves only the rectangle and rebuilds the outline from it. Effect resources are not
            // refreshed here.
            _rect.X = _rect.X + xDelta;
            _rect.Y = _rect.Y + yDelta;
            UpdateOutlinePoints();
        }

        public override RectangleF Extent
        {
            // Computed from the outline polygon rather than _rect, so it reflects the vertices the
            // subclass actually built.
            get { return UtilGraphic.CalcExtents(_ptsOutline); }
        }

        public override RectangleF BodyBox
        {
            get
            {
                return _rect;
            }
            set
            {
                // The outline is rebuilt first. The effect-resource refresh that follows is what
                // sets this setter apart from Box and SetData.
                _rect = value;
                UpdateOutlinePoints();
                // 尺寸调整后需要更新形状特效所依赖的资源
                UpdateShapeEffectResource(ShapeSettingsType.OutlineAndFill);
            }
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
            // r and the view outline are filled with style settings derived from _styleSettings
            // for the requested mask type.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawPolygonContent(g, imageSpaceConverter, styleSettings, r, pts);
        }

        public override LengthMeasurement CalcLength()
        {
            // The length is measured along the outline polygon in image coordinates.
            return LengthMeasurementHelper.CalcLengthForLines(_ptsOutline, true, true);
        }

        /// <summary>
        /// 根据形状的圆角风格重新计算其多边形外轮廓控制点的坐标
        /// </summary>
        public override void UpdateRoundCornerPoints()
        {
            // Hands the current outline to the round-corner manager, which GetDrawingPoints later
            // asks for zoom-dependent points. UpdateOutlinePoints calls this after every rebuild.
            _roundConersManager.UpdatePoints(_ptsOutline, _styleSettings.EffectSettings.RoundCorners, true);
        }
        #endregion

        #region 辅助函数
        /// <summary>
        /// 绘制形状内容
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The outline is converted to view coordinates on each draw. The style-based fill
            // receives both r and the points, while the drawer overload below needs only the
            // points.
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            DrawPolygonContent(g, imageSpaceConverter, r, pts);
        }

        /// <summary>
        /// 使用指定的绘制器绘制形状内容
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            DrawPolygonContent(g, imageSpaceConverter, pts, bodyDrawer);
        }

        /// <summary>
        /// 以空间变换方式绘制形状内容
        /// </summary>
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, double xOffset, double yOffset)
        {
            /// 将形状转换到视图坐标系统
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            // 将其移回
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);

            // The view outline is shifted by the centre offsets so it lines up with r, which
            // DrawShapeWithTransformation already made relative to the centre.
            DrawPolygonContent(g, imageSpaceConverter, r, pts);
        }

        /// <summary>
        /// 以空间变换方式绘制形状内容，使用指定的形状内容绘制器绘制形状内容
        /// </summary>
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer, double xOffset, double yOffset)
        {
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // Same shift as above, applied before the polygon goes to the body drawer.
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);
            DrawPolygonContent(g, imageSpaceConverter, pts, bodyDrawer);
        }

        /// <summary>
        /// 绘制块状多边形形状的文本
        /// </summary>
        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            // Text is skipped entirely when IsNecessaryToDrawBlockText says so, before any clip is
            // touched.
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            // Null arrays, and arrays with fewer than two points, draw no text.
            if (pts == null || pts.Length <= 1)
            {
                return;
            }

            // The path is disposed by the using block. The previous clip is restored in finally
            // even if text drawing throws, so later drawing on g is not clipped to this shape.
            using (GraphicsPath path = new GraphicsPath())
            {
                // 保存原始的剪切区域
                Region oldClip = g.Clip;
                try
                {
                    path.AddPolygon(pts);

                    // 设置用路径区域作为剪切区域
                    g.SetClip(path);

                    // 计算多边形的矩形区域(注意要计算出多边形在视图坐标系统中的矩形区域)
                    RectangleF r = UtilGraphic.CalcExtents(pts);

                    // 添加边距
                    UpdateRectangleWithMargin(ref r, imageSpaceConverter);

                    // 和剪切区域相交，这样确保文本也不会超出多边形区域
                    g.SetClip(r, CombineMode.Intersect);

                    // At this point the clip is the polygon intersected with the margin-adjusted
                    // bounding box, so the text stays inside both.
                    DrawBlockText(g, imageSpaceConverter, r);
                }
                finally
                {
                    // 恢复原始的剪切区域
                    g.Clip = oldClip;
                }
            }
        }

        /// <summary>
        /// 绘制形状内容的阴影
        /// </summary>
        /// <param name="g"></param>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // Blur shadows ignore r and are drawn by DrawBlurContentShadow. Solid shadows are the
            // outline drawn again at an offset.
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
                DrawSolidContentShadow(g, imageSpaceConverter, r);
            }
        }

        /// <summary>
        /// Same choice as DrawContentShadow, but the solid branch also carries the centre offsets.
        /// </summary>
        private void DrawContentShadowWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, double xOffset, double yOffset)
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
                DrawSolidContentShadowWithTransformation(g, imageSpaceConverter, r, xOffset, yOffset);
            }
        }

        /// <summary>
        /// 绘制硬阴影
        /// </summary>
        /// <param name="g"></param>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            double xOffset;
            double yOffset;
            // The view-coordinate shadow offset is added to r and to every outline point. For
            // example, an offset of (4,4) moves r at (10,10) to (14,14). r is a value copy, so the
            // caller's rectangle is unchanged.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);
            r.Offset((float)xOffset, (float)yOffset);

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);
            DrawPolygonContentSolidShadow(g, imageSpaceConverter, r, pts);
        }

        private void DrawSolidContentShadowWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, double xOffset, double yOffset)
        {
            double offsetX;
            double offsetY;
            // The shadow offset is added to the centre shift. For example, a shadow of (4,4) with
            // offsets (-300,-200) moves the outline points by (-296,-196).
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out offsetX, out offsetY);
            offsetX += xOffset;
            offsetY += yOffset;
            r.Offset((float)offsetX, (float)offsetY);

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            UtilGraphic.TranslatePoints(pts, (float)offsetX, (float)offsetY);
            DrawPolygonContentSolidShadow(g, imageSpaceConverter, r, pts);
        }
        #endregion

        #region Utility
        private List<PointF> GetDrawingPoints(double zoomFactor)
        {
            List<PointF> pts = null;
            // Round-corner points are used only when the shape has round corners and the zoom is
            // positive. Otherwise the raw outline list itself is returned.
            if (HasRoundCorners && zoomFactor > 0)
            {
                pts = _roundConersManager.GetPoints(zoomFactor);
            }
            else
            {
                pts = _ptsOutline;
            }
            return pts;
        }

        /// <summary>
        /// The order matters: the polygon is rebuilt first so the round-corner manager works from
        /// the new vertices.
        /// </summary>
        protected virtual void UpdateOutlinePoints()
        {
            ConstructOutlinePoints(_rect, _ptsOutline);
            UpdateRoundCornerPoints();
        }

        /// <summary>
        /// Empty here, so a subclass that does not override it keeps an empty outline.
        /// </summary>
        protected virtual void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
        }

        protected virtual List<PointF> GetOutlinePointsInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            // A null converter gives a zoom of 0, which selects the raw outline without round
            // corners.
            double zoomFactor = (imageSpaceConverter == null ? 0 : imageSpaceConverter.ZoomFactor);
            List<PointF> pts = GetDrawingPoints(zoomFactor);
            List<PointF> viewPts = null;
            if (pts != null)
            {
                // Returns null when there are no drawing points. Otherwise the converted points
                // come back through viewPts, and callers may then translate them.
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts, out viewPts);
            }
            return viewPts;
        }

        /// <summary>
        /// Clamps to 0..1: negative values become 0, and any value of 1 or more becomes exactly 1.
        /// </summary>
        protected virtual void NormalizeValue(ref double value)
        {
            if (value < 0)
            {
                value = 0;
            }
            if (value >= 1)
            {
                value = 1;
            }
        }
        #endregion
    }
}
