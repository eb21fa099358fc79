/*
 * Checks that rotation and flipping give the same pixels on a Bitmap as on a row-major Color array
 * whose size is passed alongside. It also checks that quarter turns swap width and height, that
 * other angles enlarge the canvas, and that HSL conversion round-trips. Each test builds a 3×2
 * bitmap from one shared pixel list and compares it pixel by pixel with the array result.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Utility
{
    /// <summary>
    /// Rotate and flip jobs run on bitmaps and, for undo data, on pixel arrays: both paths must turn
    /// the same way.
    /// </summary>
    public class UtilityImageHelperTests
    {
        /// <summary>
        /// Six pixels in row-major order for a 3×2 image; red values 1 to 6 make each one
        /// identifiable after it moves.
        /// </summary>
        private static readonly Color[] Source =
        {
            Color.FromArgb(255, 1, 0, 0), Color.FromArgb(255, 2, 0, 0), Color.FromArgb(255, 3, 0, 0),
            Color.FromArgb(255, 4, 0, 0), Color.FromArgb(255, 5, 0, 0), Color.FromArgb(255, 6, 0, 0),
        };

        private static Bitmap MakeBitmap(Color[] pixels, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bmp.SetPixel(x, y, pixels[y * width + x]);
            return bmp;
        }

        /// <summary>
        /// Compares through ToArgb so only the colour value counts, not whether a Color was built
        /// as a named colour.
        /// </summary>
        private static void AssertSame(Bitmap bmp, Color[] pixels, int width, int height)
        {
            Assert.Equal(width, bmp.Width);
            Assert.Equal(height, bmp.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    Assert.Equal(pixels[y * width + x].ToArgb(), bmp.GetPixel(x, y).ToArgb());
        }

        [Theory]
        [InlineData(90)]
        [InlineData(180)]
        [InlineData(-90)]
        public void QuarterTurnOfBitmapAndPixelArrayAgree(double rotation)
        {
            using (Bitmap bmp = MakeBitmap(Source, 3, 2))
            using (Bitmap rotated = UtilImageRotation.GenerateRotatedImage(bmp, rotation, Color.White))
            {
                // Works on a copy so the shared Source stays unchanged for the bitmap and for
                // other tests.
                Color[] pixels = (Color[])Source.Clone();
                int w = 3, h = 2;
                // w and h are passed by reference and come back as the turned size, which must
                // match the bitmap: 2×3 after ±90, 3×2 after 180.
                UtilImageRotation.ApplyRegularRotationOnImage(pixels, ref w, ref h, rotation);
                AssertSame(rotated, pixels, w, h);
            }
        }

        [Fact]
        public void NinetyDegreesTurnsClockwiseAndSwapsSize()
        {
            using (Bitmap bmp = MakeBitmap(Source, 3, 2))
            using (Bitmap rotated = UtilImageRotation.GenerateRotatedImage(bmp, 90, Color.White))
            {
                Assert.Equal(new Size(2, 3), rotated.Size);
                // The bottom-left pixel of the source comes to the top-left.
                Assert.Equal(Source[3].ToArgb(), rotated.GetPixel(0, 0).ToArgb());
            }
            // -270 is the same turn as 90, so 3×2 becomes 2×3.
            int width = 3, height = 2;
            UtilImageRotation.CalcFinalImageSize(-270, ref width, ref height);
            Assert.Equal(2, width);
            Assert.Equal(3, height);
        }

        [Fact]
        public void OnlyQuarterTurnsAreRegularAndOthersGrowTheCanvas()
        {
            // 450 is 360 + 90, so it counts as a quarter turn; 0 counts too.
            Assert.True(UtilImageRotation.IsRegularRotation(450));
            Assert.True(UtilImageRotation.IsRegularRotation(0));
            Assert.False(UtilImageRotation.IsRegularRotation(45));
            using (Bitmap bmp = MakeBitmap(Source, 3, 2))
            using (Bitmap rotated = UtilImageRotation.GenerateRotatedImage(bmp, 45, Color.Transparent))
            {
                // A 45° turn of a 3×2 image needs a larger canvas in both directions to hold the
                // corners.
                Assert.True(rotated.Width > 3 && rotated.Height > 2);
            }
        }

        [Fact]
        public void FlippingPixelArrayMatchesFlippingBitmap()
        {
            FlipSettings flip = new FlipSettings();
            flip.HorizontalFlip = true;
            flip.VerticalFlip = true;
            Color[] pixels = (Color[])Source.Clone();
            UtilImageFlip.FlipImage(pixels, 3, 2, flip);
            using (Bitmap bmp = MakeBitmap(Source, 3, 2))
            {
                UtilImageFlip.FlipImage(bmp, flip);
                AssertSame(bmp, pixels, 3, 2);
            }
            // Both flips together act as a half turn, so the last pixel, Source[5], comes first.
            Assert.Equal(Source[5], pixels[0]);
        }

        [Fact]
        public void HslRoundTripKeepsTheColour()
        {
            // Gray has no saturation and Black no lightness, edge cases beside two saturated
            // colours; comparing by ToArgb lets a named colour match one rebuilt from numbers.
            foreach (Color cr in new[] { Color.FromArgb(200, 30, 90), Color.FromArgb(12, 240, 100), Color.Gray, Color.Black })
            {
                HSLColor hsl = valsaVia.Utility.ColorConverter.FromRGB2HSL(cr);
                Assert.Equal(cr.ToArgb(), valsaVia.Utility.ColorConverter.FromHSL2RGB(hsl).ToArgb());
            }
        }
    }
}
