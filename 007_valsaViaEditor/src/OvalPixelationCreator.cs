/*
 * Drags a plain highlighted oval as an outline, while a separate ShapeOvalPixelation tied to the
 * picture box is kept as the result. On left release, the oval's rectangle is copied into the
 * pixelation shape, which is then finished instead of the outline.
 */
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class OvalPixelationCreator : OvalCreator
    {
        private ShapeOvalPixelation _shapeReal;

        public OvalPixelationCreator()
        {
        }

        #region Resource release

        /// <summary>
        /// Disposes both the outline shape and the pixelation shape and clears the fields, so
        /// CheckShapeObject recreates them.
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

        #endregion

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeOval();
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }
            if (_shapeReal == null)
            {
                _shapeReal = new ShapeOvalPixelation();
                _shapeReal.PicBox = _picBox;
            }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing another button, or releasing when no drag is active, finishes nothing.
            if (e.Button == MouseButtons.Left && IsEditing)
            {
                CheckShapeSize();

                System.Drawing.RectangleF rc = ((ShapeRectangle) _shape).GetData();
                ((ShapeRectangle) _shapeReal).SetData(rc);
                FinishCreatingGraphic(_shapeReal);
            }
        }
    }
}
