/*
 * Color filters for bitmaps and pixel arrays: invert, grayscale, sepia, brightness/contrast,
 * hue/saturation and emboss. Each Bitmap overload copies the pixels into a Color array with
 * UtilBitmap, runs the array overload in place and writes the array back; a null read leaves the
 * bitmap untouched. Per-channel changes use 256-entry lookup tables indexed by the old channel
 * value. Every filter except emboss keeps each pixel's alpha.
 */
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public class UtilImageProcessing
{
    /// <summary>
    /// This depth is added to the gray level: red gets 2 * 18 = 36, green gets (int)(18 * 1.2) =
    /// 21, and blue gets nothing.
    /// </summary>
    public const int SepiaDepth = 18;

    /// <summary>
    /// Built once in the static constructor: entry i holds 255 - i, so 0 maps to 255 and 200 maps
    /// to 55.
    /// </summary>
    private static byte[] _bufferMappingInvertColor;

    static UtilImageProcessing()
    {
        _bufferMappingInvertColor = new byte[256];
        for (int i = 0; i < 256; ++i)
        {
            byte a = UtilValueRange.ClampToByte(255 - i);
            _bufferMappingInvertColor[i] = a;
        }
    }

    public static void InvertColor(Bitmap bmp)
    {
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null) return;

        InvertColor(vColors);

        UtilBitmap.SetBitmapPixels(bmp, vColors);
    }

    public static void InvertColor(Color[] vColors)
    {
        int cnt = (vColors == null) ? 0 : vColors.Length;
        for (int i = 0; i < cnt; ++i)
        {
            Color cr = vColors[i];
            byte a = cr.A; 
            byte r = _bufferMappingInvertColor[cr.R];
            byte g = _bufferMappingInvertColor[cr.G];
            byte b = _bufferMappingInvertColor[cr.B];

            vColors[i] = Color.FromArgb(a, r, g, b);
        }
    }

    public static void ApplyGrayscale(Bitmap bmp)
    {
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null) return;

        ApplyGrayscale(vColors);

        UtilBitmap.SetBitmap32Pixels(bmp, vColors);
    }

    public static void ApplyGrayscale(Color[] vColors)
    {
        int cnt = (vColors == null) ? 0 : vColors.Length;
        for (int i = 0; i < cnt; ++i)
        {
            Color cr = vColors[i];

            byte gray = CalcGrayscaleColor(cr.R, cr.G, cr.B);
            vColors[i] = Color.FromArgb(cr.A, gray, gray, gray);
        }
    }

    public static void ApplySepia(Bitmap bmp)
    {
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null) return;

        ApplySepia(vColors);

        UtilBitmap.SetBitmap32Pixels(bmp, vColors);
    }

    public static void ApplySepia(Color[] vColors)
    {
        int cnt = (vColors == null) ? 0 : vColors.Length;
        for (int i = 0; i < cnt; ++i)
        {
            Color cr = vColors[i];
            byte rNew, gNew, bNew;
            CalcSepiaColor(cr.R, cr.G, cr.B, SepiaDepth, out rNew, out gNew, out bNew);
            vColors[i] = Color.FromArgb(cr.A, rNew, gNew, bNew);
        }
    }

    public static void ApplyBrightnessContract(Bitmap bmp, int brightness, int contrast)
    {
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null || vColors.Length == 0) return;

        // When brightness and contrast are both zero, the image stays as it is and the bitmap is
        // not rewritten.
        if (brightness == 0 && contrast == 0) return;

        ApplyBrightnessContract(vColors, brightness, contrast);

        UtilBitmap.SetBitmap32Pixels(bmp, vColors);
    }


    public static void ApplyBrightnessContract(Color[] vColors, int brightness, int contrast)
    {
        if (vColors == null || vColors.Length == 0) return;

        if (brightness == 0 && contrast == 0) return;

        int cnt = (vColors == null) ? 0 : vColors.Length;

        // Both tables are built even when one of the values is zero; the checks inside the loop
        // decide which tables are used.
        byte[] brightnessMapping = CalcColorMappingForBrightness(brightness);
        byte[] contrastMapping = CalcColorMappingForContrast(contrast);

        for (int i = 0; i < cnt; ++i)
        {
            Color cr = vColors[i];

            byte rNew, gNew, bNew;
            byte a = cr.A;
            // Brightness is applied before contrast, so contrast stretches the already shifted
            // values.
            if (brightness != 0)
            {
                rNew = brightnessMapping[cr.R];
                gNew = brightnessMapping[cr.G];
                bNew = brightnessMapping[cr.B];
            }else
            {
                rNew = cr.R;
                gNew = cr.G;
                bNew = cr.B;
            }

            if (contrast != 0)
            {
                rNew = contrastMapping[rNew];
                gNew = contrastMapping[gNew];
                bNew = contrastMapping[bNew];
            }
       
            vColors[i] = Color.FromArgb(a, rNew, gNew, bNew);
        }

    }

    public static void ApplyHueSaturation(Bitmap bmp, int hue, int saturation, int lightness)
    {
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null || vColors.Length == 0) return;

        UtilAdjustHueSaturation.AdjustHueSaturation(vColors, hue, saturation, lightness);

        UtilBitmap.SetBitmap32Pixels(bmp, vColors);
    }

    public static void ApplyEmbossFilter(Bitmap bmp, EmbossSettings settings)
    {
        if (settings == null || bmp == null)
        {
            return;
        }
        Color[] vColors = UtilBitmap.GetBitmapPixels(bmp);
        if (vColors == null || vColors.Length == 0) return;

        UtilEmbossImage.ApplyEmboss(vColors, bmp.Width, bmp.Height, settings);

        UtilBitmap.SetBitmap32Pixels(bmp, vColors);
    }

    private static byte CalcGrayscaleColor(byte crR, byte crG, byte crB)
    {
        // Uses Rec. 601 luma weights, adding 0.5 before truncation to round; pure green (0, 255,
        // 0) gives 149.685 + 0.5, which becomes 150.
        return UtilValueRange.ClampToByte((int)(0.299 * crR + 0.587 * crG + 0.114 * crB + 0.5));
    }

    private static void CalcSepiaColor(byte crR, byte crG, byte crB,
        int depth, out byte crRNew, out byte crGNew, out byte crBNew)
    {
        // Here the luma is truncated without rounding; a mid gray of 100 becomes (136, 121, 100).
        int y = (int)(0.299 * crR + 0.587 * crG + 0.114 * crB);
        int red = y;
        int green = y;
        int blue = y;

        red += depth * 2;
        green += (int)(depth * 1.2);

        crRNew = UtilValueRange.ClampToByte(red);
        crGNew = UtilValueRange.ClampToByte(green);
        crBNew = UtilValueRange.ClampToByte(blue);
    }

    private static void ApplyColorMapping(byte crR, byte crG, byte crB,
        byte[] bufMapping,
        out byte crRNew, out byte crGNew, out byte crBNew)
    {
        crRNew = bufMapping[crR];
        crGNew = bufMapping[crG];
        crBNew = bufMapping[crB];
    }

    private static byte[] CalcColorMappingForBrightness(int brightness)
    {
        byte[] indices = new byte[256];

        for (int i = 0; i < 256; ++i)
        {
            // Each value is shifted by brightness and clamped; with +50, 100 maps to 150 and 220
            // maps to 255.
            byte factor = UtilValueRange.ClampToByte(i + brightness);
            indices[i] = factor;
        }

        return indices;
    }

    private static byte[] CalcColorMappingForContrast(int contrast)
    {
        byte[] indices = new byte[256];

        // The factor is squared: contrast +50 gives 2.25, -50 gives 0.25, and 0 gives 1.
        double opacity = (100.0 + contrast) / 100.0;
        opacity *= opacity;

        for (int i = 0; i < 256; ++i)
        {
            // get color on this index
            byte factor = UtilValueRange.ClampToByte((((i / 255.0) - 0.5) * opacity + 0.5) * 255 + 0.5);

            indices[i] = factor;
        }

        return indices;
    }

}
}
