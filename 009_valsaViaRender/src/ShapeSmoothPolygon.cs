/*
 * Draws a closed polygon smoothed by a cardinal spline through the control points inherited from
 * ShapePolygon. Each draw rebuilds the interpolated points in view coordinates and stores them in
 * _vInterpolationPoints, so that field reflects the converter used by the most recent draw. Masks,
 * length and area build their own point lists instead of reading the field. Clones copy both the
 * control points and the stored interpolated points.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 平滑多边形的类
    /// </summary>
    public class ShapeSmoothPolygon : ShapePolygon
    {
        /// <summary>
        /// 曲线
        /// </summary>
        private CardinalSpline _spline;

        /// <summary>
        /// 插补后的点集
        /// </summary>
        protected List<PointF> _vInterpolationPoints;

        #region //构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeSmoothPolygon()
            : base()
        {
            _type = ShapeType.SmoothPolygon;

            _vInterpolationPoints = new List<PointF>();
            _spline = new CardinalSpline();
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
            // The points are recomputed on every draw because the result depends on the converter
            // passed in.
            UpdateInterpolationPoints(imageSpaceConverter);

            // Drawing stops if the spline returned no list; this check runs after the field has
            // already been updated.
            if (null == g || null == _vInterpolationPoints)
            {
                return;
            }         
            
            // ToArray makes a copy, so any later shifting works on the copy and the stored list
            // stays as computed.
            PointF[] ptsCurve = _vInterpolationPoints.ToArray();            

            DrawContentShadow(g, imageSpaceConverter, ptsCurve);
            DrawContentGlow(g, imageSpaceConverter);

            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, ptsCurve);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, ptsCurve, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            UpdateInterpolationPoints(imageSpaceConverter);

            if (null == g || null == _vInterpolationPoints)
            {
                return;
            }

            PointF[] ptsCurve = _vInterpolationPoints.ToArray();

            PointF shapeCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref shapeCenter);
            // Only the array copy is made relative to the view-space center; _vInterpolationPoints
            // keeps the unshifted points.
            UtilGraphic.RelateToPoint(ptsCurve, shapeCenter);

            DrawContentShadow(g, imageSpaceConverter, ptsCurve);
            DrawContentGlow(g, imageSpaceConverter);

            if (null == bodyDrawer)
            {
                DrawContent(g, imageSpaceConverter, ptsCurve);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, ptsCurve, bodyDrawer);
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
            ShapeSmoothPolygon aShape = new ShapeSmoothPolygon();

            aShape.Points = UtilData.ClonePoints(_pts);
            // The clone receives the interpolated points from this shape's latest draw, which are
            // in view coordinates; its own next draw recomputes them.
            aShape.InterpolationPoints = UtilData.ClonePoints(_vInterpolationPoints);

            aShape.CopyCommonDataFrom(this);

            return aShape;
        }
       
        /// <summary>
        /// 复制时忽略阴影发光等效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeSmoothPolygon aShape = new ShapeSmoothPolygon();

            aShape.Points = UtilData.ClonePoints(_pts);
            aShape.InterpolationPoints = UtilData.ClonePoints(_vInterpolationPoints);

            aShape.CopyCommonDataWithoutEffectFrom(this);

            return aShape;
        }

        #endregion

        #region // 形状深度处理函数

        /// <summary>
        /// 绘制形状的蒙板
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="maskType"></param>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // A separate list is built instead of reusing _vInterpolationPoints, so drawing a mask
            // leaves the stored points unchanged.
            List<PointF> vInterpolationPoints = ConstructInterpolationPoints(imageSpaceConverter);
            if (null == vInterpolationPoints)
            {
                return;
            }

            StyleSettings shapeEffectStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, vInterpolationPoints.ToArray(), shapeEffectStyleSettings);
        }
        #endregion

        #region //长度和面积计算

        /// <summary>
        /// 计算形状的长度
        /// </summary>
        /// <returns></returns>
        public override LengthMeasurement CalcLength() 
        {
            // No converter is passed here, unlike on the drawing paths.
            List<PointF> vInterPoints = ConstructInterpolationPoints(null);
            return LengthMeasurementHelper.CalcLengthForLines(vInterPoints, true, false);
        }

        /// <summary>
        /// 计算面积
        /// </summary>
        /// <returns></returns>
        public override double CalcArea()
        {
            // The area is taken over the smoothed outline, not over the raw control points.
            List<PointF> vInterPoints = ConstructInterpolationPoints(null);
            return AreaMeasurementHelper.CalcAreaForPolygon(vInterPoints);
        }
        #endregion

        #region //曲线插补操作

        /// <summary>
        /// 计算曲线经过插补后的点集
        /// </summary>
        /// <param name="vInterpolationPoints"></param>
        /// <param name="vPointMappings"></param>
        public void CalcInterpolationPoints(out List<PointF> vInterpolationPoints, out Dictionary<int, int> vPointMappings)
        {
            // This works on the control points directly, without any view conversion, and also
            // returns the index mapping the spline produces.
            vInterpolationPoints = _spline.CalcLineInterPoints(_pts, true, out vPointMappings);
        }

        private void UpdateInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            _vInterpolationPoints = ConstructInterpolationPoints(imageSpaceConverter);
        }

        private List<PointF> ConstructInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            List<PointF> vPts;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, _pts, out vPts);
            Dictionary<int, int> vPointMappings;
            // The spline is run as a closed curve, and the index mapping it produces is discarded
            // here.
            return _spline.CalcLineInterPoints(vPts, true, out vPointMappings);
        }

        /// <summary>
        /// 插补后的点集
        /// </summary>
        public List<PointF> InterpolationPoints
        {
            // The stored list is read and replaced directly, and the next draw overwrites whatever
            // was set.
            get
            {
                return _vInterpolationPoints;
            }
            set
            {
                _vInterpolationPoints = value;
            }
        }
        #endregion
    }
}
