/*
 * Batch conversion works in two steps. ConvertImage reads the source, takes its target size from
 * CalcOutputSize and redraws it with bicubic interpolation into a new bitmap that also gets the
 * source's image info. ConvertImageToNewFile calls it, builds the output path, writes the bitmap
 * through UtilAppImage.ExportImageToFile with the JPEG quality of the settings and then disposes
 * it. Read, draw and write failures are returned as a message rather than thrown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Converts image files for the batch conversion: resized to the output size of the settings
    /// (0 keeps the source's; with one side given the other follows the proportions) and written
    /// in the output format to the destination folder, under the source's subfolder and name.
    /// </summary>
    internal static class ImageConversionHelper
    {
        /// <summary>
        /// The converted image of the file (for the preview); false with the reason when it
        /// cannot be read.
        /// </summary>
        public static bool ConvertImage(string file, BatchImageConversionSettings settings, out Bitmap bmp, out string errorMessage)
        {
            bmp = null;
            errorMessage = string.Empty;
            try
            {
                // Disposing the source releases the file that Image.FromFile holds open, and the
                // finished bitmap does not depend on it.
                using (Image source = Image.FromFile(file))
                {
                    Size size = CalcOutputSize(source.Size, settings.Options);
                    bmp = new Bitmap(size.Width, size.Height);
                    PicBoxHelper.SetImageInfo(source, bmp);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        // The source is scaled into the whole target rectangle, so with both sides
                        // given the proportions can change: 400x300 drawn at 200x200 is stretched.
                        g.DrawImage(source, new Rectangle(Point.Empty, size));
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        public static bool ConvertImageToNewFile(string file, SourceImageFileInfo info, BatchImageConversionSettings settings,
            out string errorMessage)
        {
            Bitmap bmp;
            if (!ConvertImage(file, settings, out bmp, out errorMessage))
            {
                return false;
            }
            // The bitmap belongs to this method and is disposed whether or not the export
            // succeeds.
            using (bmp)
            {
                // The extension is appended to info.FileName, so FileName holds no extension. For
                // example, destination "out", subfolder "a", name "x" and Jpeg give out/a/x.jpg. A
                // null subfolder writes straight into the destination folder.
                string output = Path.Combine(Path.Combine(settings.DestinationFolder, info.SubFolder ?? string.Empty),
                    info.FileName + GetExtension(settings.DestinationImageFormat, info.ImageType));
                try
                {
                    if (!valsaVia.Utility.UtilAppImage.ExportImageToFile(bmp, output, settings.Options.JpegImageQuality))
                    {
                        // When the exporter returns false, the message is the output path.
                        errorMessage = output;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    errorMessage = ex.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The output size for a source size.
        /// </summary>
        public static Size CalcOutputSize(Size source, ExportImageOptions options)
        {
            int width = options.ImageWidth;
            int height = options.ImageHeight;
            if (width <= 0 && height <= 0)
            {
                return source;
            }
            // Worked example: a source of 800x600 with width 400 and height 0 gives height
            // round(600*400/800) = 300. With width 0 and height 150 it gives width
            // round(800*150/600) = 200. Negative options count as 0.
            if (width <= 0)
            {
                // Math.Max keeps an extreme ratio from rounding to zero: a source of 1x1000 with
                // height 10 gives round(0.01), which is 0 and becomes 1.
                width = Math.Max(1, (int)Math.Round((double)source.Width * height / source.Height));
            }
            else if (height <= 0)
            {
                height = Math.Max(1, (int)Math.Round((double)source.Height * width / source.Width));
            }
            return new Size(width, height);
        }

        private static string GetExtension(OutputImageFormat format, ImageType sourceType)
        {
            switch (format)
            {
                case OutputImageFormat.Png: return ".png";
                case OutputImageFormat.Jpeg: return ".jpg";
                case OutputImageFormat.Bitmap: return ".bmp";
            }
            // Output formats other than the three above take the source's extension, and source
            // types not listed fall back to .png.
            switch (sourceType)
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
