/*
 * Multiplies the color channels of a packed buffer with 4 bytes per pixel, in place, either by one
 * color or by a second buffer of the same layout. Bytes are read as blue, green, red and alpha.
 * The alpha byte is never written, and the loop bound skips trailing bytes that do not make up a
 * full pixel.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace valsaVia.Utility
{
    public static class UtilBlendImage
    {
        public static bool MultiplyBlend(byte[] pixels, Color blendColor, bool invertColors = false)
        {
            int cnt = (pixels == null) ? 0 : pixels.Length;
            int red = blendColor.R;
            int green = blendColor.G;
            int blue = blendColor.B;

            if (invertColors)
            {
                red = 255 - red;
                green = 255 - green;
                blue = 255 - blue;
            }

            // Both factors are at most 255, so a product divided by 255 never exceeds 255 and the
            // byte cast cannot wrap; for example, 200 * 128 / 255 = 100.
            for (int i = 0; i <= cnt - 4; i += 4)
            {
                // Inverted mode blends with the complementary color and then complements the
                // result: a channel of 200 against a blend value of 255 becomes 255 - 200 * 0 /
                // 255 = 255.
                if (invertColors)
                {
                    pixels[i] = (byte) (255 - pixels[i]*blue/255);
                    pixels[i + 1] = (byte) (255 - pixels[i + 1]*green/255);
                    pixels[i + 2] = (byte) (255 - pixels[i + 2]*red/255);
                }else
                {
                    pixels[i] = (byte)(pixels[i] * blue / 255);
                    pixels[i + 1] = (byte)(pixels[i + 1] * green / 255);
                    pixels[i + 2] = (byte)(pixels[i + 2] * red / 255);
                }
            }
            return true;
        }

        public static bool MultiplyBlend(byte[] pixels, byte[] blendPixels, bool invertColors = false)
        {
            int cntBlendPixels = blendPixels == null ? 0 : blendPixels.Length;
            int cntPixels = pixels == null ? 0 : pixels.Length;
            // Buffers of different lengths are refused with false; two null or empty buffers pass
            // and change nothing.
            if (cntBlendPixels != cntPixels)
            {
                return false;
            }

            for (int i = 0; i <= cntPixels - 4; i += 4)
            {
                // A blend pixel with alpha 0 leaves the target pixel untouched.
                if (blendPixels[i + 3] != 0)
                {
                    int red = blendPixels[i + 2];
                    int green = blendPixels[i + 1];
                    int blue = blendPixels[i];
                    if (invertColors)
                    {
                        red = 255 - red;
                        green = 255 - green;
                        blue = 255 - blue;

                        
                        pixels[i] = (byte) (255 - pixels[i]*blue/255);
                        pixels[i + 1] = (byte) (255 - pixels[i + 1]*green/255);
                        pixels[i + 2] = (byte) (255 - pixels[i + 2]*red/255);
                    }else
                    {
                        
                        pixels[i] = (byte)(pixels[i] * blue / 255);
                        pixels[i + 1] = (byte)(pixels[i + 1] * green / 255);
                        pixels[i + 2] = (byte)(pixels[i + 2] * red / 255);
                    }
                }
            }
            return true;
        }

    }
}
