/*
 * Renders a callout shaped as a cloud. It has a rectangular body whose outline comes from cloud
 * data, and a chain of tip ovals that reach toward a tip point. The stored rectangle and tip are
 * the model. Each member of this class that writes either one then calls UpdateOutlinePoints,
 * which rebuilds the cloud outline and tip ovals so they stay in step. Drawing never alters the
 * stored cloud data: each draw path copies it and converts the copy to view coordinates. The
 * normal draw paths then paint shadow, glow and content in that order. The body-drawer, mask and
 * solid-shadow variants reuse the DrawContent overloads with different painters or style settings.
 */
using System.Security.Permissions;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 标注之云(多边形)
    /// </summary>
    public class ShapeCalloutCloud : ShapeCalloutBoxRect
    {
        /// <summary>
        /// 云朵(封装数据)
        /// </summary>
        private CloudData _cloudData;
        /// <summary>
        /// 云尖端(封装数据)
        /// </summary>
        private CloudTip _cloudTip;

        /// <summary>
        /// 是否绘制云朵边缘(边缘线与背景色一致)
        /// </summary>
        protected bool _hasBorder;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeCalloutCloud()
        {
            _type = ShapeType.CalloutCloud;

            // Both helpers start empty of this shape's geometry and are filled only when a box or
            // tip member calls UpdateOutlinePoints.
            _cloudData = new CloudData();
            _cloudTip = new CloudTip();

            // Border drawing starts switched on, and Clone carries this flag across explicitly.
            _hasBorder = true;
        }


        #region 覆盖公共方法

        /// <summary>
        /// 绘制形状基本方法
        /// </summary>
        /// <param name="g">Graphics 图形绘制对象</param>
        /// <param name="imageSpaceConverter">ImageSpaceConverter 图像空间转换对象</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Passing a null body drawer selects the path that fills the shape from its own style
            // settings.
            DrawShape(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Transformation variant with no custom body painter, forwarding in the same way as
        /// DrawShape.
        /// </summary>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// 绘制形状基本方法
        /// </summary>
        /// <param name="g">Graphics 图形绘制对象</param>
        /// <param name="imageSpaceConverter">ImageSpaceConverter 图像空间转换对象</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
                return;

            //拷贝
            CloudData viewCloudData = new CloudData();
            // Works on a copy so that the view-space conversion leaves the model-space cloud data
            // untouched; only UpdateOutlinePoints rebuilds the stored data.
            viewCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, viewCloudData);

            CloudTip viewCloudTip = new CloudTip();
            viewCloudTip.CopyFrom(_cloudTip);
            CloudDataHelper.ConvertCloudTip2ViewCoord(imageSpaceConverter, viewCloudTip);

            // Shadow comes first, then glow, then content, because each later call paints over the
            // earlier ones on the same Graphics.
            DrawContentShadow(g, imageSpaceConverter, viewCloudData, viewCloudTip);
            DrawContentGlow(g, imageSpaceConverter);

            // With a null drawer the shape paints itself from its style settings; otherwise the
            // drawer fills the cloud polygon and each oval inside a clip region.
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, viewCloudData, viewCloudTip);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, viewCloudData, viewCloudTip, bodyDrawer);
            }
        }
        /// <summary>
        /// Same steps as DrawShape, except that the view-space copies are also passed to
        /// RelateToPoint with the view-space Center before any painting.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
                return;

            //拷贝
            CloudData viewCloudData = new CloudData();
            viewCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, viewCloudData);

            CloudTip viewCloudTip = new CloudTip();
            viewCloudTip.CopyFrom(_cloudTip);
            CloudDataHelper.ConvertCloudTip2ViewCoord(imageSpaceConverter, viewCloudTip);

            // Center goes through the same converter as the cloud copies, so all three are in view
            // space when RelateToPoint uses it.
            PointF viewCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref viewCenter);
            CloudDataHelper.RelateToPoint(viewCloudData, viewCenter);
            CloudDataHelper.RelateToPoint(viewCloudTip, viewCenter);


            DrawContentShadow(g, imageSpaceConverter, viewCloudData, viewCloudTip);
            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, viewCloudData, viewCloudTip);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, viewCloudData, viewCloudTip, bodyDrawer);
            }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns>IShape 返回与自身内容相同对象</returns>
        public override object Clone()
        {
            // Only the box, tip and border flag are carried over. SetBox and SetTip regenerate the
            // cloud and tip geometry rather than copying it: SetBox first builds the ovals against
            // the new shape's default tip, and SetTip then rebuilds them with the real tip.
            ShapeCalloutCloud shape = new ShapeCalloutCloud();

            shape.SetBox(_rect);
            shape.SetTip(_ptTip);

            shape.HasBorder = _hasBorder;

            shape.CopyCommonDataFrom(this);

            return shape;
        }

        /// <summary>
        /// Same as Clone, except that the common data is copied with the variant that leaves out
        /// effect resources.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutCloud shape = new ShapeCalloutCloud();

            shape.SetBox(_rect);
            shape.SetTip(_ptTip);

            shape.HasBorder = _hasBorder;

            shape.CopyCommonDataWithoutEffectFrom(this);

            return shape;
        }

        /// <summary>
        /// 设置形状矩形框
        /// </summary>
        /// <param name="r">RectangleF 矩形</param>
        public override void SetBox(RectangleF r)
        {
            _rect = r;

            UpdateOutlinePoints();
        }
        /// <summary>
        /// 设置形状矩形框
        /// </summary>
        /// <param name="left">RectangleF.X 左端点</param>
        /// <param name="top">RectangleF.Y 顶端点</param>
        /// <param name="right">RectangleF.X+RectangleF.Width 右端点</param>
        /// <param name="bottom">RectangleF.Y+RectangleF.Height 底端点</param>
        public override void SetBox(float left, float top, float right, float bottom)
        {
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);

            UpdateOutlinePoints();
        }

        /// <summary>
        /// 取得/设置示意图矩形边框
        /// </summary>
        public override RectangleF Extent
        {
            get
            {
                // Extent is the union of the body rectangle and every tip oval, so it grows to
                // cover tips outside the box. For example, box (0,0,100,50) with one oval at
                // (120,60,10,10) gives (0,0,130,70).
                List<RectangleF> rects = _cloudTip.GetOvalsExtent();
                rects.Add(_rect);
                RectangleF r = UtilGraphic.UnionRectangles(rects);
                return r;
            }
            set
            {
                // The setter stores the value as the body box only, so reading Extent back can
                // return a larger rectangle when tip ovals lie outside it.
                _rect = value;

                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 取得/设置示意图内容框区域
        /// </summary>
        public override RectangleF BodyBox
        {
            get { return _rect; }
            set
            {
                _rect = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// 整体平移对象
        /// </summary>
        /// <param name="xDelta">float x方向平移量</param>
        /// <param name="yDelta">float y方向平移量</param>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Box and tip move by the same delta, so the whole callout shifts; the outline is then
            // rebuilt rather than translated.
            _rect.X += xDelta;
            _rect.Y += yDelta;
            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);

            UpdateOutlinePoints();
        }
        /// <summary>
        /// 平移示意图主体
        /// </summary>
        /// <param name="xDelta">double x方向偏移量</param>
        /// <param name="yDelta">double y方向偏移量</param>
        public override void TranslateMainBody(double xDelta, double yDelta)
        {
            // Only the body moves and the tip stays put, so UpdateOutlinePoints recomputes the tip
            // ovals from the moved box and the unchanged tip.
            _rect.X = (float)(_rect.X + xDelta);
            _rect.Y = (float)(_rect.Y + yDelta);

            UpdateOutlinePoints();
        }
        /// <summary>
        /// Draws the cloud for an effect mask using the same view-space copies, but with style
        /// settings made for the given mask type and without shadow or glow.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            //拷贝
            CloudData viewCloudData = new CloudData();
            viewCloudData.CopyFrom(_cloudData);
            CloudDataHelper.ConvertCloudData2ViewCoord(imageSpaceConverter, viewCloudData);

            CloudTip viewCloudTip = new CloudTip();
            viewCloudTip.CopyFrom(_cloudTip);
            CloudDataHelper.ConvertCloudTip2ViewCoord(imageSpaceConverter, viewCloudTip);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawContent(g, imageSpaceConverter, viewCloudData, viewCloudTip, styleSettings);
        }

        #endregion


        #region 该类新定义的公共属性和方法

        /// <summary>
        /// 取得/设置云尖端
        /// </summary>
        public override PointF Tip
        {
            get { return _ptTip; }
            set
            {
                // Every tip change goes through UpdateOutlinePoints so the tip ovals follow the
                // new point.
                _ptTip = value;
                UpdateOutlinePoints();
            }
        }
        /// <summary>
        /// 设置云尖端
        /// </summary>
        /// <param name="ptTip">PointF 点坐标</param>
        public override void SetTip(PointF ptTip)
        {
            _ptTip = ptTip;

            UpdateOutlinePoints();
        }
        /// <summary>
        /// 设置云尖端
        /// </summary>
        /// <param name="x">x 点坐标(x分量)</param>
        /// <param name="y">y 点坐标(y分量)</param>
        public override void SetTip(float x, float y)
        {
            _ptTip.X = x;
            _ptTip.Y = y;

            UpdateOutlinePoints();
        }

        /// <summary>
        /// 取得/设置是否绘制云朵边缘(边缘线与背景色一致)
        /// </summary>
        public bool HasBorder
        {
            get { return _hasBorder; }
            set { _hasBorder = value; }
        }
        /// <summary>
        /// 取得云朵轮廓点
        /// </summary>
        public List<PointF> OutlinePoints
        {
            // Gives the model-space outline from the stored cloud data, not the view-space copies
            // used while drawing.
            get { return _cloudData.Border.Points; }
        }


        /// <summary>
        /// 取得椭圆云朵数组
        /// </summary>
        /// <returns></returns>
        public List<RectangleF> GetOvalTips()
        {
            // Tip ovals are in model space and are rebuilt at each box or tip change.
            return _cloudTip.GetOvalsExtent();
        }

        #endregion


        #region 内部使用的方法

        /// <summary>
        /// Body first, then tip ovals, so ovals that overlap the body are painted over it.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, CloudTip cloudTip)
        {
            DrawBody(g, imageSpaceConverter, cloudData);

            DrawTip(g, imageSpaceConverter, cloudTip);
        }

        /// <summary>
        /// Same order as the overload above but with explicit style settings; the mask and solid
        /// shadow paths call this one.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, CloudTip cloudTip, StyleSettings styleSettings)
        {
            DrawBody(g, imageSpaceConverter, cloudData, styleSettings);

            DrawTip(g, imageSpaceConverter, cloudTip, styleSettings);
        }

        /// <summary>
        /// Lets an external drawer paint the fill. The cloud polygon and then each oval in turn
        /// become the clip region while the drawer paints, and each is then outlined with the
        /// drawer's line settings.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, CloudTip cloudTip, IShapeBodyDrawer bodyDrawer)
        {
            PointF[] points = cloudData.Border.Points.ToArray();

            //绘制形状主体
            using (AutoClipRegionSetter setter = new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(points)))
            {
                // The drawer paints while the AutoClipRegionSetter of this using block is in
                // scope.
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }
            // The outline follows the fill, so it lies on top of it.
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, bodyDrawer.LineSettings, points);

            List<RectangleF> vOvalTips = cloudTip.GetOvalsExtent();
            foreach (RectangleF eachOval in vOvalTips)
            {
                //绘制形状主体
                using (AutoClipRegionSetter setter = new AutoClipRegionSetter(g, DrawHelper.CreateEllipsePath(eachOval)))
                {
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }
                ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, eachOval);
            }
        }

        protected virtual void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData)
        {
            DrawBody(g, imageSpaceConverter, cloudData, _styleSettings);
        }

        /// <summary>
        /// Fills the cloud polygon according to the fill type, then places the text block inside
        /// the same polygon, then strokes the cloud's curve lines on top. Fill types other than the
        /// four listed fall through the switch and leave the polygon unfilled.
        /// </summary>
        protected virtual void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, StyleSettings styleSettings)
        {
            PointF[] vPoints = cloudData.Border.Points.ToArray();

            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Gradient:
                case FillType.Color:
                    {
                        //绘制云
                        RectangleF bounds = UtilGraphic.CalcExtents(vPoints);
                        // Brush bounds are the polygon's extents, so a gradient is laid out across
                        // the whole cloud; a null brush skips the fill.
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, bounds))
                        {
                            if (brush != null)
                                g.FillPolygon(brush, vPoints);
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, vPoints);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, vPoints);
                    break;
            }

            // Text comes after the fill so the fill does not cover it.
            DrawTextBlock(g, imageSpaceConverter, vPoints);

            // The curve lines are stroked here with the line settings; this method does not stroke
            // the polygon outline itself.
            List<PolylineData> curveArrays = cloudData.CurveLines;
            foreach (PolylineData eachCurve in curveArrays)
            {
                PointF[] curvePoints = eachCurve.Points.ToArray();
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, curvePoints, styleSettings.LineSettings);
            }
        }

        protected virtual void DrawTip(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudTip cloudTip)
        {
            DrawTip(g, imageSpaceConverter, cloudTip, _styleSettings);
        }

        /// <summary>
        /// Each oval is filled and outlined on its own, in list order, so later ovals paint over
        /// earlier ones where they overlap.
        /// </summary>
        protected virtual void DrawTip(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudTip cloudTip, StyleSettings styleSettings)
        {
            List<RectangleF> vOvalTips = cloudTip.GetOvalsExtent();
            foreach (RectangleF eachOval in vOvalTips)
            {
                DrawTipOval(g, imageSpaceConverter, eachOval, styleSettings);
            }
        }

        private void DrawTipOval(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawTipOval(g, imageSpaceConverter, r, _styleSettings);
        }

        /// <summary>
        /// Mirrors the fill switch in DrawBody for one ellipse. The brush bounds are the oval
        /// itself, so a gradient restarts in each oval. Image fills use the shape's resource
        /// manager and picture box, and the outline is drawn even when no fill applies.
        /// </summary>
        private void DrawTipOval(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Gradient:
                case FillType.Color:
                    {
                        //绘制椭圆尖端
                        using (Brush tipBrush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            if (tipBrush != null)
                                g.FillEllipse(tipBrush, r);
                        }
                    }
                    break;
                case FillType.Image:
                    ShapeRenderHelper.FillOvalWithImageContent(g, imageSpaceConverter, r, _resManager, styleSettings.FillSettings);
                    break;
                case FillType.CurrentImage:
                    ShapeRenderHelper.FillOvalWithCurrentImageContent(g, imageSpaceConverter, r, _picBox, styleSettings.FillSettings.FillWithCurrentImageSettings);
                    break;
            }

            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        /// <summary>
        /// Rebuilds both derived geometries from the current box and tip: the cloud outline from
        /// the box alone, and the tip ovals from box and tip together.
        /// </summary>
        private void UpdateOutlinePoints()
        {
            _cloudData.SetExtents(_rect);

            _cloudTip.UpdateCloudTip(_rect, _ptTip);
        }

        /// <summary>
        /// Returns without drawing when IsNecessaryToDrawShadow is false; a blur shadow takes its
        /// own path, which does not receive the cloud copies.
        /// </summary>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, CloudTip cloudTip)
        {
            if (!IsNecessaryToDrawShadow())
                return;

            if (this.IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, cloudData, cloudTip);
            }
        }

        /// <summary>
        /// The solid shadow is the cloud redrawn at an offset: the view-space copies are shifted by
        /// the shadow offset and painted with shadow style settings. For example, an offset of
        /// (4,4) moves every outline point and oval 4 view units right and down.
        /// </summary>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, CloudData cloudData, CloudTip cloudTip)
        {
            double xDelta;
            double yDelta;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xDelta, out yDelta);

            //拷贝
            CloudData shadowCloudData = new CloudData();
            // Copies again because the caller's view-space copies are still needed for glow and
            // content after the shadow.
            shadowCloudData.CopyFrom(cloudData);

            CloudTip vShadowCloudTip = new CloudTip();
            vShadowCloudTip.CopyFrom(cloudTip);

            //平移
            shadowCloudData.Translate((float)xDelta, (float)yDelta);
            // The tip translate takes the offsets as doubles, while the cloud translate above
            // takes them cast to float.
            vShadowCloudTip.Translate(xDelta, yDelta);

            //绘制阴影
            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, shadowCloudData, vShadowCloudTip, shadowStyleSettings);
        }

        #endregion
    }
}
