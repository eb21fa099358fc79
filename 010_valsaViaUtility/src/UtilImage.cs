/*
 * Decodes images from byte arrays or files into Bitmaps, wraps them in ImageStorage, encodes
 * Bitmaps back to bytes, reads basic file and image details, clones images, creates blank images,
 * sets grayscale palettes and looks up encoders. File loading runs ReadImageFromFile →
 * UtilFile.LoadBinaryDataFromFile → ReadImageFromBinary. CreateImageStorageFromBinary passes the
 * decoded bitmap and its backing stream together to ImageStorage.SetImage. A bitmap made by
 * Image.FromStream needs its stream kept open for its whole life, so the two travel as a pair and
 * the caller owns both.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using valsaVia.Native;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class UtilImage
	{
        #region Read-From-Data
        /// <summary>
        /// There are three outcomes: false with both outputs null for a null or empty buffer, true
        /// with both outputs set, or an exception when decoding fails.
        /// </summary>
        public static bool ReadImageFromBinary(byte[] buf, out Bitmap img, out Stream stream)
        {
            img = null;
            stream = null;

            if (buf == null || buf.Length == 0)
            {
                return false;
            }
            // should not dispose the stream when creating .Net Bitmap from stream
            stream = new MemoryStream(buf);

            try
            {
                // A decoded image that is not a Bitmap makes this cast throw. The catch below
                // handles that too, so it surfaces as the same "Failed to decode image."
                // exception.
                img = (Bitmap)Image.FromStream(stream);
            }
            catch (Exception ex)
            {
                stream.Dispose();
                stream = null;
                throw new Exception("Failed to decode image.", ex);
            }

            return (img != null);
        }

        /// <summary>
        /// Returns false, with both outputs null, when the file is missing or loads as no data.
        /// progressUpdater is used only while the file is loaded.
        /// </summary>
        public static bool ReadImageFromFile(string file, out Bitmap img, out Stream stream, IProgressUpdater progressUpdater)
        {
            img = null;
            stream = null;

            if (File.Exists(file) == false)
            {
                return false;
            }

            byte[] data = null;
            data = UtilFile.LoadBinaryDataFromFile(file, progressUpdater);
            if (data == null || (data.Length == 0))
            {
                return false;
            }

            return ReadImageFromBinary(data, out img, out stream);
        }
        #endregion

        #region Image Storage
        /// <summary>
        /// Checks the bytes by decoding them fully and then disposing the result, so the cost is a
        /// full decode. Any exception, including an image that is not a Bitmap, gives false.
        /// </summary>
        public static bool IsImageData(byte[] buf)
        {
            bool ret = false;

            if (buf == null || buf.Length == 0)
            {
                return false;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(buf))
                {
                    using (Bitmap bmp = (Bitmap)System.Drawing.Image.FromStream(ms))
                    {
                        if (bmp != null)
                        {
                            ret = true;
                        }
                    }
                }
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Returns null if the file does not exist. This path loads the file without a progress
        /// updater.
        /// </summary>
        public static ImageStorage CreateImageStorageFromFile(string file)
        {
            if (File.Exists(file) == false)
            {
                return null;
            }

            return CreateImageStorageFromBinary(UtilFile.LoadBinaryDataFromFile(file));
        }

        /// <summary>
        /// Returns null for empty input. A decode failure reaches the caller as the exception from
        /// ReadImageFromBinary. On success the bitmap and stream pass to the new ImageStorage,
        /// which from then on holds the only references to them.
        /// </summary>
        public static ImageStorage CreateImageStorageFromBinary(byte[] buf)
        {
            ImageStorage st = null;
            Bitmap img = null;
            System.IO.Stream stream = null;
            if (buf == null || buf.Length == 0)
            {
                return null;
            }

            if (UtilImage.ReadImageFromBinary(buf, out img, out stream))
            {
                st = new ImageStorage();
                st.SetImage(img, stream);
            }

            return st;
        }
        #endregion

        #region Byte-Image Convert
        /// <summary>
        /// Always encodes as BMP, whatever format the source came from. Returns null for a null
        /// image.
        /// </summary>
        public static byte[] SaveImageToBytes(Image img)
        {
            byte[] buf = null;
            if (img == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                img.Save(ms, ImageFormat.Bmp);
                buf = ms.ToArray();
            }
            return buf;
        }

        public static byte[] SaveImageToBytes(Bitmap bmp, System.Drawing.Imaging.ImageFormat format)
        {
            byte[] buf = null;
            if (bmp == null)
            {
                return null;
            }

            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, format);
                buf = ms.ToArray();
            }
            return buf;
        }
        #endregion
        #region Image Information
        /// <summary>
        /// File size and date are read from disk at call time and are not checked against img.
        /// FileInfo.Length throws if the file does not exist.
        /// </summary>
        public static ImageBasicInfo GetImageInfo(string file, Image img)
        {
            if (string.IsNullOrEmpty(file) || (img == null))
            {
                return null;
            }

            ImageBasicInfo info = new ImageBasicInfo();
            FileInfo fi = new FileInfo(file);
            info.ImageFile = file;
            info.FileDateTime = fi.LastWriteTime;
            info.FileSize = fi.Length;
            info.ImageWidth = img.Width;
            info.ImageHeight = img.Height;
            info.HorizontalResolution = img.HorizontalResolution;
            info.VerticalResolution = img.VerticalResolution;
            info.PixelFormat = img.PixelFormat;

            return info;
        }
        #endregion

        #region Image Clone
        /// <summary>
        /// Copying into Format24bppRgb drops any alpha channel, so transparent pixels lose their
        /// transparency.
        /// </summary>
        public static Bitmap CloneBitmap(Bitmap img)
        {
            if (img == null || (img.Width <= 0) || (img.Height <= 0))
            {
                return null;
            }

            Rectangle rect = new Rectangle(0, 0, img.Width, img.Height);
            return img.Clone(rect, PixelFormat.Format24bppRgb);
        }

        public static Bitmap CloneBitmap(Bitmap img, Size szNew)
        {
            if (img == null || (img.Width <= 0) || (img.Height <= 0))
            {
                return null;
            }

            // Draws the source scaled to szNew, so the aspect ratio changes if szNew differs from
            // the original proportions.
            return new Bitmap(img, szNew);
        }

        public static Bitmap CloneImage(Image img)
        {
            if (img == null || (img.Width <= 0) || (img.Height <= 0))
            {
                return null;
            }

            return new Bitmap(img);
        }
        #endregion

        #region Image Create-New
        public static Bitmap CreateBlankImage(int width, int height, Color cr)
        {
            Bitmap img = null;
            if (width <= 0 || height <= 0)
            {
                return null;
            }

            // Try use Format24bppRgb
            PixelFormat pixelFormat = cr.A == (byte)255 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb;
            img = new Bitmap(width, height, pixelFormat);
            Graphics g = Graphics.FromImage(img);

            using (g)
            {
                g.Clear(cr);
            }

            return img;
        }
        #endregion

        #region Grayscale image
        /// <summary>
        /// Only 8bpp indexed bitmaps with a 256-entry palette are changed; anything else returns
        /// untouched.
        /// </summary>
        public static void SetPaletteForGrayscaleImage(Bitmap bmp)
        {
            if (bmp == null || (bmp.PixelFormat != PixelFormat.Format8bppIndexed) || (bmp.Palette.Entries.Length != 256))
            {
                return;
            }

            // Bitmap.Palette returns a copy. The edited entries take effect only when the palette
            // is assigned back below.
            ColorPalette palette = bmp.Palette;
            for (int i = 0; i < 256; i++)
            {
                // Index i becomes gray level i, so entry 128 becomes (128,128,128) at full
                // opacity.
                palette.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            bmp.Palette = palette;
        }
        #endregion

        #region Encoder
        /// <summary>
        /// A quality of 0 or less, or above 100, is replaced by 95, so 0 or 150 both encode at 95.
        /// </summary>
        public static EncoderParameters ConstructJpegEncoderParameters(int quality = 95)
        {
            if (quality <= 0 || quality > 100)
            {
                quality = 95;
            }

            EncoderParameters jpgEcoderPara = new EncoderParameters(1);
            jpgEcoderPara.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);

            return jpgEcoderPara;
        }

        /// <summary>
        /// Compares MIME types exactly and case-sensitively, for example "image/jpeg". Returns null
        /// when no installed encoder matches.
        /// </summary>
        public static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int i;
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                {
                    return encoders[i];
                }
            }
            return null;
        }
        #endregion
    }
}
