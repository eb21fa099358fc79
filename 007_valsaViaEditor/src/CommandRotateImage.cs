/*
 * Rotates the displayed image to an absolute angle as an undoable command and moves the canvas box
 * so it covers the same image region afterwards. SetData stores the target angle, which stays 0
 * until it is called, and Execute reads it. Execute snapshots the document's image settings,
 * remaps the box from the current rotation to the new one, then writes the new settings to both
 * the document and the picture box.
 */
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    /// <summary>
    /// ?¼Ó°æ³¡£
    /// </summary>
    class CommandRotateImage : CommandImageOperation
    {
        #region Constructors(2)

        /// <summary>
        /// ¹¹Ôì·½·¨¡£
        /// </summary>
        /// <param name="doc">¡£</param>
        public CommandRotateImage(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandRotateImage_Name;
            _rotation = 0;
        }

        #endregion Constructors

        /// <summary>
        /// Target angle used by Execute; it replaces the current ActualRotation rather than adding
        /// to it.
        /// </summary>
        private double _rotation;
        #region Methods(5)

        // Public Methods (3) 

        /// <summary>
        /// Ö´ÐÐ¡£
        /// </summary>
        public override void Execute()
        {
            // The old settings are captured before the document is changed.
            _imageSettingsOld.CopyFrom(_doc.ImageSettings);
            _imageSettingsNew.CopyFrom(_doc.ImageSettings);
            _imageSettingsNew.ActualRotation = _rotation;

            Rectangle rBox = _doc.ImageSettings.CanvasSettings.Box;
            // An empty canvas box is treated as covering the whole current image.
            if (rBox.Width <= 0 || rBox.Height <= 0)
            {
                rBox = new Rectangle(0, 0, _picBox.ImageSize.Width, _picBox.ImageSize.Height);
            }
            // Both image sizes are needed: the box is first mapped back with the current image
            // size, then forward with the original image size.
            Rectangle rBoxNew = CalcCanvasBoxAfterRotation(_doc.ImageSettings.ActualRotation,
                _rotation, _picBox.OriginalImageSize, _picBox.ImageSize, rBox);
            _imageSettingsNew.CanvasSettings.Box = rBoxNew;

            _doc.ImageSettings.CopyFrom(_imageSettingsNew);
            _picBox.SetImageSettings(_imageSettingsNew);
            ((IImageViewer)_picBox).ZoomToFullExtent();
        }

        /// <summary>
        /// ²¹³¥¡£
        /// </summary>
        public override void Unexecute()
        {
            // After the inherited undo, the view is refitted to full extent, as Execute does.
            base.Unexecute();
            ((IImageViewer)_picBox).ZoomToFullExtent();
        }

        /// <summary>
        /// ÉèÖÃÊý¾Ý¡£
        /// </summary>
        /// <param name="rotation">£¬?¾½Ç¶È¡£</param>
        public void SetData(double rotation)
        {
            _rotation = rotation;
        }

        #endregion Methods

        #region Methods(2)

        // Private Methods (2) 

        private Rectangle DetermineCanvasBoxAfterRotation(double rotation,
            Size szImage, Rectangle rBox)
        {
            // Maps a box inside an image of size szImage into the frame of that image rotated by
            // the given angle. Rotation360 and any type without a case return the box unchanged.
            Rectangle rBoxNew = rBox;
            RotationType rotationTypeSel = UtilValue.DetermineRotationType(rotation);
            switch (rotationTypeSel)
            {
                case RotationType.Rotation90:
                    // Example: in a 100x50 image, box (10,5,20,10) becomes (35,10,10,20), which
                    // fits inside the 50x100 result.
                    rBoxNew.X = szImage.Height - rBox.Height - rBox.Y;
                    rBoxNew.Y = rBox.X;
                    rBoxNew.Width = rBox.Height;
                    rBoxNew.Height = rBox.Width;
                    break;
            	case RotationType.Rotation180:
                    // With the same example the box becomes (70,35,20,10), keeping its size.
                    rBoxNew.X = szImage.Width - rBox.Width - rBox.X;
                    rBoxNew.Y = szImage.Height - rBox.Height - rBox.Y;
            		rBoxNew.Width = rBox.Width;
            		rBoxNew.Height = rBox.Height;
            		break;
                case RotationType.Rotation270:
            		// With the same example the box becomes (5,70,10,20).
            		rBoxNew.X = rBox.Y;
                    rBoxNew.Y = szImage.Width - rBox.Width - rBox.X;
            		rBoxNew.Width = rBox.Height;
            		rBoxNew.Height = rBox.Width;
            		break;
            	case RotationType.Rotation360:
                    break;
            }
            return rBoxNew;
        }

        /// <summary>
        /// The box is first mapped back with the negated current angle, then rotated by
        /// rotationNew, so the new angle is applied as an absolute rotation.
        /// </summary>
        private Rectangle CalcCanvasBoxAfterRotation(double rotationCur, double rotationNew,
            Size szImageOrg, Size szImageCur, Rectangle rBoxCur)
        {
            //?ÏÈ?´Í?
            Rectangle rBoxSel = this.DetermineCanvasBoxAfterRotation(-rotationCur, szImageCur,
                rBoxCur);
            //?âÐý??Ôö¡£
            Rectangle rBoxFinal = this.DetermineCanvasBoxAfterRotation(rotationNew, szImageOrg, rBoxSel);
            return rBoxFinal;
        }

        #endregion Methods
    }
}
