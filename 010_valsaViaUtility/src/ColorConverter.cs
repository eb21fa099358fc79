/*
 * Converts colours between RGB and two cylindrical models. HSV packs hue, saturation and value
 * into bytes 0..255. HSL uses 0..1 fractions, held as doubles in the core routines and as floats
 * in HSLColor. Each public From... method unpacks a Color, SimpleColor, HSVColor or HSLColor,
 * calls one of the four core routines in the conversion region and repacks the result. The core
 * routines keep no state between calls. Alpha is dropped going to HSV or HSL. RGB results are
 * opaque except from the FromHSL2RGB overload that takes an alpha.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ColorConverter
    {
        /// <summary>
        /// Color IS RGB
        /// </summary>
        public static HSVColor FromRGB2HSV(Color cr)
        {
            byte h, s, v;
            // The byte triple from RGB2HSV goes straight into HSVColor; the alpha channel of cr is
            // not carried over.
            RGB2HSV(cr.R, cr.G, cr.B, out h, out s, out v);
            return new HSVColor(h, s, v);
        }

        /// <summary>
        /// Inverse of FromRGB2HSV; Color.FromArgb with three arguments gives alpha 255, and because
        /// hue has only 256 steps a round trip through HSV need not return the exact starting RGB
        /// bytes.
        /// </summary>
        public static Color FromHSV2RGB(HSVColor hsv)
        {
            byte r, g, b;
            HSV2RGB(hsv.Hue, hsv.Saturation, hsv.Value, out r, out g, out b);
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Same path as FromHSV2RGB, but the three bytes go into a SimpleColor instead of a Color.
        /// </summary>
        public static SimpleColor FromHSV2SimpleColor(HSVColor hsv)
        {
            byte r, g, b;
            HSV2RGB(hsv.Hue, hsv.Saturation, hsv.Value, out r, out g, out b);
            return new SimpleColor(r, g, b);
        }

        public static HSVColor FromSimpleColor2HSV(SimpleColor cr)
        {
            byte h, s, v;
            RGB2HSV(cr.R, cr.G, cr.B, out h, out s, out v);
            return new HSVColor(h, s, v);
        }

        public static Color FromHSL2RGB(HSLColor hsl)
        {
            byte r, g, b;
            HSL2RGB(hsl.Hue, hsl.Saturation, hsl.Lightness, out r, out g, out b);
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Same as the overload above except that the caller's alpha becomes the A channel, e.g.
        /// 128 gives a half-transparent colour.
        /// </summary>
        public static Color FromHSL2RGB(HSLColor hsl, byte alpha)
        {
            byte r, g, b;
            HSL2RGB(hsl.Hue, hsl.Saturation, hsl.Lightness, out r, out g, out b);
            return Color.FromArgb(alpha, r, g, b);
        }

        public static SimpleColor FromHSL2SimpleColor(HSLColor hsl)
        {
            byte r, g, b;
            HSL2RGB(hsl.Hue, hsl.Saturation, hsl.Lightness, out r, out g, out b);
            return new SimpleColor(r, g, b);
        }

        public static HSLColor FromRGB2HSL(Color cr)
        {
            // RGB2HSL works in double; the values are narrowed to float only when the HSLColor is
            // built.
            double h, s, l;
            RGB2HSL(cr.R, cr.G, cr.B, out h, out s, out l);
            return new HSLColor((float)h, (float)s, (float)l);
        }

        public static  HSLColor FromRGB2HSL(byte red, byte green, byte blue)
        {
            double h, s, l;
            RGB2HSL(red, green, blue, out h, out s, out l);
            return new HSLColor((float)h, (float)s, (float)l);
        }

        public static HSLColor[] FromRGB2HSL(Color[] vCr)
        {
            HSLColor[] hsls = null;
            double h, s, l;

            // A null array is treated like an empty one and yields a zero-length array, not null;
            // each element is converted on its own through the shared h, s, l variables.
            int count = vCr == null ? 0 : vCr.Length;
            hsls = new HSLColor[count];
            for (int i = 0; i < count; i++)
            {
                Color cr = vCr[i];
                RGB2HSL(cr.R, cr.G, cr.B, out h, out s, out l);
                hsls[i] = new HSLColor((float)h, (float)s, (float)l);
            }
            return hsls;
        }

        public static Color[] FromHSL2RGB(HSLColor[] vHSL)
        {
            Color[] colors = null;
            byte r, g, b;
            // Mirror of the array overload above: null input gives an empty Color array, and every
            // output colour is opaque.
            int count = vHSL == null ? 0 : vHSL.Length;
            colors = new Color[count];
            for (int i = 0; i < count; i++)
            {
                HSLColor hsl = vHSL[i];
                HSL2RGB(hsl.Hue, hsl.Saturation, hsl.Lightness, out r, out g, out b);
                colors[i] = Color.FromArgb(r, g, b);
            }
            return colors;
        }


        public static HSLColor FromSimpleColor2HSL(SimpleColor cr)
        {
            double h, s, l;
            RGB2HSL(cr.R, cr.G, cr.B, out h, out s, out l);
            return new HSLColor((float)h, (float)s, (float)l);
        }

        #region 相互转化

        /// <summary>
        /// HSV转换为RGB
        /// </summary>
        public static void HSV2RGB(byte hue, byte saturation, byte value, out byte red, out byte green, out byte blue)
        {
            double double_r = 0;
            double double_g = 0;
            double double_b = 0;
            double h = 0;
            double s = 0;
            double l = 0;
            // Bytes become degrees and fractions: hue 0..255 maps to 0..360, and the modulo sends
            // 255 (exactly 360°) back to 0, so the sector index below stays in 0..5. Saturation
            // and value map to 0..1, and the variable l holds the HSV value, not a lightness.
            h = ((double)hue / 255.0 * 360.0) % 360.0;
            s = (double)saturation / 255.0;
            l = (double)value / 255.0;
            if (s == 0)
            {//if saturation == 0, the color is greyscale.
                double_r = l;
                double_g = l;
                double_b = l;
            }

            else
            {
                // h1 is the hue in 60° sectors, i the sector and f the position inside it. v =
                // value*(1-s) is the smallest channel, q falls and p rises as f goes from 0 to 1.
                // Example: hue byte 128 gives 180.7°, h1 3.01, i 3, so red takes the minimum,
                // green q (almost full) and blue the full value.
                double h1 = h / 60;
                int i = (int)Math.Floor(h1);
                double f = h1 - i;
                double v = l * (1 - s);
                double q = l * (1 - s * f);
                double p = l * (1 - s * (1 - f));

                switch (i)
                {
                    case 0:
                        double_r = l;
                        double_g = p;
                        double_b = v;
                        break;
                    case 1:
                        double_r = q;
                        double_g = l;
                        double_b = v;
                        break;
                    case 2:
                        double_r = v;
                        double_g = l;
                        double_b = p;
                        break;
                    case 3:
                        double_r = v;
                        double_g = q;
                        double_b = l;
                        break;
                    case 4:
                        double_r = p;
                        double_g = v;
                        double_b = l;
                        break;
                    case 5:
                        double_r = l;
                        double_g = v;
                        double_b = q;
                        break;
                }
            }

            // Adding 0.5 before the cast rounds to nearest; every channel here lies in 0..1, so
            // the bytes stay within 0..255.
            red = (byte)(double_r * 255.0 + 0.5);
            green = (byte)(double_g * 255.0 + 0.5);
            blue = (byte)(double_b * 255.0 + 0.5);
        }

        /// <summary>
        /// RGB 到 HSV 转换算法
        /// </summary>
        public static void RGB2HSV(byte red, byte green, byte blue, out byte hue, out byte saturation, out byte value)
        {
            double h, s, v;

            // Channels become fractions 0..1; value is the largest one and delta the spread
            // between largest and smallest.
            double r = (double)red / 255.0;
            double g = (double)green / 255.0;
            double b = (double)blue / 255.0;

            double max = Math.Max(Math.Max(r, g), b);
            double min = Math.Min(Math.Min(r, g), b);
            double delta;

            v = max;

            delta = max - min;


            // max == 0 is black and delta == 0 any grey; both get hue and saturation 0, which also
            // keeps the divisions by max and delta below from seeing zero.
            if (max == 0 || delta == 0)
            {
                // R = G = B , H 没有意义
                h = 0;
                s = 0;
            }
            else
            {
                s = delta / max;

                // h is computed here in sector units from -1 to 5: the largest channel picks the
                // base 0, 2 or 4 and the other two shift it. Example: pure blue (0,0,255) takes
                // the last branch, h = 4, so 240° and hue byte 170.
                if (r == max)
                    //between cyan & yellow
                    h = (g - b) / delta;
                else if (g == max)
                    //Between yellow & magenta
                    h = 2d + (b - r) / delta;
                else
                    //Between magenta & cyan
                    h = 4d + (r - g) / delta;
            }

            h = h * 60d;
            // Only the red branch can go negative, when green is below blue; adding 360 wraps it,
            // so magenta (255,0,255) gives -60°, then 300°, then hue byte 213.
            if (h < 0.0)
            {
                h += 360d;
            }

            // Degrees are packed back into a byte, 0..360 to 0..255, rounding to nearest; a hue
            // just under 360° can round to 255, which HSV2RGB reads as 360° and wraps to 0.
            hue = (byte)((h / 360.0 * 255.0) + 0.5);
            saturation = (byte)((s * 255.0) + 0.5);
            value = (byte)((v * 255.0) + 0.5);
        }

        /// <summary>
        /// Takes hue, saturation and lightness as 0..1 fractions and returns rounded bytes; it
        /// undoes RGB2HSL below.
        /// </summary>
        private static void HSL2RGB(double hue, double saturation, double lightness, out byte red, out byte green, out byte blue)
        {
            double v;
            double r, g, b;
            // Every channel starts at the lightness; this is the result kept when v is not
            // positive, which for in-range input means lightness 0, black.
            r = lightness;   // default to gray
            g = lightness;
            b = lightness;
            // v is the largest channel: l*(1+s) up to half lightness, l+s-l*s above it. Example: l
            // 0.5 and s 1 give v 1.
            v = (lightness <= 0.5) ? (lightness * (1.0 + saturation)) : (lightness + saturation - lightness * saturation);
            if (v > 0)
            {
                double m;
                double sv;
                int sextant;
                double fract, vsf, mid1, mid2;

                // m = 2l - v is the smallest channel and sv the chroma relative to v; with l 0.5
                // and s 1 that is m 0 and sv 1.
                m = lightness + lightness - v;
                sv = (v - m) / v;
                hue = (hue * 6.0) % 6.0;
                // Hue is a 0..1 fraction; times 6, its integer part picks the sector. A hue of
                // exactly 1 wraps to sextant 0, the same colour as hue 0.
                sextant = (int)hue;
                fract = hue - sextant;
                // vsf is how far the sector has moved between the two levels: mid1 rises from m
                // and mid2 falls from v. Continuing the example with hue 1/3: hue*6 is 2, sextant
                // 2, fract 0, so red m 0, green v 1, blue mid1 0, pure green.
                vsf = v * sv * fract;
                mid1 = m + vsf;
                mid2 = v - vsf;

                switch (sextant)
                {
                    case 0:
                        r = v;
                        g = mid1;
                        b = m;
                        break;
                    case 1:
                        r = mid2;
                        g = v;
                        b = m;
                        break;
                    case 2:
                        r = m;
                        g = v;
                        b = mid1;
                        break;
                    case 3:
                        r = m;
                        g = mid2;
                        b = v;
                        break;
                    case 4:
                        r = mid1;
                        g = m;
                        b = v;
                        break;
                    case 5:
                        r = v;
                        g = m;
                        b = mid2;
                        break;
                }
            }
            // Same round-to-nearest conversion to bytes as HSV2RGB.
            red = (byte)(r * 255.0 + 0.5);
            green = (byte)(g * 255.0 + 0.5);
            blue = (byte)(b * 255.0 + 0.5);
        }

        private static void RGB2HSL(byte red, byte green, byte blue, out double h, out double s, out double l)
        {
            // Returns hue, saturation and lightness each as a 0..1 fraction; lightness is the mean
            // of the largest and smallest channel.
            double r = red / 255.0;
            double g = green / 255.0;
            double b = blue / 255.0;

            h = 0;
            s = 0;
            l = 0;

            double v;
            double m;

            v = (r > g) ? r : g;
            v = (v > b) ? v : b;

            m = (r < g) ? r : g;
            m = (m < b) ? m : b;

            l = (m + v) / 2.0;

            // Black leaves here with all three outputs 0, the values assigned just above.
            if (l <= 0.0)
            {
                return;
            }

            double vm = v - m;
            s = vm;

            // A zero spread means grey: the method returns with lightness set and hue and
            // saturation 0, before the divisions by vm below.
            if (s > 0.0)
            {
                // The spread is divided by v+m up to half lightness and by 2-v-m above it, undoing
                // the v formula in HSL2RGB.
                s = s / ((l <= 0.5) ? (v + m) : (2.0 - v - m));
            }
            else
            {
                return;
            }

            // Each of r2, g2, b2 is how far that channel lies below the maximum as a fraction of
            // the spread, so each is in 0..1.
            double r2 = (v - r) / vm;
            double g2 = (v - g) / vm;
            double b2 = (v - b) / vm;

            // The largest channel picks two sectors and whether the next channel is the smallest
            // picks one; h ends in sector units 0..6. Example: pure red has r max and g min, so h
            // = 5 + b2 = 6 and hue 1.0, which HSL2RGB treats as 0; pure green gives 1 + r2 = 2,
            // hue 1/3.
            if (r == v)
            {
                h = (g == m ? 5.0 + b2 : 1.0 - g2);
            }
            else if (g == v)
            {
                h = (b == m ? 1.0 + r2 : 3.0 - b2);
            }
            else
            {
                h = (r == m ? 3.0 + g2 : 5.0 - r2);
            }
            h = h / 6.0;
        }

        #endregion
    }
}
