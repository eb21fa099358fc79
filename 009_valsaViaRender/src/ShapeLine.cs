/*
 * ShapeLine keeps an ordered list of image-space points and draws them as an open line, or draws a
 * wavy-line or rounded-corner version of those points when those effects are on. Any method that
 * changes the points also calls UpdateWavyLine and UpdateRoundCornerPoints, because those derived
 * point sets are built from _pts and would otherwise go stale; most of these methods also refresh
 * the effect resources. Drawing always starts from GetOutlinePointsInViewCoord. That method picks
 * the effect points for the current zoom, copies them into an array and converts the array to view
 * coordinates. Shadow, glow and the line are then painted in that order, so the line lands on top.
 * The "InTransformation" variants first make the points relative to the shape center in view
 * coordinates.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 线。
    /// </summary>
    public class ShapeLine : Shape,  IPointsData
    {
        #region 成员

        /// <summary>
        /// 波线管理器。
        /// </summary>
        WavyLineManager _wavyLine;

        #endregion

        #region 成员

        /// <summary>
        /// 端点。
        /// </summary>
        protected List<PointF> _pts = new List<PointF>();

        #endregion

        #region 构造函数

        /// <summary>
        /// 运用缺省值初始化 ShapeLine 类的新实例。
        /// </summary>
        public ShapeLine() : base()
        {
            // Sets the shape kind. Subclasses such as ShapePolygon overwrite this value after
            // base() has run.
            _type = ShapeType.Line;

            // Must exist before any point change, because every mutator calls UpdateWavyLine,
            // which uses this manager.
            _wavyLine = new WavyLineManager();
        }

        #endregion

        #region IShape接口

        /// <summary>
        /// Draws shadow, glow and line from one shared view-space point array. A null Graphics or a
        /// null point list draws nothing.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null) { return; }

            // These points already carry the wavy or rounded-corner effect for the current zoom,
            // because they come from GetDrawingPoints.
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                DrawContentShadow(g, imageSpaceConverter, pts);
                DrawContentGlow(g, imageSpaceConverter);
                DrawContent(g, imageSpaceConverter, pts);
            }
        }

        /// <summary>
        /// Same order as DrawShape, but the points are related to the shape center first.
        /// </summary>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                PointF ptCenter = Center;
                // The center is converted with the same converter as the points, so both are in
                // view coordinates before RelateToPoint combines them.
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

                UtilGraphic.RelateToPoint(pts, ptCenter);

                DrawContentShadow(g, imageSpaceConverter, pts);
                DrawContentGlow(g, imageSpaceConverter);
                DrawContent(g, imageSpaceConverter, pts);
            }
        }

        /// <summary>
        /// Draws only the line-style layer chosen by indexFromBottom, with no shadow or glow.
        /// </summary>
        protected override void DrawShapeWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                DrawContentWithLineStyleIndex(g, imageSpaceConverter, pts, indexFromBottom);
            }
        }
        /// <summary>
        /// Layered drawing with the points related to the view-space center, as in
        /// DrawShapeInTransformation.
        /// </summary>
        protected override void DrawShapeWithStyleLayerInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                PointF ptCenter = Center;
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

                UtilGraphic.RelateToPoint(pts, ptCenter);

                DrawContentWithLineStyleIndex(g, imageSpaceConverter, pts, indexFromBottom);
            }
        }

        /// <summary>
        /// The points are deep-copied and passed through SetData, so the clone owns its own list
        /// and rebuilds its wave and corner points. Style and other common data are copied
        /// afterwards.
        /// </summary>
        public override object Clone()
        {
            ShapeLine lineClone = new ShapeLine();

            List<PointF> points = UtilData.ClonePoints(_pts);
            lineClone.SetData(points);

            lineClone.CopyCommonDataFrom(this);

            return lineClone;
        }
        /// <summary>
        /// Same as Clone, except the common data is copied without the effect resources.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeLine retShape = new ShapeLine();

            List<PointF> points = null;
            points = UtilData.ClonePoints(_pts);

            retShape.SetData(points);

            retShape.CopyCommonDataWithoutEffectFrom(this);

            return retShape;
        }

        /// <summary>
        /// The bounds come from the raw _pts, not from the wavy or rounded points that are actually
        /// drawn.
        /// </summary>
        public override RectangleF Extent
        {
            get { return UtilGraphic.CalcExtents(_pts); }
        }

        public override RectangleF BodyBox
        {
            get { return UtilGraphic.CalcExtents(_pts); }
            // Assigning a box rescales the points to fit it through SetNewExtent; it does not
            // store the rectangle.
            set { SetNewExtent(value); }
        }

        /// <summary>
        /// 平移图形。
        /// </summary>
        /// <param name="xDelta">X 位移。</param>
        /// <param name="yDelta">Y 位移。</param>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            UtilGraphic.TranslatePoints(_pts, xDelta, yDelta);

            // The wave and rounded corners are built from _pts, so they are rebuilt after every
            // move.
            UpdateWavyLine();

            UpdateRoundCornerPoints();
        }

        //用遮罩填充目标画布的指定区域
        /// <summary>
        /// 将遮罩图形填充到屏幕。
        /// </summary>
        /// <param name="g">GDI+绘图图面。</param>
        /// <param name="imageSpaceConverter">图像空间转换器，可以将图像坐标转换到视图坐标。</param>
        /// <param name="maskType">遮罩类型。</param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Unlike DrawShape, this also stops on an empty array, and it does not test g for
            // null.
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            if (pts == null || pts.Length == 0) { return; }

            // The mask is drawn with a style derived from the current one for the given mask type.
            // Only the content is drawn, without shadow or glow.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, pts, styleSettings);
        }

        public override void UpdateWavyLineResource()
        {
            UpdateWavyLine();
        }

        public override void UpdateRoundCornerPoints()
        {
            // ShapePolygon overrides this method and passes true as the last argument.
            _roundConersManager.UpdatePoints(_pts, _styleSettings.EffectSettings.RoundCorners, false);
        }

        /// <summary>
        /// 对形状的边界点进行翻转。
        /// </summary>
        /// <param name="flip">翻转通过CUtilFlip.GetFlipResult(newRect,oldRect)获得,</param>
        public override void FlipShape(FlipResult flip)
        {
            UtilFlip.FlipPoints(_pts, flip);

            UpdateWavyLine();

            UpdateRoundCornerPoints();

            // A flip also refreshes the effect resources, which TranslateShape and SetNewExtent do
            // not.
            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        #endregion

        #region IPointsData 成员

        /// <summary>
        /// 获取或设置端点集合。
        /// </summary>
        public virtual List<PointF> Points
        {
            get
            {
                // Returns the live list, so any edit the caller makes bypasses the wave and corner
                // updates.
                return _pts;
            }

            set
            {
                // Stores the caller's list itself, not a copy, and does not refresh the effect
                // resources. Setting null is allowed; PointCount and AddPoint both handle that
                // case.
                _pts = value;

                UpdateWavyLine();

                UpdateRoundCornerPoints();
            }
        }

        /// <summary>
        /// 用点集合更新图形。
        /// </summary>
        /// <param name="pts">点集合。</param>
        public virtual void SetData(List<PointF> pts)
        {
            // Copies the elements into the existing list, so the caller keeps sole ownership of
            // pts.
            _pts.Clear(); _pts.AddRange(pts);

            UpdateWavyLine();

            UpdateRoundCornerPoints();

            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        /// <summary>
        /// Returns false and changes nothing when index is outside 0 to PointCount - 1. For
        /// example, with 3 points, index 3 is rejected.
        /// </summary>
        public virtual bool SetPoint(int index, PointF pt)
        {
            bool success = false;

            if (index >= 0 && index < PointCount)
            {
                _pts[index] = pt;

                UpdateWavyLine();

                UpdateRoundCornerPoints();

                UpdateShapeEffectResource(ShapeSettingsType.None);

                success = true;
            }

            return success;
        }

        /// <summary>
        /// 获取形状数据的引用。本设计不考虑数据传递的性能损失。也就是说任何点数据的传递，包括大批量的数据传递都尽可能采用复制，而不是采用引用。
        /// 所以该方法默认采取获取引用的操作，实际上有修改CShape内部数据的危险。
        /// </summary>
        /// <returns>点数据的引用。</returns>
        public virtual List<PointF> GetData()
        {
            return _pts;
        }

        /// <summary>
        /// 获取指定位置的点。
        /// </summary>
        /// <param name="index">图形自定义端点的索引。</param>
        /// <returns>图形自定义端点的坐标。</returns> 
        public virtual PointF GetPoint(int index)
        {
            // Unlike SetPoint and MovePointTo, a bad index here throws instead of returning false.
            if (index < 0 || index >= _pts.Count)
            {
                throw new IndexOutOfRangeException();
            }

            return _pts[index];
        }

        /// <summary>
        /// 添加一个点。
        /// </summary>
        /// <param name="pt">一个坐标点。</param>
        public virtual void AddPoint(PointF pt)
        {
            // Rebuilds the list if the Points setter left it null.
            if (_pts == null) { _pts = new List<PointF>(); }

            _pts.Add(pt);

            UpdateWavyLine();

            UpdateRoundCornerPoints();

            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        /// <summary>
        /// 获取图形自定义端点的数量。
        /// </summary>
        public virtual int PointCount
        {
            get
            {
                if (_pts != null) { return _pts.Count; }

                return 0;
            }
        }

        /// <summary>
        /// 计算图形的周长。
        /// </summary>
        /// <returns>图形的周长。</returns>
        public override LengthMeasurement CalcLength()
        {
            // ShapePolygon makes the same call with true as the second argument.
            return LengthMeasurementHelper.CalcLengthForLines(_pts, false, true);
        }

        #endregion

        #region ICanModifyShape 成员

        /// <summary>
        /// Works like SetPoint but does not refresh the effect resources.
        /// </summary>
        public virtual bool MovePointTo(int index, float x, float y)
        {
            bool success = false;

            if (index >= 0 && index < PointCount)
            {
                // PointF is a value type, so the element is copied, edited and written back.
                // Assigning to _pts[index].X directly would not compile.
                PointF pt = _pts[index];
                pt.X = x; pt.Y = y;

                _pts[index] = pt;

                UpdateWavyLine();

                UpdateRoundCornerPoints();

                success = true;
            }

            return success;
        }

        /// <summary>
        /// 移除冗余的顶点。
        /// </summary>
        public virtual void RemoveRedundantVertices()
        {
            // Works on _pts in place and does not rebuild the wave or corner points.
            RemoveRedundantVertices(_pts);
        }

        /// <summary>
        /// 将图形变换到指定的边界矩形中。
        /// </summary>
        /// <param name="r">图像空间中的边界矩形。</param>
        public virtual void SetNewExtent(RectangleF r)
        {
            UtilGraphic.FitPointsInNewExtents(_pts, r);

            UpdateWavyLine();

            UpdateRoundCornerPoints();
        }

        #endregion

        #region 内部操作

        /// <summary>
        /// A zoom factor of 0 gives image-space effect points. When no effect is on, the result is
        /// _pts itself, not a copy.
        /// </summary>
        public List<PointF> GetOutlinePoints()
        {
            return GetDrawingPoints(0);
        }

        /// <summary>
        /// Always returns a new list. The copy is rotated by _rotation about Center only while
        /// InRotation is true.
        /// </summary>
        public List<PointF> GetPointsInRotation()
        {
            List<PointF> pts = new List<PointF>();
            pts.AddRange(_pts);
            if (InRotation)
            {
                UtilGraphic.RotatePoints(Center, pts, _rotation);
            }
            return pts;
        }

        public List<PointF> GetPointsCopy()
        {
            List<PointF> pts = new List<PointF>();
            pts.AddRange(_pts);
            return pts;
        }

        protected virtual PointF[] GetOutlinePointsInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            // With no converter, the zoom factor used is 0.
            double zoomFactor = imageSpaceConverter == null ? 0 : imageSpaceConverter.ZoomFactor;

            // ToArray makes a copy, so the in-place conversion below never changes _pts or the
            // effect managers' lists.
            PointF[] pts = GetDrawingPointsArray(zoomFactor);

            if (pts != null)
            {
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
            }

            return pts;
        }

        /// <summary>
        /// 内容显示，包括图形背景和线，不包括文本。
        /// 因为内容显示可能被classCShapeLine的派生类机所调用，所以独立列出。
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            // Draws with the shape's own style. The other overload takes another style for masks
            // and shadows.
            DrawContent(g, imageSpaceConverter, pts, _styleSettings);
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, StyleSettings styleSettings)
        {
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, styleSettings.LineSettings);
        }

        protected virtual void DrawContentWithLineStyleIndex(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, int indexFromBottom)
        {
            ShapeHelper.DrawLineWithStyleLayer(g, imageSpaceConverter, pts, _styleSettings.LineSettings, indexFromBottom);
        }

        /// <summary>
        /// Uses a blur shadow or a solid shadow; nothing is drawn when the shadow is not needed.
        /// </summary>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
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
        /// The array is cloned before it is offset, so the caller's pts are unchanged for the
        /// content drawn next. For example, an offset of (3, 4) moves (10, 10) to (13, 14) only in
        /// the copy.
        /// </summary>
        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (pts == null) { return; }

            double xOffset = 0, yOffset = 0;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);

            //建立图形以外的副本
            PointF[] pts2 = (PointF[])pts.Clone();
            UtilGraphic.TranslatePoints(pts2, (float)xOffset, (float)yOffset);

            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            // The shadow is the same line drawn with a style derived for a solid shadow.
            DrawContent(g, imageSpaceConverter, pts2, shadowStyleSettings);
        }

        /// <summary>
        /// Draws only shadow and glow, without the line itself.
        /// </summary>
        protected override void DrawShapeShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                DrawContentShadow(g, imageSpaceConverter, pts);
                DrawContentGlow(g, imageSpaceConverter);
            }
        }
        /// <summary>
        /// Shadow and glow only, with the points related to the view-space center.
        /// </summary>
        protected override void DrawShapeShadowAndGlowInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null) { return; }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            if (pts != null)
            {
                PointF ptCenter = Center;
                CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

                UtilGraphic.RelateToPoint(pts, ptCenter);

                DrawContentShadow(g, imageSpaceConverter, pts);
                DrawContentGlow(g, imageSpaceConverter);
            }
        }

        /// <summary>
        /// 更新波线数据。
        /// </summary>
        private void UpdateWavyLine()
        {
            // A wave needs at least two points; with fewer, any earlier wave is cleared.
            if (PointCount >= 2)
            {
                _wavyLine.UpdateWave(_pts, _styleSettings.EffectSettings.WavyLineSettings);
            }
            else
            {
                _wavyLine.Clear();
            }
        }

        /// <summary>
        /// 获取控制相关效果后的最后点的结果。
        /// </summary>
        /// <param name="zoomFactor">显示时的图像空间坐标到视口空间坐标的缩放比例。</param>
        /// <returns>计算效果之后的点集合。</returns>
        private List<PointF> GetDrawingPoints(double zoomFactor)
        {
            // Priority order: wavy line, then rounded corners, then the raw points. Only the first
            // effect that is on is used.
            List<PointF> effectPts = null;

            if (_styleSettings.EffectSettings.WavyLineSettings.UseWavyLine)
            {
                effectPts = _wavyLine.GetPoints(zoomFactor);
                //波线和圆角是互斥效果。
            }
            else if (HasRoundCorners)
            {
                effectPts = _roundConersManager.GetPoints(zoomFactor);
            }
            else
            {
                // This returns the live _pts list, so callers must copy it before changing it.
                effectPts = _pts;
            }

            return effectPts;
        }

        private PointF[] GetDrawingPointsArray(double zoomFactor)
        {
            List<PointF> ptList = GetDrawingPoints(zoomFactor);

            if (ptList != null)
            {
                return ptList.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Walks backwards so each RemoveAt does not shift indices still to be visited. Only
        /// adjacent duplicates are dropped: [A, A, B, A] becomes [A, B, A]. A null list gives a
        /// count of 0, so the loop does not run.
        /// </summary>
        static public void RemoveRedundantVertices(List<PointF> vPoints)
        {
            int count = vPoints == null ? 0 : vPoints.Count;

            for (int i = count - 1; i > 0; i--)
            {
                if (vPoints[i].Equals(vPoints[i - 1]))
                {
                    vPoints.RemoveAt(i);
                }
            }
        }


        #endregion
    }
}
