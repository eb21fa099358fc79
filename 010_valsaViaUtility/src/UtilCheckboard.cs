/*
 * Builds the repeating tile for a checkerboard background. The tile is twice the checker size on
 * each side. The top-left and bottom-right quarters get the first colour, and the other two get
 * the second.
 */
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilCheckboard
    {
        // _data.Size = 1: 只有个四个点
        // _data.Size = 2: 只有两个色块，各有4个点
        // _data.Size = 3: 只有两个色块，各有9个点
        public static Bitmap CreateBitmap(CheckerboardSettings data)
        {
            int nSize = (data == null ? 0 : data.Size);
            int nWidth = nSize * 2;
            int nHeight = nSize * 2;

            // A null setting or a size of 0 or less returns null.
            if(nSize <= 0)
            {
                return null;
            }

            //
            Color cr1 = SimpleColor.ToDotNetColor(data.Color1);
            Color cr2 = SimpleColor.ToDotNetColor(data.Color2);
            Color[] pixels = new Color[nWidth * nHeight];

            int i, j, k = 0;
            // Fills pixels row by row with k as the running index. For size 2 the tile is 4×4:
            // rows 0–1 read c1 c1 c2 c2 and rows 2–3 read c2 c2 c1 c1.
            for (i = 0; i < nHeight; i++)
            {
                for (j = 0; j < nWidth; j++)
                {
                    if ((i < nSize) && (j < nSize))
                    {//color a：左上角
                        pixels[k++] = cr1;
                    }
                    else if ((i >= nSize) && (j >= nSize))
                    {//color a：右下角
                        pixels[k++] = cr1;
                    }
                    else
                    {//color b
                        pixels[k++] = cr2;
                    }
                }//for j
            }//for i

            return UtilBitmap.CreateBitmapFromPixels(nWidth, nHeight, pixels);
        }
    }
}
