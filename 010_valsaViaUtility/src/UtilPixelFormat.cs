using System.Drawing;
using System.Drawing.Imaging;

namespace valsaVia.Utility
{
    /// <summary>
    /// Sizes of packed pixel data (rows without stride padding) for a pixel format.
    /// </summary>
    public static class UtilPixelFormat
    {
        /// <summary>
        /// Bytes for one row of width pixels, rounded up to whole bytes: 10 pixels of 24bpp take
        /// 30 bytes, 10 pixels of 1bpp take 2.
        /// </summary>
        public static int CalcBytesForImageRow(PixelFormat format, int width)
        {
            int bits = Image.GetPixelFormatSize(format);
            return (width * bits + 7) / 8;
        }

        public static int CalcBytesForImageBlock(PixelFormat format, int width, int height)
        {
            return CalcBytesForImageRow(format, width) * height;
        }
    }
}
