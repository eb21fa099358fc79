/*
 * A Panel that paints its own one-pixel border, so the frame still shows when the panel is docked.
 * The one-pixel Padding set in the constructor keeps child controls off that border. OnPaint draws
 * four lines in BorderColor after the base paint.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// 为了Dock之类的情况下仍能显示边框
    /// </summary>
    public class BorderPanel : Panel
    {
        Color _crBorder = Color.DarkGray;

        public BorderPanel()
        {
            Padding = new Padding(1);
        }

        public Color BorderColor
        {
            get { return _crBorder; }
            set { _crBorder = value; }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            int nWidth = Width;
            int nHeight = Height;

            base.OnPaint(e);
            // 为了避免程序还没有Show时，Invalidate引起的畸形问题
            if (!IsHandleCreated)
                return;

            // The right and bottom edges sit at Width-1 and Height-1 because the last visible
            // pixel of a 100-wide panel is column 99.
            using (Pen pen = new Pen(_crBorder))
            {
                e.Graphics.DrawLine(pen, new Point(0, 0), new Point(nWidth, 0));
                e.Graphics.DrawLine(pen, new Point(0, 0), new Point(0, nHeight));
                e.Graphics.DrawLine(pen, new Point(nWidth - 1, 0), new Point(nWidth - 1, nHeight));
                e.Graphics.DrawLine(pen, new Point(0, nHeight - 1), new Point(nWidth, nHeight - 1));
            }
        }

    }
}
