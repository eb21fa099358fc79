/*
 * Lets the user drag an oval that blurs the covered area. A plain ShapeOval styled as a highlight
 * acts as the preview while dragging. On mouse-up its rectangle is copied into a separate
 * ShapeOvalBlur, and that second shape is the one finished as a graphic.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a ellipse that blurs the area forming a rectangle.
    /// </summary>
    internal class OvalBlurCreator : OvalCreator
    {
        /// <summary>
        /// The blur shape that is finally handed to FinishCreatingGraphic. It gets the picture box
        /// when it is created.
        /// </summary>
        private ShapeOvalBlur _shapeReal;

        public OvalBlurCreator()
        {
        }

        /// <summary>
        /// Both the preview and the blur shape are owned here, so both are disposed.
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
                _shape = new ShapeOval();
                // The preview gets highlight styling instead of the default shape settings.
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }

            if (_shapeReal == null)
            {
                _shapeReal = new ShapeOvalBlur();
                _shapeReal.PicBox = _picBox;
            }
        }

        /// <summary>
        /// Only a left-button release during editing finishes the blur.
        /// </summary>
        public override void OnMouseUp(object sender, MouseEventArgs pe)
        {
            if ((pe.Button == MouseButtons.Left) && (this.IsEditing))
            {
                // CheckShapeSize runs before the rectangle is read, so the blur shape receives the
                // checked size.
                CheckShapeSize();
                // Both casts require ShapeOval and ShapeOvalBlur to be ShapeRectangle types.
                RectangleF rect = ((ShapeRectangle)_shape).GetData();
                ((ShapeRectangle)_shapeReal).SetData(rect);
                FinishCreatingGraphic(_shapeReal);
            }
        }
    }
}
