/*
 * Draws a single cubic Bézier segment from two vertices in the base point list and two control
 * points kept beside them. Interpolation points are computed in view space: both lists are
 * converted with the image space converter and then sampled by a CubicBezier helper. Editing
 * members change only the model-space lists. The cached interpolation points change only when
 * UpdateInterpolationPoints runs again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using System;
using System.Drawing.Drawing2D;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    //2个接触点,2个控制点
    /// <summary>
    /// 标准三次贝兹方程曲线绘制工具
    /// </summary>
    public class ShapeCubicBezierCurve : ShapeCurve
    {
        /// <summary>
        /// Index order matters: entries 0 and 1 are passed to the curve as its first and second
        /// control point.
        /// </summary>
        private List<PointF> _vBezierControlPoints;	//控制点数组，集合方式(2n个数据点)
        //控制点成对。

        private CubicBezier _cubicBezier;

        public ShapeCubicBezierCurve()
        {
            _type = ShapeType.CubicBezierCurve;
            _cubicBezier = new CubicBezier();
        }


        #region 覆盖基类方法

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            ShapeCubicBezierCurve shape = new ShapeCubicBezierCurve();

            // Each list goes through UtilData.ClonePoints, including the cached interpolation
            // points, so the clone holds the samples computed so far.
            shape.Points = UtilData.ClonePoints(_pts);
            shape.BezierControlPoints = UtilData.ClonePoints(_vBezierControlPoints);
            shape.InterpolationPoints = UtilData.ClonePoints(_interpolationPoints);

            shape.CopyCommonDataFrom(this);

            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCubicBezierCurve shape = new ShapeCubicBezierCurve();

            shape.Points = UtilData.ClonePoints(_pts);
            shape.BezierControlPoints = UtilData.ClonePoints(_vBezierControlPoints);
            shape.InterpolationPoints = UtilData.ClonePoints(_interpolationPoints);

            shape.CopyCommonDataWithoutEffectFrom(this);

            return shape;
        }

        /// <summary>
        /// Caches view-space samples. Point edits and translation here do not refresh the cache, so
        /// this must run again after them.
        /// </summary>
        public override void UpdateInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            _interpolationPoints = ConstructInterpolationPoints(imageSpaceConverter);
        }

        public override List<PointF> ConstructInterpolationPoints(IImageSpaceConverter imageSpaceConverter)
        {
            List<PointF> vPoints = new List<PointF>();

            List<PointF> vViewPoints;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, this._pts, out vViewPoints);

            List<PointF> vViewControlPoints;
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, this._vBezierControlPoints, out vViewControlPoints);

            // Missing lists count as zero. Fewer than two vertices returns an empty list, no
            // control points gives just the two vertices as a straight segment, and otherwise
            // vertices 0 and 1 and control points 0 and 1 are used while further entries are
            // ignored.
            int numPoints = vViewPoints == null ? 0 : vViewPoints.Count;
            int numControlPoints = vViewControlPoints == null ? 0 : vViewControlPoints.Count;
            if (numPoints >= 2)
            {
                // CalcInterpolationPoints takes the two end points first, then the two control
                // points.
                if (numControlPoints >= 1)
                {
                    //只有当控制点存在才计算内插点
                    vPoints = _cubicBezier.CalcInterpolationPoints(vViewPoints[0], vViewPoints[1],
                                                                   vViewControlPoints[0], vViewControlPoints[1]);
                }
                else
                {
                    vPoints.Add(vViewPoints[0]);
                    vPoints.Add(vViewPoints[1]);
                }
            }

            return vPoints;
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Control points move with the vertices so the curve keeps its shape; the cached
            // interpolation points are not moved here.
            UtilGraphic.TranslatePoints(_pts, xDelta, yDelta);
            UtilGraphic.TranslatePoints(_vBezierControlPoints, xDelta, yDelta);
        }

        #endregion



        #region 新定义的公共属性和方法
        /// <summary>
        /// 取得/设置贝尔曲线控制点(该曲线有两个接触点(顶点)以及两个控制点)
        /// </summary>
        public List<PointF> BezierControlPoints
        {
            get { return _vBezierControlPoints; }
            set { _vBezierControlPoints = value; }
        }

        /// <summary>
        /// Stores the given lists themselves, so later changes the caller makes to them show up in
        /// this shape.
        /// </summary>
        public void SetData(List<PointF> vLinePoints, List<PointF> vBezierControlPoints)
        {
            _pts = vLinePoints;
            _vBezierControlPoints = vBezierControlPoints;
        }
        /// <summary>
        /// 设置顶点
        /// </summary>
        /// <param name="index">int 顶点索引</param>
        /// <param name="pt">PointF 坐标</param>
        public void SetVertex(int index, PointF pt)
        {
            // A null list becomes an empty one, so on a new shape the index check fails and
            // nothing is stored; vertices must first come from Points or SetData.
            if (_pts == null)
                _pts = new List<PointF>();

            if (index >= 0 && index < _pts.Count)
                _pts[index] = pt;
        }
        public PointF GetVertex(int index)
        {
            return _pts[index];
        }

        public void SetBezierControlPoint(PointF pt0, PointF pt1)
        {
            if (_vBezierControlPoints == null)
                _vBezierControlPoints = new List<PointF>();

            // Replaces any existing entries with exactly two points, the count
            // GetBezierControlPoint requires.
            _vBezierControlPoints.Clear();
            _vBezierControlPoints.Add(pt0);
            _vBezierControlPoints.Add(pt1);
        }

        public void GetBezierControlPoint(out PointF pt0, out PointF pt1)
        {
            // Only a count of exactly two is accepted; any other count throws
            // IndexOutOfRangeException.
            if (_vBezierControlPoints.Count == 2)
            {
                pt0 = _vBezierControlPoints[0];
                pt1 = _vBezierControlPoints[1];
            }
            else
            {
                throw new IndexOutOfRangeException("Invalid number of control point for Bezier curve.");
            }
        }
        /// <summary>
        /// As in SetVertex, an index outside the current list is ignored without error.
        /// </summary>
        public void SetBezierControlPoint(int index, PointF pt)
        {
            if (_vBezierControlPoints == null)
                _vBezierControlPoints = new List<PointF>();

            if (index >= 0 && index < _vBezierControlPoints.Count)
                _vBezierControlPoints[index] = pt;
        }
        #endregion
    }
}
