using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Exports the current image with its shapes drawn on it: to the clipboard (whole or a
    /// region), to a file (at its own size or a given one) or as JPEG to a stream.
    /// </summary>
    public class ExportImageController : IImageExporter
    {
        private readonly IPicBox _picBox;
        private readonly IPicDocument _picDoc;
        private readonly IWin32Window _owner;

        public ExportImageController(IPicBox picBox, IPicDocument picDoc, IWin32Window owner)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _owner = owner;
        }

        /// <summary>
        /// The image with its shapes; null when no image is open.
        /// </summary>
        public Bitmap CreateOutputImage()
        {
            if (!_picBox.HasImageOpened)
            {
                return null;
            }
            return PicBoxHelper.CreateImageFromPicBox(_picBox, _picDoc);
        }

        public bool ExportImageToClipboard()
        {
            // Not disposed: the clipboard keeps the bitmap and reads it when asked (Mono reads it late).
            Bitmap bmp = CreateOutputImage();
            {
                if (bmp == null)
                {
                    return false;
                }
                Clipboard.SetImage(bmp);
            }
            return true;
        }

        /// <summary>
        /// Copies a region of the output image; with intersectWithCanvas the region is first
        /// clipped to the canvas, otherwise parts outside it stay transparent.
        /// </summary>
        public bool ExportImageToClipboard(Rectangle r, bool intersectWithCanvas = false)
        {
            using (Bitmap bmp = CreateOutputImage())
            {
                if (bmp == null)
                {
                    return false;
                }
                Rectangle region = r;
                if (intersectWithCanvas)
                {
                    region.Intersect(new Rectangle(0, 0, bmp.Width, bmp.Height));
                }
                if (region.Width <= 0 || region.Height <= 0)
                {
                    return false;
                }
                // Not disposed: the clipboard keeps the bitmap (Mono reads it late).
                Bitmap part = new Bitmap(region.Width, region.Height, PixelFormat.Format32bppArgb);
                {
                    using (Graphics g = Graphics.FromImage(part))
                    {
                        g.Clear(Color.Transparent);
                        g.DrawImage(bmp, new Rectangle(0, 0, region.Width, region.Height), region, GraphicsUnit.Pixel);
                    }
                    Clipboard.SetImage(part);
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the output image scaled to the given size (its own size where width or height
        /// is not positive); the file's extension gives the format.
        /// </summary>
        public bool ExportImageToFile(string file, int width, int height, int quality)
        {
            using (Bitmap bmp = CreateOutputImage())
            {
                if (bmp == null)
                {
                    return false;
                }
                if (width <= 0 || height <= 0 || (width == bmp.Width && height == bmp.Height))
                {
                    return UtilAppImage.ExportImageToFile(bmp, file, quality);
                }
                using (Bitmap scaled = ScaleImage(bmp, width, height))
                {
                    return UtilAppImage.ExportImageToFile(scaled, file, quality);
                }
            }
        }

        public bool ExportImageToFile(string file, out int width, out int height, int quality = 95)
        {
            width = height = 0;
            using (Bitmap bmp = CreateOutputImage())
            {
                if (bmp == null)
                {
                    return false;
                }
                width = bmp.Width;
                height = bmp.Height;
                return UtilAppImage.ExportImageToFile(bmp, file, quality);
            }
        }

        public bool ExportJpegImageToStream(int width, int height, Stream output, int quality = 95)
        {
            using (Bitmap bmp = CreateOutputImage())
            {
                if (bmp == null)
                {
                    return false;
                }
                Bitmap target = (width > 0 && height > 0 && (width != bmp.Width || height != bmp.Height)) ? ScaleImage(bmp, width, height) : bmp;
                try
                {
                    ImageCodecInfo enc = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.MimeType == "image/jpeg");
                    EncoderParameters p = new EncoderParameters(1);
                    p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                    target.Save(output, enc, p);
                }
                finally
                {
                    if (target != bmp)
                    {
                        target.Dispose();
                    }
                }
            }
            return true;
        }

        private static Bitmap ScaleImage(Bitmap bmp, int width, int height)
        {
            Bitmap scaled = new Bitmap(width, height, bmp.PixelFormat == PixelFormat.Format32bppArgb ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
            PicBoxHelper.SetImageInfo(bmp, scaled);
            using (Graphics g = Graphics.FromImage(scaled))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, new Rectangle(0, 0, width, height));
            }
            return scaled;
        }
    }
}
