/*
 * Draws a slider track: a grey line at the vertical middle of the rectangle with a lighter 2-wide
 * line just below it. It then draws _ticNum + 1 evenly spaced tick marks rising from the middle,
 * with every fifth one taller.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class SliderContentPainter : IContentPainter
    {
        public void DrawContent(Graphics g, Rectangle r)
        {
            // An empty or inverted rectangle draws nothing.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }

            int xStart = r.X;
            int yStart = r.Y + r.Height / 2; 

            Color colorDraw1 = Color.FromArgb(176, 176, 176);
            Color colorDraw2 = Color.FromArgb(234,234,234);
            UtilDrawing.DrawLine(g, new PointF(xStart, yStart), new PointF(r.Right, yStart), colorDraw1);
            UtilDrawing.DrawLine(g, new PointF(xStart, yStart + 1), new PointF(r.Right, yStart + 1), colorDraw2, 2);

            int y = r.Y + r.Height / 2;
            int xTargetBeg = r.X;

            //绘制刻度
            int nSmallTicHeight = 5;
            int nLargeTicHeight = 8;

            int i;
            for (i = 0; i <= _ticNum; i++)
            {
                // Ticks run from r.X to r.Right inclusive. With 10 intervals and width 200, tick 3
                // sits at r.X + 60.
                int x = (int)(xTargetBeg + 1.0 * i / _ticNum * r.Width);
                // With _ticNum 10, ticks 0, 5 and 10 are 8 pixels tall and the rest are 5.
                int nTicLength = (i % 5 == 0) ? nLargeTicHeight : nSmallTicHeight;
                UtilDrawing.DrawLine(g,
                    new PointF(x, y), new PointF(x, y - nTicLength), colorDraw1);
            }
        }

        Padding _padding;

        /// <summary>
        /// Number of intervals between ticks, so the loop draws one more tick than this.
        /// </summary>
        private int _ticNum = 10;

        #region IContentPainter Members
        public Padding ContentPadding
        {
            get
            {
                return _padding;
            }
            set
            {
                _padding = value;
            }
        }

        #endregion
    }
}
