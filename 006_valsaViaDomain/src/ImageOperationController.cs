using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Editor;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The image commands (canvas, flip, rotation, colour adjustments and effects). Each one
    /// changes the image's display settings through an undoable command of the edit
    /// controller's command manager, so the picture itself is kept as it was loaded.
    /// </summary>
    internal class ImageOperationController
    {
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly CommandManager _commandManager;
        private readonly IWin32Window _owner;

        public ImageOperationController(IPicBox picBox, IPicDocument picDoc, ICommandManager commandManager, IWin32Window owner)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _commandManager = (CommandManager)commandManager;
            _owner = owner;
        }

        private IImageDisplaySettings ImageSettings
        {
            get { return _picDoc.ImageSettings; }
        }

        public void SetCanvas(CanvasSettings data)
        {
            _commandManager.AddCommandChangeCanvas(_picBox, data);
        }

        /// <summary>
        /// Sets the canvas to the smallest box that holds the image and all shapes.
        /// </summary>
        public void AutoSizeCanvas()
        {
            Size imageSize = _picBox.GetOriginalImage() != null ? _picBox.GetOriginalImage().Size : _picBox.CanvasSize;
            RectangleF box = new RectangleF(0, 0, imageSize.Width, imageSize.Height);
            RectangleF shapes = _picDoc.ShapesExtent;
            if (shapes.Width > 0 && shapes.Height > 0)
            {
                box = RectangleF.Union(box, shapes);
            }
            CanvasSettings data = new CanvasSettings();
            data.CopyFrom(ImageSettings.CanvasSettings);
            Rectangle r = Rectangle.Round(box);
            data.SetSize(r.X, r.Y, r.Width, r.Height);
            _commandManager.AddCommandChangeCanvas(_picBox, data);
        }

        public void HorizontalFlipImage()
        {
            FlipSettings data = new FlipSettings();
            data.CopyFrom(ImageSettings.ImageFlip);
            data.HorizontalFlip = !data.HorizontalFlip;
            _commandManager.AddCommandFlipImage(_picBox, data);
        }

        public void VerticalFlipImage()
        {
            FlipSettings data = new FlipSettings();
            data.CopyFrom(ImageSettings.ImageFlip);
            data.VerticalFlip = !data.VerticalFlip;
            _commandManager.AddCommandFlipImage(_picBox, data);
        }

        /// <summary>
        /// Undoes any flip; false when the image was not flipped.
        /// </summary>
        public bool SetImageToNoFlip()
        {
            FlipSettings current = ImageSettings.ImageFlip;
            if (!current.HorizontalFlip && !current.VerticalFlip)
            {
                return false;
            }
            FlipSettings data = new FlipSettings();
            data.Init();
            _commandManager.AddCommandFlipImage(_picBox, data);
            return true;
        }

        public void SetBrightnessContrast(BrightnessContrastAdjustment data)
        {
            _commandManager.AddCommandChangeBrightnessContrast(_picBox, data);
        }

        public void SetHueSaturation(HueSaturationAdjustment data)
        {
            _commandManager.AddCommandChangeHueSaturation(_picBox, data);
        }

        public void MakeGrayscaleImage()
        {
            _commandManager.AddCommandMakeGrayscaleImage(_picBox);
        }

        public void MakeSepiaImage()
        {
            _commandManager.AddCommandMakeSepiaImage(_picBox);
        }

        public void InvertImageColors()
        {
            _commandManager.AddCommandInvertImageColors(_picBox);
        }

        public void ApplyEmboss(EmbossSettings data)
        {
            _commandManager.AddCommandApplyImageEmboss(_picBox, data);
        }

        public void SetColorReplacement(ColorReplacementSettings data)
        {
            _commandManager.AddCommandReplaceImageColors(_picBox, data);
        }

        /// <summary>
        /// Turns the image by the angle (degrees) from its current rotation.
        /// </summary>
        public void RotateImageFromCurrent(double angle)
        {
            double rotation = NormalizeAngle(ImageSettings.Rotation + angle);
            _commandManager.AddCommandSetImageRotation(_picBox, rotation);
        }

        /// <summary>
        /// Asks for the angle in the rotation dialog (which previews it); true when a new
        /// rotation was applied.
        /// </summary>
        public bool RotateImageByArbitraryAngle()
        {
            using (FormRotateImage frm = new FormRotateImage(_picBox))
            {
                ImageDisplaySettings data = new ImageDisplaySettings();
                data.CopyFrom(ImageSettings);
                frm.Init(data);
                if (frm.ShowDialog(_owner) != DialogResult.OK || !frm.HasChange)
                {
                    return false;
                }
                _commandManager.AddCommandSetImageRotation(_picBox, NormalizeAngle(frm.Rotation));
                return true;
            }
        }

        public void SetImageNoRotation()
        {
            _commandManager.AddCommandSetImageNoRotation(_picBox);
        }

        /// <summary>
        /// The angle in [0, 360).
        /// </summary>
        public static double NormalizeAngle(double angle)
        {
            angle %= 360.0;
            if (angle < 0)
            {
                angle += 360.0;
            }
            return angle;
        }
    }
}
