using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using valsaVia.Controls;
using valsaVia.Document;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Puts watermarks on image files: the watermarks' text variables are filled in for each
    /// image, they are drawn on it, and the result goes to the output folder (same subfolder and
    /// name as the source) in the output format.
    /// </summary>
    internal class WatermarkOutputer
    {
        private readonly BatchWatermarkSettings _settings;
        private readonly WatermarkDrawer _drawer = new WatermarkDrawer();

        public WatermarkOutputer(BatchWatermarkSettings settings)
        {
            _settings = settings;
        }

        public bool OutputImageFile(FileInfo file, SourceImageFileInfo imageFileInfo, WatermarkInfoGroup watermarks,
            out string errMessage)
        {
            errMessage = string.Empty;
            try
            {
                string outputFile = GetOutputFile(imageFileInfo);
                using (Bitmap bmp = ApplyWatermarks(file.FullName, watermarks))
                {
                    if (!valsaVia.Utility.UtilAppImage.ExportImageToFile(bmp, outputFile))
                    {
                        errMessage = outputFile;
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The image of the file with the watermarks drawn on it, their variables filled in for
        /// this file.
        /// </summary>
        public Bitmap ApplyWatermarks(string imageFile, WatermarkInfoGroup watermarks)
        {
            Bitmap bmp;
            using (Image source = Image.FromFile(imageFile))
            {
                bmp = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
                PicBoxHelper.SetImageInfo(source, bmp);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height));
                }
            }
            ApplyWatermarks(bmp, imageFile, watermarks);
            return bmp;
        }

        /// <summary>
        /// Draws the watermarks on the bitmap, their variables filled in for the file.
        /// </summary>
        public void ApplyWatermarks(Bitmap bmp, string imageFile, WatermarkInfoGroup watermarks)
        {
            if (watermarks == null)
            {
                return;
            }
            using (WatermarkInfoGroup group = new WatermarkInfoGroup())
            using (Graphics g = Graphics.FromImage(bmp))
            {
                group.CopyFrom(watermarks);
                WatermarkVariableSubstituter.SubstituteTextVariables(group, imageFile, bmp.Width, bmp.Height, g);
                ImageSpaceConverter converter = new ImageSpaceConverter(bmp.Width, bmp.Height);
                converter.UpdateImageSize(bmp.Width, bmp.Height);
                converter.UpdateCanvas(0, 0, bmp.Width, bmp.Height);
                _drawer.DrawWatermark(group, g, converter);
            }
        }

        /// <summary>
        /// Output folder, the source's subfolder and name, and the extension of the output
        /// format (the source's own type when it is kept).
        /// </summary>
        private string GetOutputFile(SourceImageFileInfo info)
        {
            string ext;
            switch (_settings.OutputImageFormat)
            {
                case OutputImageFormat.Png: ext = ".png"; break;
                case OutputImageFormat.Jpeg: ext = ".jpg"; break;
                case OutputImageFormat.Bitmap: ext = ".bmp"; break;
                default: ext = GetExtension(info.ImageType); break;
            }
            string folder = Path.Combine(_settings.OutputFolder, info.SubFolder ?? string.Empty);
            return Path.Combine(folder, info.FileName + ext);
        }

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
