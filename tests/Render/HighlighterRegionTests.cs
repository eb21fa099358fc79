using System.Collections.Generic;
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

        [Fact]
        public void PolygonHighlighterHangingOffTheLeftEdgeStaysOnItsPolygon()
        {
            using (Bitmap bmp = new Bitmap(200, 150, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                }
                // triangle x + y < 60, its box runs from x = -20 and is clipped at the image edge
                ShapePolygonHighlighter highlighter = new ShapePolygonHighlighter();
                highlighter.SetData(new List<PointF> { new PointF(-20, 20), new PointF(40, 20), new PointF(-20, 80) });

                highlighter.ModifyImageRegion(bmp);

                Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(5, 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(30, 40).ToArgb());
            }
        }
    }
}
