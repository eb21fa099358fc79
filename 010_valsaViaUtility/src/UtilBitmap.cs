/*
 * Reads and writes the pixels of System.Drawing bitmaps as row-major Color arrays or as packed
 * byte buffers, and builds 32bpp ARGB bitmaps from colors. To read, GetBitmapPixelsArray locks the
 * requested area and copies each row's bytes without the stride padding. DecodeColors then turns
 * each packed row into Colors, looking up palette entries for indexed formats. Formats that
 * IsPixelFormatSupported rejects are read one pixel at a time with Bitmap.GetPixel instead. To
 * write, EncodeColors24 or EncodeColors32 packs Colors into BGR or BGRA bytes, and SetBitmapPixels
 * copies those rows into the whole bitmap, locked read-write, at the rectangle's offset.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Utility class for bitmap 
    /// </summary>
    public class UtilBitmap
    {
        /// <summary>
        /// Get pixel colors of bitmap
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <param name="rect">Region</param>
        /// <returns>Array for colors</returns>
        public static Color[] GetBitmapPixels(Bitmap bmp, Rectangle rect)
        {
            Color[] vColors = null;
            // A null bitmap or a rectangle with no area gives null rather than an empty array.
            if (bmp == null || rect.Width <= 0 || rect.Height <= 0)
            {
                return null;
            }

            // The direct path returns null when the rectangle's origin lies outside the bitmap,
            // while the GetPixel path throws for such coordinates, so callers see different
            // results depending on the pixel format.
            if (IsPixelFormatSupported(bmp.PixelFormat))
            {
                //do not support other format, so decode from a array;
                vColors = GetBitmapPixelsDirect(bmp, rect);
            }
            else
            {
                //fall back to indirect pixel reading;
                vColors = GetBitmapPixelsIndirect(bmp, rect);
            }

            return vColors;
        }

        /// <summary>
        /// Same dispatch as the overload above, over the bitmap's full bounds.
        /// </summary>
        public static Color[] GetBitmapPixels(Bitmap bmp)
        {
            Color[] vColors = null;
            if (bmp == null || bmp.Width <= 0 || bmp.Height <= 0)
            {
                return null;
            }

            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            if (IsPixelFormatSupported(bmp.PixelFormat))
            {
                //do not support other format, so decode from a array;
                vColors = GetBitmapPixelsDirect(bmp, rect);
            }
            else
            {
                //fall back to indirect pixel reading;
                vColors = GetBitmapPixelsIndirect(bmp, rect);
            }

            return vColors;
        }

        /// <summary>
        /// Get pixel colors in a array
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <param name="rect">Region</param>
        /// <returns>Array for colors</returns>
        public static Color[] GetBitmapPixelsDirect(Bitmap bmp, Rectangle rect)
        {
            Color[] vColors = null;
            //get pixels into byte[]
            byte[] buf = GetBitmapPixelsArray(bmp, rect);

            if (buf == null)
            {
                return null;
            }

            // This is the packed byte count of one row, the same value GetBitmapPixelsArray used
            // to lay out buf, so each row of buf begins at a multiple of it.
            int nBytesPerRow = UtilPixelFormat.CalcBytesForImageRow(bmp.PixelFormat, rect.Width);
            int nHeight = rect.Height;
            int nWidth = rect.Width;

            vColors = new Color[nHeight * nWidth];

            int nLen = buf.Length;
            int nOffset = 0;
            // The loop stops when the offset reaches the buffer's length, not after a row count,
            // so the number of rows decoded follows the size of buf. If a row takes 30 bytes, row
            // 2 starts at byte 60 and fills colors from index 2 * nWidth.
            for (int nrow = 0; nOffset < nLen; nrow++, nOffset += nBytesPerRow)
            {
                // Each row's colors land at nrow * nWidth, so the result is row-major with the top
                // row first, the same order as the indirect path.
                DecodeColors(bmp.PixelFormat, bmp.Palette, buf, nOffset, nWidth, vColors, nrow * nWidth);
            }
            return vColors;

        }

        /// <summary>
        /// Whole-bitmap overload, used by GetAlphaFromBitmap and AdjustBitmapAlpha; null or empty
        /// bitmaps give null.
        /// </summary>
        public static Color[] GetBitmapPixelsDirect(Bitmap bmp)
        {
            if (bmp == null || bmp.Width <= 0 || bmp.Height <= 0)
            {
                return null;
            }
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            return GetBitmapPixelsDirect(bmp, rect);
        }

        /// <summary>
        /// Get pixel colors in a Color[]
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <param name="rect">Region</param>
        /// <returns>Array for colors</returns>
        public static Color[] GetBitmapPixelsIndirect(Bitmap bmp, Rectangle rect)
        {
            // This overload does no null or bounds checks. Every pixel of rect must lie inside the
            // bitmap, because Bitmap.GetPixel throws for coordinates outside it.
            int nWidth = rect.Width;
            int nHeight = rect.Height;
            Color[] vColors = new Color[nWidth * nHeight];
            int nx, ny, ncols, nrows;
            int nindex = 0;
            // Bottom and Right are exclusive ends (Y + Height, X + Width), so the loops cover
            // exactly Height rows and Width columns.
            nrows = rect.Bottom;
            ncols = rect.Right;

            for (ny = rect.Y; ny < nrows; ny++)
            {
                for (nx = rect.X; nx < ncols; nx++)
                {
                    // nindex walks the array in row-major order, so pixel (x, y) ends up at (y -
                    // rect.Y) * nWidth + (x - rect.X).
                    vColors[nindex++] = bmp.GetPixel(nx, ny);
                }
            }
            return vColors;
        }

        /// <summary>
        /// A null bitmap fails at bmp.Width with a NullReferenceException rather than the message
        /// below.
        /// </summary>
        public static Color GetPixel(Bitmap bmp, int x, int y)
        {
            Color clr;
            Color[] vColors = new Color[1];
            int width = bmp.Width;
            int height = bmp.Height;
            if (x < 0 || x >= width || y < 0 || y >= height)
            {
                throw new Exception("Pixel is not in the dimension of the bitmap.");
            }
            Rectangle rect = new Rectangle(x, y, 1, 1);
            // This reads a one-pixel region, so the decoded pixel is the first one in buf.
            byte[] buf = GetBitmapPixelsArray(bmp, rect);
            if (IsPixelFormatSupported(bmp.PixelFormat))
            {
                // Only one pixel is decoded, starting at offset 0 of the buffer, into slot 0 of
                // the one-element array.
                UtilBitmap.DecodeColors(bmp.PixelFormat, bmp.Palette, buf, 0, 1, vColors, 0);
                clr = vColors[0];
            }
            else
            {
                clr = bmp.GetPixel(x, y);
            }
            return clr;
        }


        /// <summary>
        /// Get pixel of bitmap in byte[]
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <param name="rect">Region</param>
        /// <returns>Array for bytes</returns>
        public static byte[] GetBitmapPixelsArray(Bitmap bmp, Rectangle rect)
        {
            // Invalid input returns null instead of throwing, and the Color readers pass that null
            // on.
            if (bmp == null || rect.Width <= 0 || rect.Height <= 0)
            {
                return null;
            }
            // Only the rect's origin is tested here. Clone throws when the rect extends past
            // the right or bottom edge of the bitmap.
            if(rect.X < 0 || rect.X >= bmp.Width || rect.Y < 0 ||rect.Y >=bmp.Height)
            {
                return null;
            }

            // nBytesPerRow is the row's packed size, and buf holds the whole block in that packed
            // layout with no stride padding.
            int nBytesPerRow = UtilPixelFormat.CalcBytesForImageRow(bmp.PixelFormat, rect.Width);
            byte[] buf = new byte[UtilPixelFormat.CalcBytesForImageBlock(bmp.PixelFormat, rect.Width, rect.Height)]; ;

            // libgdiplus writes a locked sub-rectangle back at (0,0) when it is unlocked, even a
            // read-only one, so the area is copied out first and the copy is locked whole; the
            // source bitmap is left untouched. libgdiplus's Clone copies only whole bytes of 1bpp and
            // 4bpp rows, so a whole bitmap is locked in place instead.
            Bitmap area = rect == new Rectangle(0, 0, bmp.Width, bmp.Height) ? bmp : bmp.Clone(rect, bmp.PixelFormat);
            // The lock starts at (0,0) because area is either the whole bitmap or a copy whose
            // first pixel is rect's origin. The lock uses the source's pixel format, so the bytes
            // stay in the layout DecodeColors expects.
            BitmapData bmpData = area.LockBits(new Rectangle(0, 0, rect.Width, rect.Height), ImageLockMode.ReadOnly, bmp.PixelFormat);
            IntPtr scan0 = bmpData.Scan0;

            int nWidth = rect.Width;
            int nHeight = rect.Height;

            // read content row by row, because the row length is not equals to strip.
            int nrow;
            int noffset = 0;
            // Each pass copies only nBytesPerRow bytes but moves the pointer by the full Stride,
            // which skips the padding at the end of each row. For example, a 10-pixel 24bpp row
            // has 30 bytes of pixels, while a GDI+ stride is rounded up to a multiple of 4, so the
            // stride is 32 and 2 bytes are skipped per row.
            for (nrow = 0; nrow < nHeight; nrow++)
            {
                //read rows;
                Marshal.Copy(scan0, buf, noffset, nBytesPerRow);
                noffset += nBytesPerRow;
                scan0 = UtilPointer.Add(scan0, bmpData.Stride);
            }

            // The lock is released before the copy is disposed. Only a clone made here is
            // disposed, never the caller's bitmap.
            area.UnlockBits(bmpData);
            if (area != bmp)
            {
                area.Dispose();
            }
            return buf;
        }

        /// <summary>
        /// Whole-bitmap overload; a null bitmap gives null.
        /// </summary>
        public static byte[] GetBitmapPixelsArray(Bitmap bmp)
        {
            byte[] data = null;
            if (bmp != null)
            {
                Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                data = GetBitmapPixelsArray(bmp, rect);
            }
            return data;
        }

        /// <summary>
        /// Set the pixels of  bitmap.
        /// </summary>
        /// <param name="bmp">Bitmap</param>
        /// <param name="rect">Region.</param>
        /// <param name="buf">buffer which  contains the pixel in byter array.</param>
        public static void SetBitmapPixels(Bitmap bmp, Rectangle rect, byte[] buf)
        {
            // Every rejected input returns silently, so callers cannot tell a skipped write from a
            // completed one.
            if (bmp == null || rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            if (rect.X < 0 || rect.X >= bmp.Width || rect.Y < 0 || rect.Y >= bmp.Height)
            {
                return;
            }

            if (buf == null)
            {
                return;
            }

            int nBytesPerRow = UtilPixelFormat.CalcBytesForImageRow(bmp.PixelFormat, rect.Width);
            int nBufLength = UtilPixelFormat.CalcBytesForImageBlock(bmp.PixelFormat, rect.Width, rect.Height);

            // The buffer must hold exactly the packed block for rect's size and the bitmap's
            // format; any other length, shorter or longer, writes nothing.
            if (buf.Length != nBufLength)
            {
                return;
            }

            // libgdiplus also writes a locked sub-rectangle at (0,0) when it unlocks it, so the whole
            // bitmap is locked and the rows are written at the rectangle's place.
            if (rect.Right > bmp.Width || rect.Bottom > bmp.Height)
            {
                // Unlike the origin checks above, a rectangle that overhangs the right or bottom
                // edge throws instead of returning.
                throw new ArgumentOutOfRangeException(nameof(rect));
            }
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
            // The start pointer skips rect.Y whole rows by stride, plus the packed bytes of rect.X
            // pixels. For a rect at (5,2), a stride of 32, and 15 bytes for 5 pixels, writing
            // begins 2 * 32 + 15 = 79 bytes into the locked data.
            IntPtr scan0 = UtilPointer.Add(bmpData.Scan0, rect.Y * bmpData.Stride + UtilPixelFormat.CalcBytesForImageRow(bmp.PixelFormat, rect.X));

            int nWidth = rect.Width;
            int nHeight = rect.Height;

            // write content row by row, because the row length is not equals to strip.
            int nrow;
            int noffset = 0;
            // This mirrors the read loop: packed rows come from buf, and the destination pointer
            // advances by Stride so the padding between rows is left untouched.
            for (nrow = 0; nrow < nHeight; nrow++)
            {
                //write rows;
                Marshal.Copy(buf, noffset, scan0, nBytesPerRow);
                noffset += nBytesPerRow;
                scan0 = UtilPointer.Add(scan0, bmpData.Stride);
            }

            // Unlocking the ReadWrite lock is what commits the written rows to the bitmap.
            bmp.UnlockBits(bmpData);
        }

        public static bool SetBitmap24Pixels(Bitmap bmp, Rectangle rect, Color[] vColors)
        {
            int nHeight = rect.Height;
            int nWidth = rect.Width;
            // The bitmap must be exactly Format24bppRgb. A height of zero or less, or a width of
            // zero, returns false.
            if (bmp == null || bmp.PixelFormat != PixelFormat.Format24bppRgb || nHeight <= 0 || nWidth == 0)
            {
                return false;
            }
            if (vColors == null || vColors.Length != nHeight * nWidth)
            {
                return false;
            }

            // Colors are packed as B, G, R, three bytes each, and alpha is dropped.
            byte[] buf = EncodeColors24(vColors);
            // true only means these checks passed. SetBitmapPixels can still return without
            // writing, for example when rect's origin is outside the bitmap or the buffer length
            // differs from its block size.
            SetBitmapPixels(bmp, rect, buf);
            return true;
        }

        public static bool SetBitmap32Pixels(Bitmap bmp, Rectangle rect, Color[] vColors)
        {
            int nHeight = rect.Height;
            int nWidth = rect.Width;
            // Same checks as the 24bpp writer, but the bitmap must be exactly Format32bppArgb.
            if (bmp == null || bmp.PixelFormat != PixelFormat.Format32bppArgb || nHeight <= 0 || nWidth == 0)
            {
                return false;
            }
            if (vColors == null || vColors.Length != nHeight * nWidth)
            {
                return false;
            }

            // Packed as B, G, R, A, four bytes per pixel, keeping each color's alpha.
            byte[] buf = EncodeColors32(vColors);
            // The same caveat as the 24bpp writer applies: the write can be skipped while true is
            // still returned.
            SetBitmapPixels(bmp, rect, buf);
            return true;
        }

        /// <summary>
        /// Whole-bitmap overload; vColors must hold Width * Height colors in row-major order.
        /// </summary>
        public static bool SetBitmap24Pixels(Bitmap bmp, Color[] vColors)
        {
            if (bmp == null)
            {
                return false;
            }
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            return SetBitmap24Pixels(bmp, rect, vColors);
        }

        /// <summary>
        /// Whole-bitmap overload; vColors must hold Width * Height colors in row-major order.
        /// </summary>
        public static bool SetBitmap32Pixels(Bitmap bmp, Color[] vColors)
        {
            if (bmp == null)
            {
                return false;
            }
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            return SetBitmap32Pixels(bmp, rect, vColors);
        }

        public static bool SetBitmapPixels(Bitmap bmp, Color[] vColors)
        {
            if (bmp == null || vColors == null)
            {
                return false;
            }

            bool bRet = false;
            PixelFormat pf = bmp.PixelFormat;
            // Only the two formats with an encoder are written; any other format, including the
            // indexed ones that can be read, returns false.
            switch (pf)
            {
                case PixelFormat.Format24bppRgb:
                    bRet = SetBitmap24Pixels(bmp, vColors);
                    break;
                case PixelFormat.Format32bppArgb:
                    bRet = SetBitmap32Pixels(bmp, vColors);
                    break;
                default:
                    break;
            }
            return bRet;
        }

        public static Color[] CreateColorPixels(int width, int height, Color cr)
        {
            // Non-positive sizes give null rather than an empty array.
            if (width <= 0 || height <= 0)
            {
                return null;
            }
            int i;
            int nCount = width * height;
            Color[] vColors = new Color[nCount];
            for (i = 0; i < nCount; i++)
            {
                vColors[i] = cr;
            }
            return vColors;
        }

        public static Bitmap CreateBitmapFromPixels(int width, int height, Color[] vPixels)
        {
            if (width <= 0 || height <= 0 || vPixels == null || vPixels.Length != width * height)
            {
                return null;
            }
            // The new bitmap is always 32bpp ARGB, so each color's alpha is kept.
            Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            // The length was checked above to match width * height, so the 32bpp writer's checks
            // pass for this new bitmap.
            SetBitmap32Pixels(bmp, vPixels);
            return bmp;
        }

        public static Bitmap CreateBitmap32FromPixels(Color[,] vPixels)
        {
            Bitmap bmp = null;
            if (vPixels == null)
            {
                return null;
            }
            int nHeight, nWidth;

            // The first dimension is taken as rows (height) and the second as columns (width), so
            // vPixels[row, col] is pixel (col, row).
            nHeight = vPixels.GetLength(0);
            nWidth = vPixels.GetLength(1);

            if (nWidth <= 0 || nHeight <= 0)
            {
                return null;
            }
            bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb);
            Color[] vColors = new Color[nWidth * nHeight];
            for (int nrow = 0; nrow < nHeight; nrow++)
            {
                for (int ncol = 0; ncol < nWidth; ncol++)
                {
                    // This flattens the 2D array into the row-major order the writer expects.
                    vColors[nrow * nWidth + ncol] = vPixels[nrow, ncol];
                }
            }

            SetBitmap32Pixels(bmp, vColors);
            return bmp;
        }

        /// <summary>
        /// convert the bmp to 32 bit argb format, and remains the pixels.
        /// </summary>
        /// <param name="srcBmp"></param>
        /// <returns></returns>
        public static Bitmap Create32bppBitmapFrom(Bitmap srcBmp)
        {
            Bitmap bmp = null;
            int nWidth = srcBmp == null ? 0 : srcBmp.Width;
            int nHeight = srcBmp == null ? 0 : srcBmp.Height;
            // A null or empty source gives null.
            if (nWidth > 0 && nHeight > 0)
            {
                bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format32bppArgb);
                // Any source format can be read here: supported formats are decoded from bytes and
                // others go through GetPixel. 24bpp pixels come back opaque, since
                // Color.FromArgb(r, g, b) sets alpha to 255, and indexed pixels take the alpha of
                // their palette entry.
                Color[] vColors = UtilBitmap.GetBitmapPixels(srcBmp);
                SetBitmap32Pixels(bmp, vColors);
            }
            return bmp;
        }

        /// <summary>
        /// get the alpha values of bitmap.
        /// </summary>
        /// <param name="bmp">bitmap</param>
        /// <returns>can only get the alpha when bitmap is 32 bits.</returns>
        public static Byte[,] GetAlphaFromBitmap(Bitmap bmp)
        {
            if (bmp == null)
            {
                return null;
            }

            int nWidth = bmp.Width;
            int nHeight = bmp.Height;
            // This reads through the direct decoder, so a pixel format outside the five decodable
            // ones makes DecodeColors throw NotSupportedException. Formats without an alpha
            // channel yield 255 everywhere.
            Color[] vColors = GetBitmapPixelsDirect(bmp);
            if (vColors == null)
            {
                return null;
            }
            if (vColors.Length != nWidth * nHeight)
            {
                throw new Exception("Error in getting bitmap pixels.");
            }

            // The result is indexed [row, column], the same orientation CreateBitmap32FromPixels
            // reads.
            Byte[,] vAlpha = new Byte[nHeight, nWidth];
            int i, j;
            int nindex = 0;
            for (i = 0; i < nHeight; i++)
            {
                for (j = 0; j < nWidth; j++)
                {
                    vAlpha[i, j] = vColors[nindex].A;
                    nindex++;
                }
            }
            return vAlpha;
        }

        /// <summary>
        /// clone the image.
        /// </summary>
        /// <param name="source">source bitmap to be cloned.</param>
        /// <param name="section">the section within the source bitmap.</param>
        /// <param name="pixelFormat">pixel format; the new bitmap keeps the pixel format of the source.</param>
        /// <returns>cloned bitmap</returns>
        public static Bitmap CloneImage(Bitmap source, Rectangle section, PixelFormat pixelFormat)
        {
            // The section is not checked against the source bounds here.
            if (source == null || section.Width <= 0 || section.Height <= 0)
            {
                return null;
            }
            // Graphics cannot draw onto an indexed bitmap, so indexed sources are copied directly.
            if ((source.PixelFormat & PixelFormat.Indexed) != 0)
            {
                // Indexed bitmaps are copied with Bitmap.Clone, keeping their palette and format.
                return source.Clone(section, source.PixelFormat);
            }
            // The destination takes the source's format, whatever pixelFormat was passed.
            Bitmap dest = new Bitmap(section.Width, section.Height, source.PixelFormat);

            // Matching the source resolution keeps the drawn section from being scaled when
            // DrawImage places it at (0,0).
            dest.SetResolution(source.HorizontalResolution, source.VerticalResolution);

            using (Graphics g = Graphics.FromImage(dest))
            {
                g.DrawImage(source, 0, 0, section, GraphicsUnit.Pixel);
            }
            return dest;
        }

        /// <summary>
        /// set the alpha value in bitmap
        /// </summary>
        /// <param name="bmp">the bitmap.</param>
        /// <param name="alpha">alpha to be set.</param>
        public static void AdjustBitmapAlpha(Bitmap bmp, int alpha)
        {
            // Only 32bpp ARGB bitmaps are changed; other formats are left as they are.
            if (bmp == null || bmp.PixelFormat != PixelFormat.Format32bppArgb)
            {
                return;
            }
            // alpha at or below 0 clears every pixel to transparent, alpha from 1 to 254 scales
            // each pixel's existing alpha, and 255 or more changes nothing.
            if (alpha <= 0)
            {
                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    graphics.Clear(Color.Transparent);
                }
            }
            else if (alpha < 255)
            {
                Color[] buf = UtilBitmap.GetBitmapPixelsDirect(bmp);
                int nCount = buf == null ? 0 : buf.Length;
                for (int i = 0; i < nCount; i++)
                {
                    // Each alpha is scaled in proportion, so pixels that were already partly
                    // transparent stay relatively more transparent.
                    buf[i] = UtilBitmap.AdjustColorAlpha(buf[i], alpha);
                }
                UtilBitmap.SetBitmap32Pixels(bmp, buf);
            }
        }

        /// <summary>
        /// Set alpha value of the color
        /// </summary>
        /// <param name="cr">color</param>
        /// <param name="alpha">alpha value</param>
        /// <returns>new color with adjusted alpha value, RGB remains unchanged</returns>
        public static Color AdjustColorAlpha(Color cr, int alpha)
        {
            // The existing alpha is scaled by alpha / 255, and 0.5 is added before ClampToByte.
            // For example, A = 200 and alpha = 128 gives 25600 / 255 ≈ 100.39, plus 0.5 is 100.89.
            // R, G and B are copied from cr unchanged.
            return Color.FromArgb(UtilValueRange.ClampToByte((cr.A * alpha) / 255.0 + 0.5), cr);
        }

        #region Utility for reading and writting bitmap.
        /// <summary>
        /// This list must match the cases in DecodeColors. A format accepted here but not handled
        /// there would reach its NotSupportedException.
        /// </summary>
        private static bool IsPixelFormatSupported(PixelFormat pixelFormat)
        {
            //only support bitmap of Indexed, RGB, ARGB,
            bool bRet = false;
            switch (pixelFormat)
            {
                case PixelFormat.Format24bppRgb:
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                case PixelFormat.Format32bppArgb:
                    bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Decode colors for different pixel format
        /// </summary>
        /// <param name="pixelFormat">Bitmap pixel format</param>
        /// <param name="buf">Data</param>
        /// <param name="nStart">Start position of data</param>
        /// <param name="nPixelCount">Pixel count to be decoded</param>
        /// <param name="vColors">Decoded colors</param>
        /// <param name="nColorStartAt">Start position of color array</param>
        private static void DecodeColors(PixelFormat pixelFormat, ColorPalette palette,
            byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorStartAt)
        {
            // nPixelCount pixels are read from buf starting at nStart and written to vColors
            // starting at nColorStartAt. The palette is used only by the indexed formats.
            switch (pixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                    DecodeColors1(palette, buf, nStart, nPixelCount, vColors, nColorStartAt);
                    break;

                case PixelFormat.Format4bppIndexed:
                    DecodeColors4(palette, buf, nStart, nPixelCount, vColors, nColorStartAt);
                    break;

                case PixelFormat.Format8bppIndexed:
                    DecodeColors8(palette, buf, nStart, nPixelCount, vColors, nColorStartAt);
                    break;

                case PixelFormat.Format24bppRgb:
                    DecodeColors24(buf, nStart, nPixelCount, vColors, nColorStartAt);
                    break;

                case PixelFormat.Format32bppArgb:
                    DecodeColors32(buf, nStart, nPixelCount, vColors, nColorStartAt);
                    break;

                default:
                    throw new NotSupportedException(string.Format("Pixel format '{0}' is not supported!", pixelFormat));
            }
        }

        private static void DecodeColors1(ColorPalette palette, byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorArrayPos)
        {
            int i, j, nindex;

            int noffset = nStart;
            int ncolorarray = nColorArrayPos;

            // Each full byte holds 8 pixels, with the most significant bit being the leftmost
            // pixel.
            int nChunk = nPixelCount / 8;
            byte bIndexed;
            for (i = 0; i < nChunk; i++)
            {
                bIndexed = buf[noffset];
                // j counts from bit 7 down to 0. For a byte of 0xA0, the first three pixels take
                // palette entries 1, 0 and 1.
                for (j = 7; j >= 0; j--)
                {
                    nindex = (bIndexed >> j) & 1;
                    vColors[ncolorarray] = palette.Entries[nindex];
                    ncolorarray++;
                }
                noffset++;
            }
            //one byte may contain 8 pixels, so the pixels left can not fill 8 columns.
            int nLeft = nPixelCount % 8;
            if (nLeft > 0)
            {
                bIndexed = buf[noffset];
                for (j = 7; j >= 8 - nLeft; j--)
                {
                    nindex = (bIndexed >> j) & 1;
                    vColors[ncolorarray] = palette.Entries[nindex];
                    ncolorarray++;
                }
            }
        }

        private static void DecodeColors4(ColorPalette palette, byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorArrayPos)
        {
            int i, j, nindex;

            int noffset = nStart;
            int ncolorarray = nColorArrayPos;
            // Each byte holds two pixels: the high nibble is the left pixel and the low nibble is
            // the right one.
            int nChunk = nPixelCount / 2;
            for (i = 0; i < nChunk; i++)
            {
                // For a byte of 0x3C, the left pixel takes palette entry 3 and the right pixel
                // entry 12.
                nindex = (buf[noffset] & 0xf0) >> 4;
                vColors[ncolorarray] = palette.Entries[nindex];
                nindex = buf[noffset] & 0xf;
                vColors[ncolorarray + 1] = palette.Entries[nindex];
                ncolorarray += 2;
                noffset++;
            }
            // With an odd count, the last pixel is the high nibble of one more byte, and its low
            // nibble is ignored.
            if (nPixelCount % 2 == 1)
            {
                nindex = (buf[noffset] & 0xf0) >> 4;
                vColors[ncolorarray] = palette.Entries[nindex];
            }
        }

        private static void DecodeColors8(ColorPalette palette, byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorArrayPos)
        {
            int i, nindex;
            int noffset = nStart;
            int ncolorarray = nColorArrayPos;
            for (i = 0; i < nPixelCount; i++)
            {
                // Each byte is a palette index from 0 to 255 and is used as is.
                nindex = buf[noffset];
                vColors[ncolorarray] = palette.Entries[nindex];
                ncolorarray++;
                noffset++;
            }
        }

        private static void DecodeColors24(byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorArrayPos)
        {
            int i, noffset;
            byte r, g, b;
            noffset = nStart;
            int ncolorarray = nColorArrayPos;
            for (i = 0; i < nPixelCount; i++)
            {
                // 24bpp data is stored as B, G, R. The three-argument Color.FromArgb gives an
                // opaque color.
                b = buf[noffset];
                g = buf[noffset + 1];
                r = buf[noffset + 2];

                vColors[ncolorarray] = Color.FromArgb(r, g, b);
                ncolorarray++;
                noffset += 3;
            }
        }

        private static void DecodeColors32(byte[] buf, int nStart, int nPixelCount, Color[] vColors, int nColorArrayPos)
        {
            int i, noffset;
            byte a, r, g, b;
            noffset = nStart;
            int ncolorarray = nColorArrayPos;
            for (i = 0; i < nPixelCount; i++)
            {
                // 32bpp ARGB data is stored as B, G, R, A, and alpha is passed through unchanged.
                b = buf[noffset];
                g = buf[noffset + 1];
                r = buf[noffset + 2];
                a = buf[noffset + 3];
                vColors[ncolorarray] = Color.FromArgb(a, r, g, b);

                ncolorarray++;
                noffset += 4;
            }
        }

        private static byte[] EncodeColors24(Color[] vColors)
        {
            if (vColors == null)
            {
                return null;
            }
            int i;
            int nCount = vColors.Length;
            // The output is a tight buffer of three bytes per color, with no row padding, in the
            // same B, G, R order DecodeColors24 reads.
            byte[] buf = new byte[nCount * 3];

            int noffset = 0;
            for (i = 0; i < nCount; i++)
            {
                buf[noffset] = vColors[i].B;
                buf[noffset + 1] = vColors[i].G;
                buf[noffset + 2] = vColors[i].R;
                noffset += 3;
            }
            return buf;
        }

        private static byte[] EncodeColors32(Color[] vColors)
        {
            if (vColors == null)
            {
                return null;
            }
            int i;
            int nCount = vColors.Length;
            // The output is a tight buffer of four bytes per color, in the same B, G, R, A order
            // DecodeColors32 reads.
            byte[] buf = new byte[nCount * 4];

            int noffset = 0;
            for (i = 0; i < nCount; i++)
            {
                buf[noffset] = vColors[i].B;
                buf[noffset + 1] = vColors[i].G;
                buf[noffset + 2] = vColors[i].R;
                buf[noffset + 3] = vColors[i].A;
                noffset += 4;
            }
            return buf;
        }

        #endregion







    }
}
