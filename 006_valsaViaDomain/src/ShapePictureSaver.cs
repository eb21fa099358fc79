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
        private readonly IFileService _fileService;

        public ShapePictureSaver(ShapeAsPictureSettings settings, IPicDocument picDoc, IFileService fileService)
        {
            _settings = settings;
            _picDoc = picDoc;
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
            return UtilShape.CreateShapeImage(shape, width, height, GetBackColor());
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
