/*
 * Replaces an image's colors with an opaque gray emboss relief. The intensities of all pixels are
 * computed first, and a 3x3 directional kernel is built from the light angle. Each output pixel is
 * that kernel applied to the pixel's intensity neighborhood, scaled by strength and offset by the
 * grey level. Neighbors are read from the separate intensity array, so writing results back into
 * vColors during the loop does not disturb pixels computed later.
 */
using System;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public class UtilEmbossImage
{
    public static void ApplyEmboss(Color[] vColors, int width, int height, EmbossSettings settings)
    {
        ApplyEmboss(vColors, width, height, settings.Strength, settings.GreyLevel, settings.Angle);
    }

    public static void ApplyEmboss(Color[] vColors, int width, int height, int strength, int greyLevel, double angle)
    {
        byte[] intensities = UtilColor.CalcIntensityBytes(vColors);
        if (intensities == null)
        {
            return;
        }

        double[,] flt = ConstructFilterMatrix(angle);

        for (int y = 0; y < height; ++y)
        {
            for (int x = 0; x < width; ++x)
            {
                double red = 0;

                // Neighbors outside the image are clamped to the nearest edge row or column, so
                // border pixels reuse themselves instead of reading out of range.
                for (int subY = -1; subY <= 1; subY++)
                {
                    int posY = y + subY;
                    if (posY < 0)
                    {
                        posY = 0;
                    }else if (posY >= height)
                    {
                        posY = height - 1;
                    }
                    for (int subX = -1; subX <= 1; subX++)
                    {
                        int posX = x + subX;
                        if (posX < 0)
                        {
                            posX = 0;
                        }else if (posX >= width)
                        {
                            posX = width - 1;
                        }
                        int offset = posY * width + posX;
                        double fltTakenValue = flt[subY + 1, subX + 1]*intensities[offset];
                        red += fltTakenValue;
                    }
                }


                // Strength is in tenths (10 means a factor of 1). The eight weights sum to zero,
                // so a flat area yields exactly greyLevel.
                red = (red * strength) / 10.0 + greyLevel;
                // rangecheck
                UtilValueRange.ClampDouble(ref red, 0.0, 255.0);

                // set destination
                int iv = (int)red;
                vColors[y * width + x] = Color.FromArgb(iv, iv, iv);
            }
        }
    }

    /// <summary>
    /// The weights are cos(angle + k * 45 degrees), walked around the center so that opposite
    /// neighbors get opposite signs. At angle 0 the right neighbor weighs 1, the left -1, and the
    /// ones above and below 0.
    /// </summary>
    private static double[,] ConstructFilterMatrix(double angle)
    {
        double[,] flt = new double[3, 3];

        angle = UnitConverter.Degree2Radian(angle); //convert angle from degrees to radians

        double tiledr45 = Math.PI/4.0; // 45 degrees

        flt[0, 0] = Math.Cos(angle + tiledr45*5);
        flt[0, 1] = Math.Cos(angle + tiledr45*6);
        flt[0, 2] = Math.Cos(angle + tiledr45*7);
        flt[1, 0] = Math.Cos(angle + tiledr45*4);

        flt[1, 1] = 0; // Set filter absolute middle to zero

        flt[1, 2] = Math.Cos(angle);
        flt[2, 0] = Math.Cos(angle + tiledr45*3);
        flt[2, 1] = Math.Cos(angle + tiledr45*2);
        flt[2, 2] = Math.Cos(angle + tiledr45);

        return flt;
    }

}
}
