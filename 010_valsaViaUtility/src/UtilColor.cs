using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Color utility class.
    /// </summary>
    public class UtilColor
    {
        /// <summary>
        /// Calculate intensity using color components value.
        /// </summary>
        /// <param name="red">Specific the red component.</param>
        /// <param name="green">Specific the green component.</param>
        /// <param name="blue">Specific the blue component.</param>
        /// <returns>The intensity.</returns>
        public static double CalcIntensity(int red, int green, int blue)
        {
            // The weights 0.299, 0.587 and 0.114 sum to 1, so channels in 0..255 give 0..1, and
            // white gives 1.
            return (0.114 * blue + 0.587 * green + 0.299 * red) / 255;
        }

        /// <summary>
        /// Calculate intensity using color components value.
        /// </summary>
        /// <param name="red">Specific the red component.</param>
        /// <param name="green">Specific the green component.</param>
        /// <param name="blue">Specific the blue component.</param>
        /// <returns>The intensity.</returns>
        public static byte CalcIntensityByte(int red, int green, int blue)
        {
            // Fixed-point form of the same weights scaled by 65536 (19595 + 38470 + 7471 = 65536).
            // White gives exactly 255, and inputs in 0..255 always fit a byte. Larger inputs keep
            // only the low 8 bits after the cast.
            return (byte)((blue * 7471 + green * 38470 + red * 19595) >> 16);
        }

        /// <summary>
        /// Calculate the intensity of the color.
        /// </summary>
        /// <param name="cr">The color want to calculate.</param>
        /// <returns>The onject's intensity.</returns>
        public static byte CalcIntensityByte(Color cr)
        {
            return (byte)((cr.B * 7471 + cr.G * 38470 + cr.R * 19595) >> 16);
        }

        /// <summary>
        /// Calculate the intensity of the color.
        /// </summary>
        /// <param name="cr">The color want to calculate.</param>
        /// <returns>The onject's intensity.</returns>
        public static byte[] CalcIntensityBytes(Color[] cr)
        {
            // Null input gives null; otherwise the result has one entry per colour.
            if (cr == null)
            {
                return null;
            }
            int bufLen = cr.Length;
            byte[] bufIntens = new byte[bufLen];
            for (int i = 0; i < bufLen; i++)
            {
                bufIntens[i] = CalcIntensityByte(cr[i]);
            }
            return bufIntens;
        }

        /// <summary>
        /// Construct color block using base color and alpha value.
        /// </summary>
        /// <param name="vAlpha">Specific the alpha value.</param>
        /// <param name="crBase">Specific the base color.</param>
        /// <returns>A list of the constructed color.</returns>
        public static Color[,] ConstructColorBlock(byte[,] vAlpha, Color crBase)
        {
            if (vAlpha == null)
            {
                return null;
            }
            int rows = vAlpha.GetLength((int)RankInfo.Row);
            int cols = vAlpha.GetLength((int)RankInfo.Column);
            int currentRow;
            int currentCol;
            Color[,] cr = new Color[rows, cols];
            for (currentRow = 0; currentRow < rows; currentRow++)
            {
                for (currentCol = 0; currentCol < cols; currentCol++)
                {
                    byte value = vAlpha[currentRow, currentCol];
                    // The mask supplies the alpha, and the base colour's own alpha is discarded.
                    cr[currentRow, currentCol] = Color.FromArgb(value, crBase.R, crBase.G, crBase.B);
                }
            }
            return cr;
        }

        /// <summary>
        /// Construct color block using base color and alpha value.
        /// </summary>
        /// <param name="vAlpha">Specific the alpha value.</param>
        /// <param name="crBase">Specific the base color.</param>
        /// <returns>A list of the constructed color.</returns>
        public static Color[,] ConstructColorBlock2(byte[,] vAlpha, Color crBase)
        {
            if (vAlpha == null)
            {
                return null;
            }
            // With a base alpha of zero, the mask values are used unscaled.
            bool hasBaseAlpha = (crBase.A > 0);
            double alphaBase = crBase.A / (double)255;
            int rows = vAlpha.GetLength((int)RankInfo.Row);
            int cols = vAlpha.GetLength((int)RankInfo.Column);
            int currentRow;
            int currentCol;
            Color[,] cr = new Color[rows, cols];
            for (currentRow = 0; currentRow < rows; currentRow++)
            {
                for (currentCol = 0; currentCol < cols; currentCol++)
                {
                    byte value = vAlpha[currentRow, currentCol];
                    if (hasBaseAlpha)
                    {
                        // Scales mask alpha by base alpha with rounding: base alpha 128 and mask
                        // 255 give 128.
                        value = UtilValueRange.ClampToByte(alphaBase * value + 0.5);
                    }
                    cr[currentRow, currentCol] = Color.FromArgb(value, crBase.R, crBase.G, crBase.B);
                }
            }
            return cr;
        }

        /// <summary>
        /// Construct color base that without alpha component.
        /// </summary>
        /// <param name="rgb">Specific the base color</param>
        /// <returns>Return the color.</returns>
        public static Color ConstructBaseColor(int rgb)
        {
            int blue = rgb & 0xFF;
            int GB = (rgb & 0xFF00) >> 8;
            // 0x123456 gives R 0x12, G 0x34 and B 0x56. The top byte is ignored, and alpha is 255.
            return Color.FromArgb((rgb & 0xFF0000) >> 16, GB, blue);
        }
    }
}
