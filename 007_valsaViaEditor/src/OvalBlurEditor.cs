using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Oval blur editor whose drag preview is drawn as a separate temporary shape.
    /// </summary>
    class OvalBlurEditor : OvalEditor
    {
        public OvalBlurEditor()
        {
        }

        // when the shape is being dragged, draw a dummy shape with transparent body fill-color using xor mode.
        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
            {
                return;
            }

            // The change is made on a disposable copy, so the real shape stays untouched until the
            // drag is committed.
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
