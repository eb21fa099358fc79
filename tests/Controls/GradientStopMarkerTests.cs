using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Controls;
using valsaVia.Interface;
using Xunit;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// Shape Properties > Fill > Gradient: the start, end and stop markers around the gradient box.
    /// </summary>
    public class GradientStopMarkerTests
    {
        /// <summary>
        /// Every point where the pointer turns into a hand (a marker is hit there) is painted by a
        /// marker; the end markers were drawn above their hit area and the stops below theirs.
        /// </summary>
        [Fact]
        public void MarkersAreHitWhereTheyAreDrawn()
        {
            using (Form form = new Form())
            {
                UCBlendSettings blend = new UCBlendSettings();
                form.Controls.Add(blend);
                form.Show();
                GradientColorStop stop = new GradientColorStop { Position = 50 };
                blend.SetData(new SimpleColor(), SimpleColor.FromDotNetColor(Color.White), new List<GradientColorStop> { stop });

                using (Bitmap bmp = new Bitmap(blend.Width, blend.Height))
                {
                    blend.DrawToBitmap(bmp, new Rectangle(Point.Empty, blend.Size));
                    int hits = 0;
                    for (int y = 0; y < blend.Height; y++)
                    {
                        for (int x = 0; x < blend.Width; x++)
                        {
                            blend.OnMouseMove(x, y);
                            if (blend.Cursor == Cursors.Hand)
                            {
                                hits++;
                                Assert.NotEqual(blend.BackColor.ToArgb(), bmp.GetPixel(x, y).ToArgb());
                            }
                        }
                    }
                    Assert.NotEqual(0, hits);
                }
            }
        }

        /// <summary>
        /// With a horizontal strip 30 high and a vertical strip 20 wide, the corner left empty is
        /// 20 wide and 30 high; the two sizes were swapped.
        /// </summary>
        [Fact]
        public void RulerStripsTakeTheirOwnSizes()
        {
            using (Form form = new Form())
            {
                Ruler ruler = new Ruler { Size = new Size(200, 150), HorinzontalRulerHeight = 30, VerticalRulerWidth = 20 };
                form.Controls.Add(ruler);
                form.Show();

                using (Bitmap bmp = new Bitmap(ruler.Width, ruler.Height))
                {
                    ruler.DrawToBitmap(bmp, new Rectangle(Point.Empty, ruler.Size));
                    Assert.Equal(ruler.BackColor.ToArgb(), bmp.GetPixel(5, 25).ToArgb());
                    Assert.NotEqual(ruler.BackColor.ToArgb(), bmp.GetPixel(25, 5).ToArgb());
                }
            }
        }
    }
}
