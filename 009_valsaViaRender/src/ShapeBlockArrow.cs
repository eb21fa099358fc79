/*
 * Models a block arrow as a seven-point polygon fitted inside the body rectangle _rect. The shaft
 * thickness and head length are fractions of that rectangle, and the head points left, right, up
 * or down. Each setter that changes the rectangle, a fraction or the direction calls
 * UpdateOutlinePoints, which rebuilds the outline, copies it to the actual points, rebuilds the
 * rounded-corner points and refreshes effect resources, in that order. Drawing reads those cached
 * points, converts them to view coordinates and hands the polygon to the base-class routines for
 * shadow, glow, body and text. The transformed draw path also shifts everything so the shape
 * centre sits at the origin.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 箭头
    /// </summary>
    [Serializable]
    public class ShapeBlockArrow : Shape
    {
        #region 变量定义
        /// <summary>
        /// 默认的方向
        /// </summary>
        public const ArrowDirection DefaultDirection = ArrowDirection.Right;
        /// <summary>
        /// 箭头头部的长度
        /// </summary>
        protected double _headWidth;
        /// <summary>
        /// 箭头宽度
        /// </summary>
        protected double _baseWidth;
        /// <summary>
        /// 记录形状的轮廓路径点
        /// </summary>
        protected List<PointF> _ptsOutline;

        /// <summary>
        /// Refilled from _ptsOutline by UpdateActualOutlinePoints on every rebuild. Rounded
        /// corners, length measurement and unrounded drawing read this list, while Extent reads
        /// _ptsOutline.
        /// </summary>
        protected List<PointF> _ptsOutlineActual;

        /// <summary>
        /// 箭头方向
        /// </summary>
        protected ArrowDirection _direction;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数，默认创建一个向右的箭头
        /// </summary>
        public ShapeBlockArrow()
        {
            // Both fractions start from shared defaults. The outline lists start empty and stay
            // empty until something first runs UpdateOutlinePoints, such as Box, SetData, BodyBox
            // or a fraction setter.
            _type = ShapeType.ShapeBlockArrow;
            _direction = ArrowDirection.Right;
            _headWidth = Constants.DefaultBlockArrowHeadWidth;
            _baseWidth = Constants.DefaultBlockArrowBaseWidth;
            _ptsOutline = new List<PointF>();
            _ptsOutlineActual = new List<PointF>();
        }
        /// <summary>
        /// 构造函数，创建一个指定方向的箭头
        /// </summary>
        /// <param name="direction">指定的方向</param>
        public ShapeBlockArrow(ArrowDirection direction)
        {
            // Takes the direction from the caller. As in the default constructor, no outline is
            // built here.
            _type = ShapeType.ShapeBlockArrow;
            _direction = direction;
            _headWidth = Constants.DefaultBlockArrowHeadWidth;
            _baseWidth = Constants.DefaultBlockArrowBaseWidth;
            _ptsOutline = new List<PointF>();
        }
        #endregion

        #region  属性
        /// <summary>
        /// 获得或设置绘图的矩形，图形将按照矩形的高度和宽度绘制图象
        /// </summary>
        public RectangleF Box
        {
            get
            {
                return this._rect;
            }
            set
            {
                // Unlike SetData, this takes the rectangle exactly as given, then rebuilds the
                // outline so the cached points follow the new box.
                this._rect = value;
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 箭头头部的长度
        /// </summary>
        public double HeadWidth
        {
            get { return _headWidth; }
            set
            {
                _headWidth = value;
                // The fraction is clamped into 0..1 before the rebuild, e.g. 1.4 is stored as 1
                // and -0.2 as 0. This keeps the head point inside the rectangle.
                NormalizeValue(ref _headWidth);
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 箭头宽度
        /// </summary>
        public double BaseWidth
        {
            get { return _baseWidth; }
            set
            {
                _baseWidth = value;
                // The fraction is the share of the cross dimension the shaft fills, clamped like
                // HeadWidth. At 1 the shaft is as thick as the head base, and at 0 it has no
                // thickness.
                NormalizeValue(ref _baseWidth);
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 箭头方向
        /// </summary>
        public ArrowDirection Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                // The outline is rebuilt at once because the point layout depends entirely on the
                // direction.
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 箭头的轮廓点
        /// </summary>
        public List<PointF> OutlinePoints
        {
            get
            {
                // Returns the live cached list rather than a copy. The next rebuild clears and
                // refills this same list.
                return _ptsOutline;
            }
        }
        #endregion

        #region IShape 成员

        /// <summary>
        /// 设置绘图矩形，图形将按照矩形的高度和宽度绘制图象
        /// </summary>
        /// <param name="left">绘图矩形的左外边界</param>
        /// <param name="top">绘图矩形的上外边界</param>
        /// <param name="right">绘图矩形的右外边界</param>
        /// <param name="bottom">绘图矩形的下外边界</param>
        public virtual void SetData(float left, float top, float right, float bottom)
        {
            System.Diagnostics.Debug.Assert(_rect != null);

            // UpdateRectangle fills _rect from the four edges. The outline is rebuilt afterwards
            // so the cached points match the new box.
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);

            UpdateOutlinePoints();
        }
        /// <summary>
        /// 获得图形的绘图矩形，图形将按照矩形绘制
        /// </summary>
        /// <returns>图形绘制的矩形</returns>
        public virtual RectangleF GetData()
        {
            return _rect;
        }

        #endregion

        #region 绘图函数
        /// <summary>
        /// 绘制图形的内容
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">绘图变量</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Passing no body drawer selects the style-based DrawContent path.
            DrawShape(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 在变换矩阵状态下，绘制形状
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">绘图转换参数</param>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Same as the untransformed entry point: no body drawer, so the default fill is used.
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 绘制图形的内容
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">绘图变量</param>
        /// <param name="bodyDrawer">图形体哎绘图</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g
                || null == _rect)
            {
                return;
            }
            // Works on a copy so converting to view coordinates leaves the model rectangle _rect
            // unchanged.
            RectangleF rect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

            // draw the shape
            DrawContentShadow(g, imageSpaceConverter, rect);
            // Glow is drawn after the shadow and before the body, so the body ends up on top of
            // both.
            DrawContentGlow(g, imageSpaceConverter);

            // A supplied body drawer replaces the default polygon fill.
            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, rect);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rect, bodyDrawer);
            }
        }
        /// <summary>
        /// 在图形体进行变换矩阵状态下绘制形状
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">绘图转换参数</param>
        /// <param name="bodyDrawer">图形体的绘图工具</param>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g
                || null == _rect)
            {
                return;
            }
            RectangleF rect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);
            // The centre is taken in model space and converted on its own, so the offsets below
            // are in view units.
            PointF pt = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref pt);
            UtilGraphic.RelateToPoint(ref rect, pt);
            // Negating the view-space centre gives the shift applied to shadow and body points,
            // expressing them relative to the shape centre.
            double xOffset = -pt.X, yOffset = -pt.Y;
            DrawContentShadowWithTransformation(g, imageSpaceConverter, rect, xOffset, yOffset);

            DrawContentGlow(g, imageSpaceConverter);

            if (null == bodyDrawer)
            {
                DrawContentWithTransformation(g, imageSpaceConverter, rect, xOffset, yOffset);
            }
            else
            {
                DrawContentWithTransformation(g, imageSpaceConverter, rect, bodyDrawer, xOffset, yOffset);
            }
        }
        #endregion   // enf of 绘图函数

        #region Shape 成员
        /// <summary>
        /// 克隆函数
        /// </summary>
        /// <returns>克隆体</returns>
        public override object Clone()
        {
            // Each setter below triggers a full rebuild. Until Direction is copied, the
            // intermediate outlines use the new object's default direction.
            ShapeBlockArrow newShape = new ShapeBlockArrow();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
            newShape.Direction = _direction;
            newShape.CopyCommonDataFrom(this);
            // Common data is copied after the geometry. This last rebuild regenerates rounded
            // corners and effect resources using whatever CopyCommonDataFrom brought over.
            newShape.UpdateOutlinePoints();
            return newShape;
        }

        /// <summary>
        /// Clone without effect resources
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            // Copies the same geometry as Clone but uses the effect-free common copy and does no
            // final rebuild.
            ShapeBlockArrow newShape = new ShapeBlockArrow();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
            newShape.Direction = _direction;
            newShape.CopyCommonDataWithoutEffectFrom(this);
            return newShape;
        }
        /// <summary>
        /// 图形的外接矩形，包括旋转后的外接矩形
        /// </summary>
        public override RectangleF Extent
        {
            get
            {
                // Extent comes from the unrounded outline in model coordinates. For example, a
                // right arrow in (0,0,100,40) with fractions in range spans exactly that box.
                return UtilGraphic.CalcExtents(_ptsOutline);
            }
        }
        /// <summary>
        /// 移动图形
        /// </summary>
        /// <param name="xDelta">x方向平移的大小</param>
        /// <param name="yDelta">y方向平移的大小</param>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // The rectangle is moved in place and the outline is rebuilt from it rather than
            // shifted point by point.
            _rect.X += xDelta;
            _rect.Y += yDelta;
            UpdateOutlinePoints();
        }
        /// <summary>
        /// 图形体外接矩形
        /// </summary>
        public override RectangleF BodyBox
        {
            get
            {
                return _rect;
            }
            set
            {
                _rect = value;
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 图形中心
        /// </summary>
        public override PointF Center
        {
            get
            {
                // This is the centre of the body rectangle, not of the outline points. The
                // transformed draw path uses it as its origin.
                return UtilGraphic.CalcRectangleFCenter(_rect);
            }
        }
        /// <summary>
        /// 绘制蒙板效果
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="maskType">蒙板类型</param>
        public override void DrawShapeMask(System.Drawing.Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            RectangleF rect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // Derives a style variant for the requested mask type from the current style, then
            // fills the same view-space outline with it.
            StyleSettings ss = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawPolygonContent(g, imageSpaceConverter, ss, rect, pts);
        }
        /// <summary>
        /// 计算图形的长度
        /// </summary>
        /// <returns>箭头图形的长度</returns>
        public override LengthMeasurement CalcLength()
        {
            // Length is measured along the actual (unrounded) outline points, whether or not
            // rounded corners are shown.
            return LengthMeasurementHelper.CalcLengthForLines(_ptsOutlineActual, true, true);
        }
        /// <summary>
        /// 更新倒角点
        /// </summary>
        public override void UpdateRoundCornerPoints()
        {
            // Rounded-corner points are derived from the actual outline, so
            // UpdateActualOutlinePoints must run before this, as it does in UpdateOutlinePoints.
            _roundConersManager.UpdatePoints(_ptsOutlineActual, _styleSettings.EffectSettings.RoundCorners, true);
        }
        /// <summary>
        /// 计算图形的面积
        /// </summary>
        /// <returns>箭头图形的面积</returns>
        public override double CalcArea()
        {
            // Directions other than the four listed here leave the area at 0.
            double dAreaFinal = 0.0d;
            double areaHeadWidth;

            switch (_direction)
            {
                case ArrowDirection.Right:
                case ArrowDirection.Left:
                    {
                        // calculate the head width and base width
                        double areaBaseWidth = _rect.Height * _baseWidth;
                        // The area is the shaft rectangle plus a triangular head. For a 100x40
                        // rect with BaseWidth 0.5 and HeadWidth 0.3, the shaft is 20 thick and the
                        // head 30 long, so 20*70 + 40*30/2 = 1400 + 600 = 2000.
                        areaHeadWidth = _rect.Width * _headWidth;

                        // calculate the total area
                        dAreaFinal = areaBaseWidth * (_rect.Width - areaHeadWidth) + _rect.Height * areaHeadWidth / 2;
                    }
                    break;
                case ArrowDirection.Up:
                case ArrowDirection.Down:
                    {
                        // calculate the head width and base width
                        double areaBaseWidth = _rect.Width * _baseWidth;
                        // Same formula with width and height swapped, because vertical arrows
                        // measure the head along the height.
                        areaHeadWidth = _rect.Height * _headWidth;

                        // calculate the total area
                        dAreaFinal = areaBaseWidth * (_rect.Height - areaHeadWidth) + _rect.Width * areaHeadWidth / 2;
                    }
                    // end of case ArrowDirection.Up, case ArrowDirection.Down
                    break;
            }
            return dAreaFinal;
        }

        #endregion

        #region 绘制图形体
        /// <summary>
        /// 绘制图形体
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="r">绘图矩形</param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The rectangle r is the view-space body box and goes to the style-based polygon fill.
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            DrawPolygonContent(g, imageSpaceConverter, r, pts);
        }
        /// <summary>
        /// 绘制箭头的图形体
        /// </summary>
        /// <param name="g">GDI绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="r">绘图矩形</param>
        /// <param name="bodyDrawer">绘图代理</param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // The body-drawer overload of DrawPolygonContent takes only the points, not the
            // rectangle.
            DrawPolygonContent(g, imageSpaceConverter, pts, bodyDrawer);
        }
        /// <summary>
        /// 在变换状态下绘制图形体
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="r">绘制图形的矩形</param>
        /// <param name="xOffset">绘制坐标变换的x偏移</param>
        /// <param name="yOffset">绘制坐标变换的y偏移</param>
        protected virtual void DrawContentWithTransformation(
            Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r,
            double xOffset, double yOffset)
        {

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // The points come back in view coordinates and are then shifted by the centre offset.
            // The rectangle r is passed on as the caller prepared it.
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);
            DrawPolygonContent(g, imageSpaceConverter, r, pts);
        }
        /// <summary>
        /// 在变换状态下绘制图形体
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="r">绘制图形的矩形</param>
        /// <param name="bodyDrawer">图形体的绘图工具</param>
        /// <param name="xOffset">绘制坐标变换的x偏移</param>
        /// <param name="yOffset">绘制坐标变换的y偏移</param>
        protected virtual void DrawContentWithTransformation(
            Graphics g, IImageSpaceConverter imageSpaceConverter,
            RectangleF r, IShapeBodyDrawer bodyDrawer,
            double xOffset, double yOffset)
        {

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // Same shift as the other transformed overload, but the fill goes through the supplied
            // body drawer.
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);
            DrawPolygonContent(g, imageSpaceConverter, pts, bodyDrawer);
        }
        /// <summary>
        /// 绘制文本块
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="pts">箭头轮廓点</param>
        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            // 图形文本块是否存在
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            // With a null array or a single point there is no polygon to clip to, so no text is
            // drawn.
            if ((pts == null) || (pts.Length <= 1))
            {
                return;
            }
            // draw the text block
            using (GraphicsPath path = new GraphicsPath())
            {
                // The current clip is saved and restored in finally, so text clipping does not
                // carry into later drawing even if drawing throws.
                Region oldClip = g.Clip;
                try
                {
                    // calculate the region of the textblock
                    path.AddPolygon(pts);
                    // Text is first clipped to the arrow polygon and then intersected with the
                    // margin-adjusted extents, so it stays inside both.
                    g.SetClip(path);

                    // The extents of the view-space polygon give the text layout box before
                    // margins are applied.
                    RectangleF rText = UtilGraphic.CalcExtents(pts);
                    UpdateRectangleWithMargin(ref rText, imageSpaceConverter);

                    g.SetClip(rText, CombineMode.Intersect);

                    DrawBlockText(g, imageSpaceConverter, rText);
                }
                finally
                {
                    g.Clip = oldClip;
                }
            }
        }
        /// <summary>
        /// 得到绘图的点
        /// </summary>
        /// <param name="zoomFactor"></param>
        /// <returns></returns>
        private List<PointF> GetDrawingPoints(double zoomFactor)
        {
            List<PointF> pts = null;
            // Rounded points are used only when corners are rounded and the zoom factor is
            // positive. A zero factor, as with a null converter, falls back to the unrounded
            // actual outline.
            if (HasRoundCorners && zoomFactor > 0.0)
            {
                pts = _roundConersManager.GetPoints(zoomFactor);
            }
            else
            {
                // Returns the field list itself, not a copy.
                pts = this._ptsOutlineActual;
            }
            return pts;
        }
        #endregion // 绘制图形体

        /// <summary>
        /// 图形进行反转
        /// </summary>
        /// <param name="flip">反转的结果</param>
        public override void FlipShape(FlipResult flip)
        {
            // The Direction setter rebuilds the outline for the flipped direction. The rectangle
            // is not changed.
            Direction = UtilFlip.FlipArrow(_direction, flip);
        }

        #region 工具函数
        /// <summary>
        /// 更新轮廓点
        /// </summary>
        protected virtual void UpdateOutlinePoints()
        {
            // Order matters: build the outline, copy it to the actual points, derive the rounded
            // corners from that copy, then refresh effect resources for the new geometry.
            ConstructOutlinePoints(_rect, _ptsOutline);
            UpdateActualOutlinePoints();
            this.UpdateRoundCornerPoints();
            UpdateShapeEffectResource(ShapeSettingsType.Unknown);
        }
        /// <summary>
        /// 得到绘图视图的可视坐标下图形的边界点
        /// </summary>
        /// <param name="imageSpaceConverter">坐标变化参数</param>
        /// <returns>图形的边界点</returns>
        protected virtual List<PointF> GetOutlinePointsInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            // A null converter yields zoom 0, which makes GetDrawingPoints return the unrounded
            // points.
            double zoomFactor = imageSpaceConverter == null ? 0 : imageSpaceConverter.ZoomFactor;
            List<PointF> pts = GetDrawingPoints(zoomFactor);
            List<PointF> ptsView = null;
            // If there are no drawing points, null is returned and the caller gets no polygon.
            if (pts != null)
            {
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts, out ptsView);
            }
            return ptsView;
        }
        /// <summary>
        /// 更新箭头的边界轮廓点
        /// </summary>
        /// <param name="r"></param>
        /// <param name="pts"></param>
        protected virtual void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            // Only the four single directions are handled. Any other value leaves the list as it
            // was.
            switch (_direction)
            {
                case ArrowDirection.Left:
                    ConstructOutlinePointsLeft(r, pts);
                    break;
                case ArrowDirection.Right:
                    ConstructOutlinePointsRight(r, pts);
                    break;
                case ArrowDirection.Up:
                    ConstructOutlinePointsUp(r, pts);
                    break;
                case ArrowDirection.Down:
                    ConstructOutlinePointsDown(r, pts);
                    break;
            }
        }
        /// <summary>
        /// 构造实际的轮廓顶点
        /// </summary>
        /// <param name="r">箭头包围矩形</param>
        /// <param name="pts">箭头顶点</param>
        protected virtual void ConstructActualOutlinePoints(RectangleF r, List<PointF> pts)
        {
            // Reuses the main outline construction for the given rectangle and list.
            ConstructOutlinePoints(r, pts);
        }
        /// <summary>
        /// 将比例值设置在允许的范围内
        /// </summary>
        /// <param name="value">值</param>
        protected virtual void NormalizeValue(ref double value)
        {
            // Clamps a fraction into [0,1]. NaN fails both tests and is kept as is.
            if (value < 0)
            {
                value = 0;
            }
            if (value >= 1)
            {
                value = 1;
            }
        }
        /// <summary>
        /// 构造向右的箭头的边界
        /// </summary>
        /// <param name="r">箭头的包围矩形</param>
        /// <param name="pts">箭头的边界轮廓路径</param>
        protected virtual void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            // Points go round the outline starting at the tail's upper corner. For rect
            // (0,0,100,40), BaseWidth 0.5 and HeadWidth 0.3 they are (0,10), (70,10), (70,0),
            // (100,20), (70,40), (70,30), (0,30). Later points read earlier entries, so the order
            // of the Add calls matters.
            System.Diagnostics.Debug.Assert(pts != null);

            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            // This baseWidth is the gap between the rectangle edge and the shaft on each side, not
            // the shaft thickness. A height of 40 with BaseWidth 0.5 gives 40*0.5/2 = 10.
            double baseWidth = r.Height * (1 - _baseWidth) / 2;

            // create the outline of the right arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)left, (float)(top + baseWidth)));
            // 2nd
            pts.Add(new PointF((float)(left + r.Width * (1 - _headWidth)), pts[0].Y));
            // 3rd
            pts.Add(new PointF(pts[1].X, (float)top));
            // 4th
            pts.Add(new PointF((float)right, (float)((top + bottom) / 2)));
            // 5th
            pts.Add(new PointF(pts[1].X, (float)bottom));
            // 6th
            pts.Add(new PointF(pts[1].X, (float)(bottom - baseWidth)));
            // 7th
            pts.Add(new PointF((float)left, pts[5].Y));
            // sideless
        }
        /// <summary>
        /// 构造向左的箭头的边界
        /// </summary>
        /// <param name="r">箭头的包围矩形</param>
        /// <param name="pts">箭头的边界轮廓路径</param>
        protected virtual void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            // Mirror of the right arrow with x measured from the right edge. For rect
            // (0,0,100,40), BaseWidth 0.5 and HeadWidth 0.3 the points are (100,10), (30,10),
            // (30,0), (0,20), (30,40), (30,30), (100,30).
            System.Diagnostics.Debug.Assert(pts != null);
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            double baseWidth = r.Height * (1 - _baseWidth) / 2;

            // create the outline of the left arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)right, (float)(top + baseWidth)));
            // 2nd
            pts.Add(new PointF((float)(right - r.Width * (1 - _headWidth)), pts[0].Y));
            // 3rd
            pts.Add(new PointF(pts[1].X, (float)top));
            // 4th
            pts.Add(new PointF((float)left, (float)((top + bottom) / 2)));
            // 5th
            pts.Add(new PointF(pts[1].X, (float)bottom));
            // 6th
            pts.Add(new PointF(pts[1].X, (float)(bottom - baseWidth)));
            // 7th
            pts.Add(new PointF((float)right, pts[5].Y));
            // sideless
        }
        /// <summary>
        /// 构造向上的箭头的边界
        /// </summary>
        /// <param name="r">箭头的包围矩形</param>
        /// <param name="pts">箭头的边界轮廓路径</param>
        protected virtual void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            System.Diagnostics.Debug.Assert(pts != null);
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            // Here the side gap is taken across the width, and the head length runs down from the
            // top along the height.
            double baseWidth = r.Width * (1 - _baseWidth) / 2;

            // For rect (0,0,40,100), BaseWidth 0.5 and HeadWidth 0.3 the gap is 10 and the head is
            // 30. The points are (10,100), (10,30), (0,30), (20,0), (40,30), (30,30), (30,100).
            double headWidth = r.Height * _headWidth;

            // create the outline of the up arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)(left + baseWidth), (float)bottom));
            // 2nd
            pts.Add(new PointF(pts[0].X, (float)(top + headWidth)));
            // 3rd
            pts.Add(new PointF((float)left, pts[1].Y));
            // 4th
            pts.Add(new PointF((float)((left + right) / 2), (float)top));
            // 5th
            pts.Add(new PointF((float)right, pts[2].Y));
            // 6th
            pts.Add(new PointF((float)(right - baseWidth), pts[2].Y));
            // 7th
            pts.Add(new PointF(pts[5].X, (float)bottom));
            // sideless
        }
        /// <summary>
        /// 构造向下的箭头的边界
        /// </summary>
        /// <param name="r">箭头的包围矩形</param>
        /// <param name="pts">箭头的边界轮廓路径</param>
        protected virtual void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            System.Diagnostics.Debug.Assert(pts != null);
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            double baseWidth = r.Width * (1 - _baseWidth) / 2;

            // The head length is measured up from the bottom. For rect (0,0,40,100), BaseWidth 0.5
            // and HeadWidth 0.3 the points are (10,0), (10,70), (0,70), (20,100), (40,70),
            // (30,70), (30,0).
            double headWidth = r.Height * _headWidth;

            // create the outline of the down arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)(left + baseWidth), (float)top));
            // 2nd
            pts.Add(new PointF(pts[0].X, (float)(bottom - headWidth)));
            // 3rd
            pts.Add(new PointF((float)left, pts[1].Y));
            // 4th
            pts.Add(new PointF((float)((left + right) / 2), (float)bottom));
            // 5th
            pts.Add(new PointF((float)right, pts[2].Y));
            // 6th
            pts.Add(new PointF((float)(right - baseWidth), pts[2].Y));
            // 7th
            pts.Add(new PointF(pts[5].X, (float)top));

        }

        /// <summary>
        /// 更新实际的顶点
        /// </summary>
        protected virtual void UpdateActualOutlinePoints()
        {
            // Whatever list ClonePoints returns becomes the actual outline. Rounded corners and
            // length measurement read from it.
            _ptsOutlineActual = UtilData.ClonePoints(_ptsOutline);
        }
        #endregion

        #region 绘制图形的内容

        /// <summary>
        /// 绘制图形内容的阴影
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="rExtents">箭头图形的外接矩形</param>
        protected virtual void DrawContentShadow(
            Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents)
        {
            // Nothing is drawn unless the shadow settings call for it. Blurred shadows ignore the
            // extents; solid ones are drawn as a displaced copy of the outline.
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            // The blur path takes neither the extents nor any offset.
            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, rExtents);
            }
        }
        /// <summary>
        /// 绘制图形内容的阴影
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="rExtents">箭头图形的外接矩形</param>
        /// <param name="xOffset">阴影的x偏移</param>
        /// <param name="yOffset">阴影的y偏移</param>
        protected virtual void DrawContentShadowWithTransformation(
            Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents,
            double xOffset, double yOffset)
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
                DrawSolidContentShadowWithTransformation(g, imageSpaceConverter, rExtents, xOffset, yOffset);
            }
        }
        /// <summary>
        /// 绘制Solid类型的阴影
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="rExtents">外接矩形</param>
        protected virtual void DrawSolidContentShadow
                (Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents)
        {
            double xOffset, yOffset;
            // The shadow offset is converted to view units and applied to both the extents and the
            // outline, so the solid shadow is the body shape moved by that amount.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);
            rExtents.Offset((float)xOffset, (float)yOffset);
            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            UtilGraphic.TranslatePoints(pts, (float)xOffset, (float)yOffset);

            DrawPolygonContentSolidShadow(g, imageSpaceConverter, rExtents, pts);
        }
        /// <summary>
        /// 绘制Solid类型的阴影
        /// </summary>
        /// <param name="g">绘图表面</param>
        /// <param name="imageSpaceConverter">坐标转换参数</param>
        /// <param name="rExtents">外接矩形</param>
        /// <param name="xOffset">x方向的偏移量</param>
        /// <param name="yOffset">y方向的偏移量</param>
        protected virtual void DrawSolidContentShadowWithTransformation
                (Graphics g, IImageSpaceConverter imageSpaceConverter,
                RectangleF rExtents, double xOffset, double yOffset)
        {
            double dxOffset, dyOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out dxOffset, out dyOffset);

            // The centre offset is added on top of the shadow offset so the shadow lands in the
            // same centre-relative space as the body. For example, shadow (4,4) with the centre at
            // (50,20) gives (-46,-16).
            dxOffset += xOffset;
            dyOffset += yOffset;
            rExtents.Offset((float)dxOffset, (float)dyOffset);

            List<PointF> pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            UtilGraphic.TranslatePoints(pts, (float)dxOffset, (float)dyOffset);

            DrawPolygonContentSolidShadow(g, imageSpaceConverter, rExtents, pts);
        }
        #endregion
    }
}
