/*
 * Exports the current image and its shapes to a new file in the temp folder and keeps that file's
 * path in TempImageFile. Init must run first to create the ExportImageController over the picture
 * box and document. SetImageType picks the format, which is Png by default. ExportImage writes one
 * file, or for PngJpg writes both formats and keeps only the smaller one.
 */
using System;
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Writes the current image with its shapes to a temporary file of the chosen type (for an
    /// upload); PNG-or-JPEG keeps whichever of the two files is smaller.
    /// </summary>
    public class TempImageExporter
    {
        private ExportImageController _exporter;
        private ImageType _imageType = ImageType.Png;
        private string _tempImageFile = string.Empty;

        public void Init(IPicBox picBox, IPicDocument picDoc)
        {
            _exporter = new ExportImageController(picBox, picDoc, null);
        }

        public void SetImageType(ImageType imageType)
        {
            _imageType = imageType;
        }

        /// <summary>
        /// The file written by the last successful ExportImage.
        /// </summary>
        public string TempImageFile
        {
            get { return _tempImageFile; }
        }

        public bool ExportImage(ExportImageOptions options)
        {
            // Cleared first, so after a failed export TempImageFile is empty.
            _tempImageFile = string.Empty;
            // Without options, width and height are 0 and JPEG quality is 95. These values go to
            // ExportImageToFile unchanged.
            int width = options != null ? options.ImageWidth : 0;
            int height = options != null ? options.ImageHeight : 0;
            int quality = options != null ? options.JpegImageQuality : 95;
            // A GUID in N format (32 hex digits) gives each call its own base name. Both files of
            // PngJpg share it.
            string baseName = Path.Combine(Path.GetTempPath(), "valsaVia_" + Guid.NewGuid().ToString("N"));

            if (_imageType == ImageType.PngJpg)
            {
                string png = baseName + ".png";
                string jpg = baseName + ".jpg";
                // The JPEG is written only after the PNG succeeded, since || stops at the first
                // failure.
                if (!_exporter.ExportImageToFile(png, width, height, quality) ||
                    !_exporter.ExportImageToFile(jpg, width, height, quality))
                {
                    return false;
                }
                // A tie keeps the PNG. Example: a 120 KB PNG and an 80 KB JPEG give false, so the
                // PNG is deleted and the JPEG kept.
                bool pngSmaller = new FileInfo(png).Length <= new FileInfo(jpg).Length;
                File.Delete(pngSmaller ? jpg : png);
                _tempImageFile = pngSmaller ? png : jpg;
                return true;
            }

            string file = baseName + GetExtension(_imageType);
            if (!_exporter.ExportImageToFile(file, width, height, quality))
            {
                return false;
            }
            _tempImageFile = file;
            return true;
        }

        /// <summary>
        /// Png and any type not listed map to .png. PngJpg never reaches here because ExportImage
        /// handles it first.
        /// </summary>
        private static string GetExtension(ImageType type)
        {
            switch (type)
            {
                case ImageType.Jpeg: return ".jpg";
                case ImageType.Bmp: return ".bmp";
                case ImageType.Gif: return ".gif";
                case ImageType.Tif: return ".tif";
                default: return ".png";
            }
        }
    }
}
