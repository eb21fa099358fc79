/*
 * Blur rectangle editor that draws its selection frame only while boundary support is on, using
 * GetBodyBox converted to view coordinates, and that previews drags on a dummy shape instead of
 * the selected one.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class RectangularBlurEditor : RectangleEditor
    {
        public RectangularBlurEditor()
        {
        }

		protected override void DrawFrame(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF rc = GetBodyBox();
                rc = CoordConverterHelper.Image2View(_imageSpaceConverter, rc);
                _selectedShapeDrawer.DrawFrame(g, rc);
            }
        }

		/// <summary>
		/// Same frame, but the rectangle is re-expressed relative to the shape centre, itself
		/// converted to view coordinates first so both values share a space.
		/// </summary>
		protected override void DrawFrameWithTransformation(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF rc = GetBodyBox();
                rc = CoordConverterHelper.Image2View(_imageSpaceConverter, rc);

                PointF ptCenter = _shape.Center;
                ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

                UtilGraphic.RelateToPoint(ref rc, ptCenter); // relate the rc to the center of the shape.

                _selectedShapeDrawer.DrawFrame(g, rc);
            }
        }

        // when the shape is being dragged, draw a dummy shape with transparent body fill-color using xor mode.
        public override void DrawShapeDragged(Graphics g)
        {
            // Nothing is drawn until the drag has actually moved.
            if (!_dragShape.IsMoved)
            {
                return;
            }

            // Body or handle moves are applied to the dummy, which is disposed after drawing, so
            // _shape itself is left unchanged by this preview.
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
