/*
 * Edits a cubic Bezier curve by exposing every curve vertex and every Bezier control point as
 * control points of two separate types. A drag is either applied directly to a given curve through
 * SetVertex or SetBezierControlPoint, or sent as a request that carries a whole updated point list
 * for the current shape. Both paths find the dragged point by its index among control points of
 * the same type.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class CubicBezierCurveEditor : BezierCurveEditor
    {
        protected override void SetCustomControlPoints()
        {
            ShapeCubicBezierCurve shape = _shape as ShapeCubicBezierCurve;

            if (shape == null)
            {
                return;
            }

            // Vertices are registered first and Bezier control points after, each in list order;
            // the move code uses the per-type index as a list position, so this order has to match
            // Points and BezierControlPoints.
            List<PointF> vertexes = shape.Points;

            if (vertexes != null)
            {
                foreach (PointF pt in vertexes)
                {
                    _controlPointManager.AddControlPoint(MiscHelper.CP_PATH_LINE_VERTEX, pt);
                }
            }

            List<PointF> bcps = shape.BezierControlPoints;

            if (bcps != null)
            {
                foreach (PointF pt in bcps)
                {
                    _controlPointManager.AddControlPoint(MiscHelper.CP_PATH_BEZIER_CONTROL, pt);
                }
            }
        }

        protected override void MoveCustomControlPointTo(
            IShape shape, ControlPoint ptControl, float x, float y)
        {
            PointF pt = new PointF(x, y);
            ShapeCubicBezierCurve shapeCBC = shape as ShapeCubicBezierCurve;

            if (shapeCBC == null)
            {
                return;
            }

            int index = _controlPointManager.SearchControlPointByType(ptControl);

            // A negative index means the point was not found, and the drag is ignored.
            if (index < 0)
            {
                return;
            }

            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_VERTEX:
                    shapeCBC.SetVertex(index, pt);
                    break;

                case MiscHelper.CP_PATH_BEZIER_CONTROL:
                    shapeCBC.SetBezierControlPoint(index, pt);
                    break;
            }
        }

        /// <summary>
        /// Request path: one entry is replaced in the list returned by ClonePoints, and the whole
        /// list is sent; the index must lie in 0..Count-1, so with four vertices index 2 replaces
        /// the third and index 4 sends nothing.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeCubicBezierCurve shape = _shape as ShapeCubicBezierCurve;
            int index = _controlPointManager.SearchControlPointByType(ptControl);

            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_VERTEX:
                    {
                        List<PointF> vertexes = UtilData.ClonePoints(shape.Points);

                        if (vertexes != null && index >= 0 && index < vertexes.Count)
                        {
                            vertexes[index] = new PointF(x, y);
                            ShapeDataItem item
                                = new ShapeDataItem(ShapePropertyType.Points, vertexes);
                            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
                        }
                    }
                    break;

                case MiscHelper.CP_PATH_BEZIER_CONTROL:
                    {
                        List<PointF> bcps = UtilData.ClonePoints(shape.BezierControlPoints);

                        if (bcps != null && index >= 0 && index < bcps.Count)
                        {
                            bcps[index] = new PointF(x, y);
                            ShapeDataItem item
                                = new ShapeDataItem(ShapePropertyType.BezierControlPoints, bcps);

                            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
                        }
                    }
                    break;
            }
        }
    }
}
