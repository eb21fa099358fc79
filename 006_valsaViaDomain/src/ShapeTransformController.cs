/*
 * Runs the transform dialog for the editor's current shape, and returns false when there is no
 * shape or nothing is applied. The dialog gets this object as its preview target, and
 * PreviewEditing passes the dialog's values to the editor's preview of the selected shape. Cancel
 * or an unchanged OK drops the preview. A changed OK drops it too and then applies the collected
 * values for real, to a new copy when asked.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Moves, sizes and rotates the current shape by numbers: the transform dialog previews the
    /// values on the shape, OK applies them (to a new copy when asked), Cancel drops the preview.
    /// </summary>
    internal class ShapeTransformController : IPreviewEdit
    {
        private readonly IWin32Window _owner;
        private readonly IPicBox _picBox;
        private readonly IEditController _editController;

        public ShapeTransformController(IWin32Window owner, IPicBox picBox, IEditController editController)
        {
            _owner = owner;
            _picBox = picBox;
            _editController = editController;
        }

        public bool TransformShape()
        {
            IShape shape = _editController.CurrentShape;
            if (shape == null)
            {
                return false;
            }
            using (FormTransform frm = new FormTransform(this))
            {
                frm.Init(_picBox.CurrentDPI);
                frm.SetData(ShapeHelper.GetSpatialDataFromShape(shape));
                // A dialog closed with OK but no change counts as a cancel, so no transform is
                // applied.
                if (frm.ShowDialog(_owner) != DialogResult.OK || !frm.HasChange)
                {
                    _editController.CancelTranformSelectedShapeInPreview();
                    return false;
                }
                ShapeSpatialData data = new ShapeSpatialData();
                bool makeNewCopy;
                frm.GetData(data, out makeNewCopy);
                // The preview is removed before the real transform, so the transform is applied to
                // the shape without the preview on it.
                _editController.CancelTranformSelectedShapeInPreview();
                _editController.TransformSelectedShape(data, makeNewCopy);
            }
            return true;
        }

        public void PreviewEditing(ShapeSpatialData data)
        {
            _editController.TransformSelectedShapeInPreview(data);
        }
    }
}
