/*
 * Lets the user edit a Bezier curve shape through two kinds of control points: the curve's
 * vertices and its Bezier control points. SetCustomControlPoints loads both lists from the shape
 * into the control point manager, tagged Vertex or BezierControl. DrawControlPoints reads them
 * back by type, converts them from image to view coordinates, and draws vertices as circles and
 * Bezier controls as diamonds. A drag is applied in one of two ways: the shape overload writes the
 * new position straight into the given shape, while the other overload edits a point list and asks
 * the edit notifier to apply it. Both overloads use the index from SearchControlPointByType as a
 * position in the shape's list for that type.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Document;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.Editor
{
    class BezierCurveEditor : PolylineEditor
    {
        public BezierCurveEditor()
        {
            // Unlike the cardinal spline editor, this editor sets _supportBoundary to false.
            _supportBoundary = false;
        }

        public override void DrawControlPoints(Graphics g)
        {
            // step 1:  draw vertex control points
            List<PointF> data = _controlPointManager.GetControlPoints(ControlPointType.Vertex);
            // Control points are kept in image coordinates, so they are converted before drawing
            // to land where the curve appears in the view.
            data = CoordConverterHelper.Image2View(_imageSpaceConverter, data);
            _selectedShapeDrawer.DrawCirclePoints(g, data);

            //step 2: draw bezier control points
            data = _controlPointManager.GetControlPoints(ControlPointType.BezierControl);
            data = CoordConverterHelper.Image2View(_imageSpaceConverter, data);
            _selectedShapeDrawer.DrawDiamondPoints(g, data);
        }

        protected override void SetCustomControlPoints()
        {
            List<PointF> points;
            ShapeBezierCurve curveShape = _shape as ShapeBezierCurve;
            // Any shape that is not a ShapeBezierCurve gets no custom control points.
            if (curveShape == null)
            {
                return;
            }

            // step 1:  control points of Vertex
            points = curveShape.Points;
            // Vertices are added before Bezier controls, each in list order, so a point's index
            // within its type matches its index in the shape's list. A null list adds nothing for
            // that type.
            if (points != null)
            {
                foreach (PointF pt in points)
                {
                    _controlPointManager.AddControlPoint(ControlPointType.Vertex, pt);
                }
            }

            //step 2: control points of BezierControl
            points = curveShape.BezierControlPoints;
            if (points != null)
            {
                foreach (PointF pt in points)
                {
                    _controlPointManager.AddControlPoint(ControlPointType.BezierControl, pt);
                }
            }
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            PointF ptNew = new PointF(x, y);
            ShapeBezierCurve curveShape = shape as ShapeBezierCurve;
            if (curveShape == null)
            {
                return;
            }

            int nPoint = _controlPointManager.SearchControlPointByType(ptControl);
            // A negative index means the control point was not found, and the drag is ignored.
            if (nPoint < 0)
            {
                return;
            }

            // move the vertex control point or bezier control point
            switch (ptControl.Type)
            {
                case ControlPointType.Vertex:
                    // SetVertex and SetBezierControlPoint change the passed shape directly; the
                    // index picks which point in that type's list is replaced.
                    curveShape.SetVertex(nPoint, ptNew);
                    break;
                case ControlPointType.BezierControl:
                    curveShape.SetBezierControlPoint(nPoint, ptNew);
                    break;
                default:
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeBezierCurve curveShape = _shape as ShapeBezierCurve;
            int nPoint = _controlPointManager.SearchControlPointByType(ptControl);
            switch (ptControl.Type)
            {
                case ControlPointType.Vertex:
                    // The list from UtilData.ClonePoints is changed and sent whole as the new
                    // Points value. In this method the shape is changed only through the notifier.
                    List<PointF> arrPoints = UtilData.ClonePoints(curveShape.Points);
                    if (arrPoints != null)
                    {
                        // An index outside the list, such as 5 for a four-point curve, drops the
                        // move without sending anything.
                        if (nPoint < 0 || nPoint >= arrPoints.Count)
                        {
                            break;
                        }

                        arrPoints[nPoint] = new PointF(x, y);
                        ShapeDataItem dataItem = new ShapeDataItem(ShapePropertyType.Points, arrPoints);
                        _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    }
                    break;
                case ControlPointType.BezierControl:
                    // Same steps as for vertices, but the list is sent as the BezierControlPoints
                    // property.
                    arrPoints = UtilData.ClonePoints(curveShape.BezierControlPoints);
                    if (arrPoints != null)
                    {
                        if (nPoint < 0 || nPoint >= arrPoints.Count)
                        {
                            break;
                        }

                        arrPoints[nPoint] = new PointF(x, y);
                        ShapeDataItem dataItem = new ShapeDataItem(ShapePropertyType.BezierControlPoints, arrPoints);
                        _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
