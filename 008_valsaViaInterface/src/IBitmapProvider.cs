/*
 * Read access to a bitmap, its size, and single pixels or a rectangular region of them.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IBitmapProvider
    {
        Size Size { get; }
        Bitmap Bitmap { get; }

        Color GetPixel(int x, int y);
        Color[] GetPixels(Rectangle region);
    }
}
