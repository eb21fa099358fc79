using System.Drawing;

using valsaVia.ImageViewer;
using Xunit;

namespace valsaVia.Tests.ImageViewer
{
    /// <summary>
    /// Blur and pixelation read the pixels of their area from the image view; reading must leave
    /// the image as it was (libgdiplus wrote a locked sub-rectangle back at the corner).
    /// </summary>
    public class BlurAreaReadTests
    {
        [Fact]
        public void ReadingAnAreaAwayFromTheCornerLeavesTheCornerAlone()
        {
            using (PicBoxControl picBox = new PicBoxControl())
            {
                Bitmap bmp = new Bitmap(200, 150);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                    g.FillRectangle(Brushes.Blue, 100, 80, 40, 30);
                }
                picBox.Init();
                picBox.Size = new Size(400, 300);
                picBox.SetImage(bmp, null, null);

                Color[] area = picBox.GetPixels(new Rectangle(100, 80, 40, 30));

                Assert.Equal(Color.Blue.ToArgb(), area[0].ToArgb());
                Bitmap shown = (Bitmap)picBox.GetImage();
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(39, 29).ToArgb());
            }
        }
    }
}
