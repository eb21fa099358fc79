using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using Xunit;

namespace valsaVia.Tests.Render
{
    public class GradientFillRectangleTests
    {
        [Fact]
        public void RectangleWithGradientFillPaintsItsInside()
        {
            ShapeRectangle shape = new ShapeRectangle();
            shape.SetData(new RectangleF(20, 20, 60, 60));
            shape.StyleSettings.FillSettings.FillType = FillType.Gradient;
            shape.StyleSettings.FillSettings.GradientSettings.StartingColor = SimpleColor.FromDotNetColor(Color.Blue);
            // Both gradient ends are blue, so every inside pixel should be blue whatever the
            // gradient's direction. This checks only that a gradient fill paints the inside at
            // all.
            shape.StyleSettings.FillSettings.GradientSettings.EndingColor = SimpleColor.FromDotNetColor(Color.Blue);
            using (Bitmap bmp = new Bitmap(100, 100))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    shape.Draw(g, new ImageSpaceConverter(100, 100));
                }
                Color inside = bmp.GetPixel(50, 50);
                Assert.True(inside.B > 200 && inside.R < 60, "inside: " + inside);
            }
        }
    }
}
