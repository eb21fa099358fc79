/*
 * Shifts hue and scales saturation and lightness for every color in an array, in place, keeping
 * alpha. The percentage deltas are turned into factors once. Each pixel first has its saturation
 * changed in RGB, is then converted to HSL for the hue and lightness changes, and is converted
 * back.
 */
namespace valsaVia.Utility
{
using System.Drawing;
using valsaVia.Interface;

public class UtilAdjustHueSaturation
{
    public static void AdjustHueSaturation(Color[] vColors, int hueDelta, int saturationDelta, int lightnessDelta)
    {
        if (hueDelta == 0 && saturationDelta == 0 && lightnessDelta == 0)
        {
            return;
        }

        // Negative deltas scale linearly (-50 gives 0.5), while positive ones count triple (+50
        // gives 2.5). Multiplied by 1024, the factor becomes a fixed-point value with ten
        // fractional bits.
        double saturationFactor = (saturationDelta < 0) ? (100 + saturationDelta) / 100.0 : (100 + saturationDelta * 3) / 100.0;

        saturationFactor = saturationFactor * 1024;
        double lightnessFactor = (100 + lightnessDelta) / 100.0;


        int cnt = (vColors == null) ? 0 : vColors.Length;
        for (int i = 0; i < cnt; ++i)
        {
            vColors[i] = AdjustHueSaturationForColor(vColors[i],
                hueDelta, saturationDelta, saturationFactor,
                lightnessDelta, lightnessFactor);
        }

    }

    private static Color AdjustHueSaturationForColor(Color cr,
        int hueDelta, int saturationDelta, double saturationFactor,
        int lightnessDelta, double lightnessFactor)
    {
        byte a = cr.A;
        byte r = cr.R;
        byte g = cr.G;
        byte b = cr.B;

        if (saturationDelta != 0)
        {
            int intensity = UtilColor.CalcIntensityByte(r, g, b);
            int fullIntensity = intensity << 10;
            // Each channel moves away from or toward the pixel's intensity. With intensity 100, r
            // = 200 and a factor of 2560, (102400 + 100 * 2560) >> 10 = 350, which is clamped to
            // 255.
            r = UtilValueRange.ClampToByte((int)(fullIntensity + (r - intensity) * saturationFactor) >> 10);
            g = UtilValueRange.ClampToByte((int)(fullIntensity + (g - intensity) * saturationFactor) >> 10);
            b = UtilValueRange.ClampToByte((int)(fullIntensity + (b - intensity) * saturationFactor) >> 10);
        }

        HSLColor hslColor = ColorConverter.FromRGB2HSL(r, g, b);
        if (hueDelta != 0)
        {
            // Adding 360 keeps the modulo non-negative; a hue of 36 degrees with a delta of -60
            // becomes 336.
            int newHue = ((int)(hslColor.Hue * 360) + hueDelta + 360) % 360;
            hslColor.Hue = (float)(newHue / 360.0);
        }
        if (lightnessDelta != 0)
        {
            hslColor.Lightness = (float)(hslColor.Lightness * lightnessFactor);
        }
        Color crNew = ColorConverter.FromHSL2RGB(hslColor);

        return Color.FromArgb(a, crNew);

    }

}
}
