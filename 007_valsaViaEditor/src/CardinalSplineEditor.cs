/*
 * Edits a cardinal spline through one Vertex control point per shape point, added in list order by
 * SetCustomControlPoints. Dragging a vertex looks up its index with SearchControlPointByType and
 * moves the matching shape point with MovePointTo. Other control point types are ignored here.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Document;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class CardinalSplineEditor : PolylineEditor
    {
        public CardinalSplineEditor()
        {
            // Boundary support stays on here, unlike the Bezier curve editor.
            _supportBoundary = true;
        }

        protected override void SetCustomControlPoints()
        {
            ShapeCardinalSpline curveShape = _shape as ShapeCardinalSpline;
            if (curveShape == null)
            {
                return;
            }
            List<System.Drawing.PointF> points = curveShape.Points;
            if (points != null)
            {
                foreach (System.Drawing.PointF pt in points)
                {
                    _controlPointManager.AddControlPoint(ControlPointType.Vertex, pt);
                }
            }
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeCardinalSpline curveShape = shape as ShapeCardinalSpline;
            if (ptControl.Type == ControlPointType.Vertex)
            {
                int nPoint = _controlPointManager.SearchControlPointByType(ptControl);
                // Only a found, non-negative index moves a point; it matches the order in which
                // the vertices were added.
                if (nPoint >= 0)
                {
                    curveShape.MovePointTo(nPoint, x, y);
                }
            }
        }
    }
}
