/*
 * Edits a polygon whose edges it treats as horizontal or vertical, so moving a vertex also moves
 * its two neighbours to keep those edges aligned with the axes. Drag previews are drawn on a dummy
 * shape. Vertex moves either change a given ShapeLine directly or build a new point list and ask
 * _editNotifier to apply it. Indices wrap, so the first and last vertices count as neighbours.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class PolygonHighlighterEditor : PolygonEditor
    {
        public PolygonHighlighterEditor()
        {
        }

        // when the shape is being dragged, draw a dummy shape with transparent body fill-color using xor mode.
        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
            {
                return;
            }

            using (IShape shape = SpecialShapeHelper.CreateDummyShape(_shape))
            {
                if (_dragShape.DragOperation == DragOperation.MoveMainBody)
                {
                    MoveShape(shape);
                }
                else
                {
                    MoveControlPoint(shape, _currentControlPoint);
                }

                shape.Draw(g, _imageSpaceConverter);
            }
        }

        protected override void MoveVertex(ShapeLine shape, ControlPoint ptControl, float x, float y)
        {
            int index = _controlPointManager.SearchControlPointByType(ptControl);
            List<PointF> list = shape.Points;
            int count = (list == null) ? 0 : list.Count;
            if (index < 0 || count < 2)
            {
                return;
            }

            _gridGuideController.GetSuggestedPosition(shape, ref x, ref y);

            // Wrapping neighbours: with 4 points, index 0 has neighbours 3 and 1. With 2 points
            // both neighbours are the same vertex, and the later write of ptNext wins.
            int indexPrev = (index + count - 1) % count;
            int indexNext = (index + 1) % count;

            PointF ptPrev = list[indexPrev];
            PointF ptCurrent = list[index];
            PointF ptNext = list[indexNext];
            // Adding 0.5 before the cast rounds non-negative coordinates to the nearest integer:
            // 12.5 becomes 13, 12.4 becomes 12.
            int xi = (int)(x + 0.5);
            int yi = (int)(y + 0.5);

            MovePointTo(ref ptCurrent, ref ptPrev, ref ptNext, xi, yi);

            shape.MovePointTo(indexPrev, ptPrev.X, ptPrev.Y);
            shape.MovePointTo(index, ptCurrent.X, ptCurrent.Y);
            shape.MovePointTo(indexNext, ptNext.X, ptNext.Y);
        }

        /// <summary>
        /// Works on a cloned point list and submits it as a Points data item, so the shape changes
        /// only through the edit notifier.
        /// </summary>
        protected override void MoveVertex(ControlPoint ptControl, float x, float y)
        {
            ShapeLine shape = _shape as ShapeLine;
            int index = _controlPointManager.SearchControlPointByType(ptControl);

            List<PointF> list = UtilData.ClonePoints(shape.GetData());
            int count = (list == null) ? 0 : list.Count;
            if (list == null || index < 0 || index >= list.Count || count < 2)
            {
                return;
            }

            _gridGuideController.GetSuggestedPosition(_shape, ref x, ref y);

            int indexPrev = (index + count - 1) % count;
            int indexNext = (index + 1) % count;

            PointF ptPrev = list[indexPrev];
            PointF ptCurrent = list[index];
            PointF ptNext = list[indexNext];
            int xi = (int)(x + 0.5);
            int yi = (int)(y + 0.5);

            MovePointTo(ref ptCurrent, ref ptPrev, ref ptNext, xi, yi);

            list[indexPrev] = ptPrev;
            list[index] = ptCurrent;
            list[indexNext] = ptNext;

            ShapeDataItem item = new ShapeDataItem(ShapePropertyType.Points, list);
            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
        }

        /// <summary>
        /// A neighbour sharing X with the current vertex sits on a vertical edge and takes the new
        /// X; otherwise it sits on a horizontal edge and takes the new Y. Example: prev (10,0),
        /// current (10,20), next (30,20) moved to (15,25) give prev (15,0) and next (30,25).
        /// </summary>
        private void MovePointTo(ref PointF ptCurrent, ref PointF ptPrevious, ref PointF ptNext, int xNew, int yNew)
        {
            if (ptPrevious.X == ptCurrent.X)
            {
                ptPrevious.X = xNew;
            }
            else
            {
                ptPrevious.Y = yNew;
            }

            if (ptNext.X == ptCurrent.X)
            {
                ptNext.X = xNew;
            }
            else
            {
                ptNext.Y = yNew;
            }

            // move the current point.
            ptCurrent.X = xNew;
            ptCurrent.Y = yNew;
        }
    }
}
