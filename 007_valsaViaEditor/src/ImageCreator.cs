/*
 * Places an image with one left click. On release it asks the file service for an image, then
 * either cancels when no data comes back or builds an image shape at the clicked point and sizes
 * it to the image; both paths then end in FinishCreatingGraphic.
 */
using System.IO;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class ImageCreator : ShapeCreator
    {
        #region construct

        public ImageCreator()
        {
        }

        #endregion

        #region override

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cur = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cur);
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            string fileName;
            byte[] imageData;

            _service.ChooseOpenImage(out fileName, out imageData, false);

            if (imageData == null)
            {
                Cancel();
            }
            else
            {
                _shape = new ShapeImage();
                _shape.UpdateImageData(Path.GetFileName(fileName), imageData);

                float xImage, yImage;

                // The click is converted from view to image coordinates and constrained before it
                // becomes the image origin, the same treatment RectangleCreator gives its dragged
                // corner.
                FromViewToImage(e.X, e.Y, out xImage, out yImage);
                ConstrainMovement(ref xImage, ref yImage);

                ((ShapeImage)_shape).SetOrgiginPosition(xImage, yImage);
                ((ShapeImage)_shape).UpdateSizeWithImage();
            }

            // Runs after Cancel too, so the finish step receives whatever _shape holds at that
            // point.
            FinishCreatingGraphic(_shape, null);
        }

        #endregion

        #region Overrideable function

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeImage();
                SetDefaultSettingsForShape();
            }
        }

        #endregion
    }
}
