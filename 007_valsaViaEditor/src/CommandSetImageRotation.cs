/*
 * Command that sets the document image rotation angle and resizes the canvas box to match. Execute
 * snapshots the current image settings, builds new ones with the stored rotation and recomputes
 * the canvas box from the old and new actual rotations. It then writes the result to the document
 * and the picture box and zooms to full extent. Unexecute runs the base undo and zooms to full
 * extent again.
 */
using System.Drawing;
using valsaVia.Editor.Properties;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class CommandSetImageRotation : CommandImageOperation
    {
        public CommandSetImageRotation(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandSetImageRotation_Name;

            _rotation = 0.0;
        }

        public override void Execute()
        {
            _imageSettingsOld.CopyFrom(_doc.ImageSettings);

            _imageSettingsNew.CopyFrom(_doc.ImageSettings);
            _imageSettingsNew.Rotation = _rotation;
            // New canvas settings
            Rectangle box = _doc.ImageSettings.CanvasSettings.Box;
            // A canvas box with zero or negative width or height is replaced by the whole image;
            // for example, a 640x480 image gives the box (0, 0, 640, 480).
            if (box.Width <= 0 || box.Height <= 0)
            {
                box = new Rectangle(0, 0, _picBox.ImageSize.Width, _picBox.ImageSize.Height);
            }
            _imageSettingsNew.CanvasSettings.Box =
                ImageRotationHelper.CalcCanvasBoxAfterRotation(
                _picBox.OriginalImageSize,
                box,
                _imageSettingsOld.ActualRotation,
                _imageSettingsNew.ActualRotation);

            _doc.ImageSettings.CopyFrom(_imageSettingsNew);

            _picBox.SetImageSettings(_imageSettingsNew);
            _picBox.ZoomToFullExtent();
        }

        public override void Unexecute()
        {
            base.Unexecute();
            _picBox.ZoomToFullExtent();
        }

        public void SetData(double rotation)
        {
            _rotation = rotation;
        }

        protected double _rotation;
    }
}
