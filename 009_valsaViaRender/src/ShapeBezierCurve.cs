/*
 * Models a quadratic Bezier curve as vertices in _pts plus a control-point list, and only the
 * first two vertices and the first control point shape the curve. ConstructInterpolationPoints
 * converts both lists to view coordinates through the supplied converter and passes them to the
 * QuadraticBezier helper; UpdateInterpolationPoints stores that result in the base-class field.
 * Translating and flipping move both lists together so the control point stays with its vertices.
 * SetCurveData and FlipShape also refresh the body-fill effect resource.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeBezierCurve : ShapeCurve
    {
        /// <summary>
        /// Stays null until a setter or the property assigns it; the construction code treats null
        /// as zero control points.
        /// </summary>
        private List<PointF> _bezierControlPoints; //贝塞尔曲线控制点
        //中间生成的变量
        private QuadraticBezier _quadraticBezier;

        public ShapeBezierCurve()
        {
            _type = ShapeType.Shape_13000_BezierCurve;
            _quadraticBezier = new QuadraticBezier();
        }

        /// <summary>
        /// Differs from CloneWithoutEffectResources only in calling CopyCommonDataFrom rather than
        /// CopyCommonDataWithoutEffectFrom; the three point lists are set from UtilData.ClonePoints
        /// results before the common data is copied.
        /// </summary>
        public override object Clone()
        {
            ShapeBezierCurve shape = new ShapeBezierCurve();
            shape.Points = UtilData.ClonePoints(_pts);
            shape.BezierControlPoints = UtilData.ClonePoints(_bezierControlPoints);
            shape.InterpolationPoints = UtilData.ClonePoints(_interpolationPoints);
            shape.CopyCommonDataFrom(this);

            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeBezierCurve shape = new ShapeBezierCurve();
            shape.Points = UtilData.ClonePoints(_pts);
            shape.BezierControlPoints = UtilData.ClonePoints(_bezierControlPoints);
            shape.InterpolationPoints = UtilData.ClonePoints(_interpolationPoints);
            shape.CopyCommonDataWithoutEffectFrom(this);

            return shape;
        }

        public List<PointF> BezierControlPoints
        {
            get { return _bezierControlPoints; }
            set { _bezierControlPoints = value; }
        }

        public override void UpdateInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            _interpolationPoints = ConstructInterpolationPoints(imageSpaceConverter);
        }

        /// <summary>
        /// Returns view-space points. With fewer than two vertices the list is empty; with two or
        /// more vertices and no control point it is the straight segment vertex0 to vertex1;
        /// otherwise it is the quadratic curve from vertex0 to vertex1 bent by control point 0.
        /// Example: vertices (0,0),(10,0) and no control point give just those two points after
        /// conversion.
        /// </summary>
        public override List<PointF> ConstructInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            List<PointF> interpolationPointsInView = new List<PointF>();

            #region 转换为View坐标

            List<PointF> pointsInView;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, _pts, out pointsInView);
            List<PointF> bcpsInView;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, _bezierControlPoints, out bcpsInView);

            #endregion

            // A null converted list counts as zero points, so missing control points fall through
            // to the straight-segment case.
            int pointsInViewCount = pointsInView == null ? 0 : pointsInView.Count;
            int bcpsCount = bcpsInView == null ? 0 : bcpsInView.Count;
            if (pointsInViewCount >= 2)
            {
                if (bcpsCount >= 1)
                {
                    interpolationPointsInView = _quadraticBezier.CalcInterpolationPoints(pointsInView[0],
                                                                                         pointsInView[1],
                                                                                         bcpsInView[0]);
                }
                else
                {
                    interpolationPointsInView.Add(pointsInView[0]);
                    interpolationPointsInView.Add(pointsInView[1]);
                }
            }

            return interpolationPointsInView;
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            UtilGraphic.TranslatePoints(_pts, xDelta, yDelta);
            UtilGraphic.TranslatePoints(_bezierControlPoints, xDelta, yDelta);
        }

        public override void FlipShape(FlipResult flip)
        {
            // The center is taken from the vertices before they are flipped, and the control
            // points are flipped about that point.
            PointF ptCenter = UtilGraphic.CalcPointsCenter(_pts);
            UtilFlip.FlipPoints(_pts, flip);
            UtilFlip.FlipPoints(_bezierControlPoints, flip, ptCenter);
            UpdateShapeEffectResource(ShapeSettingsType.BodyFill);
        }

        /// <summary>
        /// Only replaces an existing vertex; an out-of-range index is ignored, so this never adds
        /// points. A null list becomes an empty one.
        /// </summary>
        public void SetVertex(int index, PointF pt)
        {
            if (_pts == null)
            {
                _pts = new List<PointF>();
            }
            if (index >= 0 && index < _pts.Count)
            {
                _pts[index] = pt;
            }
        }

        /// <summary>
        /// Leaves the list holding exactly this one point, discarding any earlier control points.
        /// </summary>
        public void SetBezierControlPoint(PointF pt)
        {
            if (_bezierControlPoints == null)
            {
                _bezierControlPoints = new List<PointF>();
            }
            _bezierControlPoints.Clear();
            _bezierControlPoints.Add(pt);
        }

        /// <summary>
        /// Like SetVertex, replaces only an existing entry and ignores out-of-range indexes.
        /// </summary>
        public void SetBezierControlPoint(int index, PointF pt)
        {
            if (_bezierControlPoints == null)
            {
                _bezierControlPoints = new List<PointF>();
            }
            if (index >= 0 && index < _bezierControlPoints.Count)
            {
                _bezierControlPoints[index] = pt;
            }
        }

        /// <summary>
        /// A null or empty argument leaves that list as it was; a non-empty one replaces the whole
        /// contents. The fill resource is refreshed in every case.
        /// </summary>
        public void SetCurveData(List<PointF> vertexPoints, List<PointF> bezierControlPoints)
        {
            if (vertexPoints != null && vertexPoints.Count > 0)
            {
                _pts.Clear();
                _pts.AddRange(vertexPoints);
            }
            if (bezierControlPoints != null && bezierControlPoints.Count > 0)
            {
                if (_bezierControlPoints == null)
                {
                    _bezierControlPoints = new List<PointF>();
                }
                _bezierControlPoints.Clear();
                _bezierControlPoints.AddRange(bezierControlPoints);
            }
            UpdateShapeEffectResource(ShapeSettingsType.BodyFill);
        }

        /// <summary>
        /// Returns a new list, so callers can change it without altering the shape's own control
        /// points.
        /// </summary>
        public List<PointF> GetBezierControlPointsCopy()
        {
            List<PointF> pts = new List<PointF>();
            pts.AddRange(_bezierControlPoints);
            return pts;
        }
    }
}
