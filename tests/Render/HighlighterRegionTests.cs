using System.Drawing;
using System.Drawing.Imaging;

using valsaVia.Render;
using Xunit;

namespace valsaVia.Tests.Render
{
    /// <summary>
    /// A highlighter blends its own area of the image and nothing else (libgdiplus also wrote a
    /// locked sub-rectangle at the corner).
    /// </summary>
    public class HighlighterRegionTests
    {
        [Fact]
        public void HighlighterAwayFromTheCornerChangesOnlyItsArea()
        {
            using (Bitmap bmp = new Bitmap(200, 150, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                ShapeRectangularHighlighter highlighter = new ShapeRectangularHighlighter();
                highlighter.Extent = new RectangleF(100, 80, 40, 30);

                highlighter.ModifyImageRegion(bmp);

                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(120, 95).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(39, 29).ToArgb());
            }
        }
    }
}
