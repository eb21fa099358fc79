/*
 * Draws a cloud whose border polygon and inner curve lines are held in a CloudData object, rebuilt
 * from the shape's rectangle and its current mirror state. Setting Extent or BodyBox, translating,
 * or calling either SetData overload runs UpdateOutlinePoints, so the stored points follow _rect.
 * Changes to the mirror state also refresh the round-corner points and the effect resources. Each
 * draw copies the cloud data and converts the copy to view coordinates; transformed drawing also
 * re-expresses the copy relative to the shape's center. The stored data therefore stays in the
 * same space as _rect. A draw paints shadow and glow first, then the fill or body, then text, and
 * the curve lines last.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Curve;

namespace valsaVia.Render
{
    /// <summary>
    /// 云形状的类
    /// </summary>
    public class ShapeCloud : Shape
    {
        /// <summary>
        /// 主体数据
        /// </summary>
        private CloudData _cloudData;

        /// <summary>
        /// 当前的镜像状态
        /// </summary>
        private FlipResult _currentFlip;

        #region //构造和初始化函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeCloud()
        {
            _type = ShapeType.Cloud;

            _currentFlip = FlipResult.None;
            // The cloud data starts empty and is filled only when UpdateOutlinePoints runs, for
            // example through SetData.
            _cloudData = new CloudData();
        }

        /// <summary>
        /// Rectangle and mirror state are set together, and outline points are rebuilt before the
        /// round-corner points and the effect resources.
        /// </summary>
        public void SetData(RectangleF rect, FlipResult flip)
        {
            _rect = rect;
            _currentFlip = flip;

            UpdateOutlinePoints();
            UpdateRoundCornerPoints();
            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        #endregion

        #region //绘制函数，绘制相关资源

        /// <summary>
        /// 绘制函数，绘制形状主体
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 绘制函数，绘制形状主体
        /// </summary>
        /// <param name="g"></param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g)
            {
                return;
            }

            // A fresh copy is converted so that the stored cloud data keeps its original
            // coordinates across draws.
            CloudData cachedCloudData = new CloudData();
            cachedCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, cachedCloudData);

            // Shadow and glow are painted before the body so that the body covers them.
            DrawContentShadow(g, imageSpaceConverter, cachedCloudData);
            DrawContentGlow(g, imageSpaceConverter);

            // With no body drawer, the cloud is filled, labelled and stroked from the shape's own
            // style settings.
            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, cachedCloudData);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, cachedCloudData, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g)
            {
                return;
            }

            CloudData cachedCloudData = new CloudData();
            cachedCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, cachedCloudData);

            // The center is converted to view space so it matches the already converted copy
            // before the points are made relative to it.
            PointF shapeCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref shapeCenter);
            CloudDataHelper.RelateToPoint(cachedCloudData, shapeCenter);

            DrawContentShadow(g, imageSpaceConverter, cachedCloudData);
            DrawContentGlow(g, imageSpaceConverter);

            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, cachedCloudData);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, cachedCloudData, bodyDrawer);
            }
        }

        #endregion

        #region //复制与克隆函数

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            ShapeCloud aShape = new ShapeCloud();

            // SetData rebuilds the outline from the rectangle and the flip instead of copying
            // _cloudData, so the clone's points come from the same inputs.
            aShape.SetData(_rect, _currentFlip);

            aShape.CopyCommonDataFrom(this);

            return aShape;
        }

        /// <summary>
        /// 复制时忽略阴影发光等效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            // The steps match Clone, except that effect resources are not copied.
            ShapeCloud aShape = new ShapeCloud();

            aShape.SetData(_rect, _currentFlip);

            aShape.CopyCommonDataWithoutEffectFrom(this);

            return aShape;
        }

        #endregion

        #region //外延和移动函数

        /// <summary>
        /// 形状的外延
        /// </summary>
        public override RectangleF Extent
        {
            get { return _rect; }
            set
            {
                // Only the outline points are rebuilt here; this setter refreshes neither the
                // round-corner points nor the effect resources.
                _rect = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// 形状本体包围盒
        /// </summary>
        public override RectangleF BodyBox
        {
            // This returns the same rectangle as Extent and rebuilds the outline points in the
            // same way when set.
            get { return _rect; }
            set
            {
                _rect = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// 平移形状
        /// </summary>
        /// <param name="xDelta">X偏移量</param>
        /// <param name="yDelta">Y偏移量</param>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // The rectangle shifts by the deltas; for example, a rectangle at (10, 10) moved by
            // (5, -2) lands at (15, 8). The cloud points are then rebuilt from the moved rectangle
            // rather than moved one by one.
            _rect.X += xDelta;
            _rect.Y += yDelta;

            UpdateOutlinePoints();
        }

        #endregion

        #region //形状深度处理函数

        /// <summary>
        /// 绘制形状的蒙板
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="maskType"></param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // The mask also works on a converted copy, leaving the stored cloud data untouched.
            CloudData cachedCloudData = new CloudData();
            cachedCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, cachedCloudData);

            // Style settings adapted to the mask type replace the shape's own, so the fill, text
            // and lines all follow the mask's style.
            StyleSettings shapeEffectStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, cachedCloudData, shapeEffectStyleSettings);
        }

        #endregion

        #region //镜像操作

        /// <summary>
        /// 形状镜像操作
        /// </summary>
        /// <param name="flip"></param>
        public override void FlipShape(FlipResult flip)
        {
            // The requested flip is combined with the current state rather than replacing it, so
            // the outcome depends on the flips already applied.
            _currentFlip = UtilFlip.ApplyFlip(_currentFlip, flip);
            UpdateOutlinePoints();
            UpdateRoundCornerPoints();
            UpdateShapeEffectResource(ShapeSettingsType.None);            
        }

        #endregion

        #region //有关云形状的其他操作

        /// <summary>
        /// 设置云形的相关数据
        /// </summary>
        /// <param name="rect"></param>
        public virtual void SetData(RectangleF rect)
        {
            // Unlike SetData(rect, flip), this overload keeps the current flip and rebuilds only
            // the outline points.
            _rect = rect;

            UpdateOutlinePoints();
        }
        
        /// <summary>
        /// 绘制主体内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cloudData"></param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData)
        {
            DrawContent(g, imageSpaceConverter, cloudData, _styleSettings);
        }

        /// <summary>
        /// 绘制主体内容
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cloudData"></param>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, StyleSettings styleSettings)
        {
            // The border polygon serves as the fill area and is also what the text block is drawn
            // into.
            PointF[] ptsCloud = cloudData.Border.Points.ToArray();
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                // With no fill, nothing is painted here, but the text and curve lines below are
                // still drawn.
                case FillType.None:
                    break;
                case FillType.Color:
                case FillType.Gradient:
                    {
                        // The brush is built for the bounding box of the border points, not for
                        // _rect.
                        RectangleF rCloud = UtilGraphic.CalcExtents(ptsCloud);
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, rCloud))
                        {
                            // CreateBrush may return null, in which case nothing is filled; a
                            // using statement accepts a null resource.
                            if (null != brush)
                            {
                                g.FillPolygon(brush, ptsCloud);
                            }
                        }
                    }
                    break;
                case FillType.Image:
                    {
                        FillImageContent(g, imageSpaceConverter, ptsCloud);                        
                    }
                    break;
                case FillType.CurrentImage:
                    {
                        FillCurrentImageContent(g, imageSpaceConverter, ptsCloud);
                    }
                    break;
            }

            // Text comes after the fill and before the curve lines, so the lines end up above the
            // text.
            DrawTextBlock(g, imageSpaceConverter, ptsCloud);

            // Every curve line is stroked with the same line settings.
            foreach (PolylineData polyline in cloudData.CurveLines)
            {
                PointF[] ptsCurve = polyline.Points.ToArray();
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, ptsCurve, styleSettings.LineSettings);
            }
        }

        /// <summary>
        /// 绘制形状主体
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bodyDrawer"></param>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, IShapeBodyDrawer bodyDrawer)
        {
            // This variant draws no text block, unlike the style-settings variant.
            PointF[] ptsCloud = cloudData.Border.Points.ToArray();
            // The body drawer runs inside the scope of an AutoClipRegionSetter built from the
            // cloud polygon, and the curve lines below are drawn after that scope has ended.
            using (new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(ptsCloud)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            foreach (PolylineData polyline in cloudData.CurveLines)
            {
                PointF[] ptsCurve = polyline.Points.ToArray();
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, ptsCurve, bodyDrawer.LineSettings);
            }
        }

        /// <summary>
        /// 云形的轮廓点
        /// </summary>
        public List<PointF> OutlinePoints
        {
            // These are the border points of the stored cloud data, in the same space as _rect
            // rather than in view coordinates.
            get { return _cloudData.Border.Points; }
        }
        
        public FlipResult CurrentFlip
        {
            get { return _currentFlip; }
            set
            {
                // Unlike FlipShape, this setter replaces the flip state outright instead of
                // combining it.
                _currentFlip = value;
                UpdateOutlinePoints();
                UpdateRoundCornerPoints();
                UpdateShapeEffectResource(ShapeSettingsType.None);
            }
        }
        
        /// <summary>
        /// 更新顶点坐标信息
        /// </summary>
        private void UpdateOutlinePoints()
        {
            // The cloud data is recomputed from the rectangle and the flip alone.
            _cloudData.SetExtents(_rect, _currentFlip);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            // The blurred shadow call does not take the cloud data; only the solid shadow draws
            // from it.
            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, cloudData);
            }
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData)
        {
            double dbHorzOffset, dbVertOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out dbHorzOffset, out dbVertOffset);
            // The data is copied again so that translating it for the shadow does not move the
            // points the caller uses for the body. With offsets 4 and 3, every point is shifted by
            // 4 in x and 3 in y.
            CloudData cachedCloudData = new CloudData();
            cachedCloudData.CopyFrom(cloudData);
            cachedCloudData.Translate(dbHorzOffset, dbVertOffset);

            // The shadow is the cloud redrawn, including fill, text and lines, with shadow style
            // settings derived from the shape's own.
            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, cachedCloudData, shadowStyleSettings);
        }
        #endregion
    }
}
