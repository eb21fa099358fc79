/*
 * Edits a rectangular highlighter like a rectangle, but draws the frame around its body box only
 * when boundary support is on. While dragging, it creates a dummy of the shape, applies either the
 * shape move or the control point drag to that dummy, and draws it.
 */
using valsaVia.Render;
using System.Drawing;

namespace valsaVia.Editor
{
    class RectangularHighlighterEditor : RectangleEditor
    {
        public RectangularHighlighterEditor()
        {
        }
        protected override void DrawFrame(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF rectBody = GetBodyBox();
                rectBody = CoordConverterHelper.Image2View(_imageSpaceConverter, rectBody);
                _selectedShapeDrawer.DrawFrame(g, rectBody);
            }
        }

        public override void DrawShapeDragged(System.Drawing.Graphics g)
        {
            // Nothing is drawn until the drag has actually moved.
            if (_dragShape.IsMoved == false)
            {
                return;
            }

            // The using block disposes the dummy once it has been drawn.
            using (Interface.IShape objDummy = SpecialShapeHelper.CreateDummyShape(_shape))
            {
                if (_dragShape.DragOperation == DragOperation.MoveShape)
                {
                    MoveShape(objDummy);
                }
                else
                {
                    MoveControlPoint(objDummy, _currentControlPoint);
                }
                objDummy.Draw(g, _imageSpaceConverter);
            }
        }
    }
}
