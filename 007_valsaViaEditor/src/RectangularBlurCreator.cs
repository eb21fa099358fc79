/*
 * Lets the user drag a rectangle that blurs the area beneath it. A highlight-styled ShapeRectangle
 * is the preview while dragging. On left-button release its rectangle is copied into a
 * ShapeRectangularBlur, and that second shape is the one finished as a graphic.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a rectangular that blurs an area given.
    /// </summary>
    class RectangularBlurCreator : RectangleCreator
    {
        /// <summary>
        /// The blur shape that is finally handed to FinishCreatingGraphic. It gets the picture box
        /// when it is created.
        /// </summary>
        private ShapeRectangularBlur _shapeReal;

        public RectangularBlurCreator()
        {
        }

        /// <summary>
        /// Both the preview and the blur shape are owned here, so both are disposed and set to
        /// null.
        /// </summary>
        public override void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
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
                // The preview is styled as a highlight instead of with the default shape settings.
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }

            if (_shapeReal == null)
            {
                _shapeReal = new ShapeRectangularBlur();
                _shapeReal.PicBox = _picBox;
            }
        }

        /// <summary>
        /// Only a left-button release while editing completes the blur; other releases are ignored.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs pe)
        {
            if ((pe.Button == MouseButtons.Left) && (this.IsEditing))
            {
                // The size check comes first, so the blur receives the checked rectangle.
                CheckShapeSize();
                // The cast of _shapeReal requires ShapeRectangularBlur to be a ShapeRectangle.
                RectangleF rect = ((ShapeRectangle)_shape).GetData();
                ((ShapeRectangle)_shapeReal).SetData(rect);
                FinishCreatingGraphic(_shapeReal);
            }
        }
    }
}
