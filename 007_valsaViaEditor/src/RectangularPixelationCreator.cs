/*
 * Lets the user drag a highlighted plain rectangle. On left mouse up, the creator copies that
 * rectangle into a separate pixelation shape and hands it on as the finished graphic.
 * CheckShapeObject creates the two shapes together, and ReleaseResource disposes of them together.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class RectangularPixelationCreator : RectangleCreator
    {
        /// <summary>
        /// The pixelation shape the user actually receives; _shape only serves as the outline shown
        /// while dragging.
        /// </summary>
        private ShapeRectangularPixelation _shapeReal;

        public RectangularPixelationCreator()
        {
            
        }

        public override void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                // Nulling after Dispose lets CheckShapeObject build fresh objects on the next use.
                _shape = null;
            }

            if (_shapeReal != null)
            {
                _shapeReal.Dispose();
                _shapeReal = null;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeRectangle();
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }

            if (_shapeReal == null)
            {
                _shapeReal = new ShapeRectangularPixelation();
                _shapeReal.PicBox = _picBox;
            }
        }

        public override void OnMouseUp(Object sender, MouseEventArgs e)
        {
            // Other buttons, and ups outside an edit, are ignored, and the base handler is not
            // called.
            if ((e.Button == MouseButtons.Left) && IsEditing)
            {
                // CheckShapeSize runs before the rectangle is read, so any size it sets reaches
                // the pixelation shape.
                CheckShapeSize();
                var r = ((ShapeRectangle) _shape).GetData();
                _shapeReal.SetData(r);
                FinishCreatingGraphic(_shapeReal, null);
            }
        }
    }
}
