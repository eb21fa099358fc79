/*
 * Places a toolbox item on the image. An image item becomes a ShapeImage built from the item's
 * image data, size, rotation and alpha, with no outline; a shape item is restored from its stored
 * string. When a tool item is set, the shape is created on the first mouse move or left release
 * and follows the cursor in image coordinates. A left release fixes its position and passes it to
 * FinishCreatingGraphic. _bMouseInClientRegion records whether the cursor was last inside the
 * picture box, so NeedRedraw can report when it leaves.
 */
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class CustomToolCreator : ShapeCreator
    {
        private CustomToolItem _customToolItem;
        private bool _bMouseInClientRegion = false;

        public CustomToolCreator(CustomToolItem customToolItem)
        {
            _customToolItem = customToolItem;
        }

        /// <summary>
        /// Returns true only on the first call after the cursor leaves the client area while it was
        /// recorded as inside. An inside call gives false and sets the flag, a following outside
        /// call gives true and clears it, and a further outside call gives false.
        /// </summary>
        public bool NeedRedraw()
        {
            bool bNeedRedraw = false;

            if (_picBox.ClientContainsCursor())
            {
                bNeedRedraw = false;
                _bMouseInClientRegion = true;
            }
            else
            {
                bNeedRedraw = _bMouseInClientRegion;
                _bMouseInClientRegion = false;
            }

            return bNeedRedraw;
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            Cursor cursor = CursorFactory.GetInstance().GetCursor(EditCursorType.Cross);
            SetCursor(cursor);

            if (_customToolItem != null)
                CheckShapeObject();
            SetShapePosition(_shape, e.X, e.Y);

            _bMouseInClientRegion = true;

            Refresh();
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (_customToolItem != null)
            {
                CheckShapeObject();
                SetShapePosition(_shape, e.X, e.Y);
            }

            _bMouseInClientRegion = false;
            FinishCreatingGraphic(_shape);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Item types other than IMAGE and SHAPE leave _shape null, which SetShapePosition
                // tolerates.
                switch (_customToolItem.ItemType)
                {
                    case ExtendedToolboxItemType.IMAGE:
                        _shape = new ShapeImage();

                        ConfigShape((ShapeImage) _shape);
                        break;

                    case ExtendedToolboxItemType.SHAPE:
                        _shape = PersistHelper.RestoreShapeFromString(_customToolItem.ShapeData);
                        if (_shape != null)
                            _shape.UpdateResource();

                        break;
                }
            }
        }

        public override void Cancel()
        {
            _bMouseInClientRegion = false;
            base.Cancel();
        }

        private void ConfigShape(ShapeImage shape)
        {
            shape.UpdateImageData(_customToolItem.Name, _customToolItem.ImageData);
            shape.UpdateSizeWithImage();
            SetShapeProperty(shape);
        }

        private void SetShapePosition(IShape shape, int xView, int yView)
        {
            float x;
            float y;
            FromViewToImage(xView, yView, out x, out y);

            if (shape != null)
            {
                // The constraint is applied to the image coordinates before the shape is moved
                // there.
                ConstrainMovement(ref x, ref y);

                UtilShape.MoveShapeTo(shape, x, y);
            }
        }

        private void SetShapeProperty(ShapeImage shape)
        {
            if (_customToolItem == null || shape == null)
                return;

            shape.StyleSettings.LineSettings.OutlineType = OutlineType.None;
            shape.Rotation = _customToolItem.Rotation;

            shape.StyleSettings.FillSettings.EmbeddedImage.Alpha = _customToolItem.Alpha;
        }
    }
}
