using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Polygon blur editor; the drag preview is drawn on a temporary copy, the same way as for the
    /// oval.
    /// </summary>
    class PolygonBlurEditor : PolygonEditor
    {
        public PolygonBlurEditor()
        {
        }

        // when the shape is being dragged, draw a dummy shape with transparent body fill-color using xor mode.
        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
            {
                return;
            }

            // Only the temporary copy is changed while dragging; it is disposed when the drawing
            // is done.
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
    }
}
