using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// The view's highlighters work on a 32bpp copy of the image; a 1-bit image whose width is not
    /// a multiple of 8 must keep the colours of its last columns (they turned black).
    /// </summary>
    public class Create32bppBitmapTests
    {
        [Fact]
        public void OneBitImageKeepsItsLastColumns()
        {
            Bitmap src = new Bitmap(300, 2, PixelFormat.Format1bppIndexed);
            BitmapData data = src.LockBits(new Rectangle(0, 0, 300, 2), ImageLockMode.WriteOnly, src.PixelFormat);
            byte[] white = new byte[data.Stride * 2];
            for (int i = 0; i < white.Length; i++)
                white[i] = 0xFF;
            Marshal.Copy(white, 0, data.Scan0, white.Length);
            src.UnlockBits(data);

            Bitmap bmp = UtilBitmap.Create32bppBitmapFrom(src);

            for (int x = 295; x < 300; x++)
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(x, 1).ToArgb());
        }
    }
}
