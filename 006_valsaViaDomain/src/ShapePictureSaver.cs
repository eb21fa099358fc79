using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Saves shapes as pictures: each shape is drawn at its size plus the margins of the settings
    /// on the background they give (transparent, their colour or the canvas colour), one file
    /// per shape. The user names the first file; the others take its name with a number.
    /// </summary>
    internal class ShapePictureSaver
    {
        private readonly ShapeAsPictureSettings _settings;
        private readonly IPicDocument _picDoc;
        private readonly IPicBox _picBox;
        private readonly IFileService _fileService;

        public ShapePictureSaver(ShapeAsPictureSettings settings, IPicDocument picDoc, IPicBox picBox, IFileService fileService)
        {
            _settings = settings;
            _picDoc = picDoc;
            _picBox = picBox;
            _fileService = fileService;
        }

        public bool SaveShapesAsPicture(List<IShape> shapes)
        {
            if (shapes == null || shapes.Count <= 0)
            {
                return false;
            }
            string ext = "." + (_settings.DefaultImageType == ImageType.Jpeg ? "jpg" : _settings.DefaultImageType.ToString().ToLowerInvariant());
            string file = _fileService.ChooseSaveImageFile("Shape" + ext, false);
            if (string.IsNullOrEmpty(file))
            {
                return false;
            }
            for (int i = 0; i < shapes.Count; i++)
            {
                string target = shapes.Count == 1 ? file
                    : Path.Combine(Path.GetDirectoryName(file),
                        string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(file), i + 1, Path.GetExtension(file)));
                using (Bitmap bmp = CreateShapePicture(shapes[i]))
                {
                    if (bmp == null || !valsaVia.Utility.UtilAppImage.ExportImageToFile(bmp, target))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The picture of one shape; null for a shape without extent.
        /// </summary>
        public Bitmap CreateShapePicture(IShape shape)
        {
            RectangleF extent = UtilShape.CalcShapeExtents(shape);
            Margin margin = _settings.Margin;
            int width = (int)Math.Ceiling(extent.Width + margin.Left + margin.Right);
            int height = (int)Math.Ceiling(extent.Height + margin.Top + margin.Bottom);
            if (width <= 0 || height <= 0)
            {
                return null;
            }
            // The shape stays where it is: it is drawn at zoom 1 through a copy of the view's
            // converter (the image and canvas a shape filled with the current image takes its part
            // from), shifted so that its extent lies within the margins.
            ImageSpaceConverter converter = new ImageSpaceConverter();
            converter.CopyFrom(_picBox.ImageSpaceConverter);
            converter.ZoomFactor = 1f;
            converter.UpdateViewSize(width, height);
            float xCanvas, yCanvas;
            converter.ImageToCanvas(extent.X, extent.Y, out xCanvas, out yCanvas);
            converter.SetDisplayPosition((int)Math.Round(margin.Left - xCanvas), (int)Math.Round(margin.Top - yCanvas));
            Bitmap bmp = new Bitmap(width, height);
            UtilDrawing.ClearImage(bmp, GetBackColor());
            using (Graphics g = Graphics.FromImage(bmp))
            {
                UtilDrawing.SetHighQualityForGraphics(g);
                shape.Draw(g, converter);
            }
            return bmp;
        }

        private Color GetBackColor()
        {
            if (_settings.IsBackgroundTransparent)
            {
                return Color.Transparent;
            }
            if (_settings.UseCanvasBackColor && _picDoc.ImageSettings != null && _picDoc.ImageSettings.CanvasSettings != null)
            {
                return SimpleColor.ToDotNetColor(_picDoc.ImageSettings.CanvasSettings.BackColor);
            }
            return SimpleColor.ToDotNetColor(_settings.BackColor);
        }
    }
}
