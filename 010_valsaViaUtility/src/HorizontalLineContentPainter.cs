/*
 * Draws a horizontal groove. The whole rectangle is filled with the back color, then a bar four
 * pixels tall is centred vertically inside the padded area. The bar has a light inner fill and
 * one-pixel edges, shaded darker along the top and left and lighter along the bottom and right.
 * Padding and colors are plain fields, set through the properties and read on every DrawContent
 * call.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// A simple horizontal line content painter class.
    /// </summary>
    public class HorizontalLineContentPainter : IContentPainter
    {
        private Color _crBackground = Color.LightGray;
        private Color _crForeground = Color.DarkGray;
        private Padding _padding;

        /// <summary>
        /// Perform drawning the display.
        /// </summary>
        /// <param name="g">Specific the Graphic object.</param>
        /// <param name="r">Specific the display rectangle.</param>
        public void DrawContent(Graphics g, Rectangle r)
        {
            // The fill happens before padding is applied, so the padding margin also shows the
            // back color.
            UtilDrawing.FillRectangle(g, r, _crBackground);

            UtilGraphic.AdjustRectangleWithPadding(ref r, _padding);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Low;
            // The bar needs four rows and at least two columns for its edges, so smaller areas get
            // only the background.
            if (r.Height < 4 || r.Width < 2)
            {
                return;
            }
            // Centres the 4-pixel bar. With Top 10 and Height 20 it starts at 10 + 10 - 2 = 18 and
            // covers rows 18 to 21; an odd height rounds the centre down.
            int topEdge = r.Top + (r.Height / 2) - 2;
            Rectangle rOuter = new Rectangle(r.X, topEdge, r.Width, 4);
            Rectangle rInner = new Rectangle(rOuter.X + 1, rOuter.Y + 1, rOuter.Width - 2, 2);
            // H1 and V1 hold the left and right columns of the bar, and H2 and V2 its top and
            // bottom rows. Right and Bottom are exclusive, hence the minus one.
            int H1 = rOuter.X;
            int H2 = rOuter.Y;
            int V1 = rOuter.Right - 1;
            int V2 = rOuter.Bottom - 1;
            Color crfc = Color.FromArgb(231, 234, 234);

            UtilDrawing.FillRectangle(g, rInner, crfc);
            UtilDrawing.DrawLine(g, new PointF(H1, H2), new PointF(H1 + 1, H2),
                Color.FromArgb(155, 156, 156), 1F);
            UtilDrawing.DrawLine(g, new PointF(H1 + 1, H2), new PointF(V1, H2),
                Color.FromArgb(176, 176, 176), 1F);
            UtilDrawing.DrawLine(g, new PointF(V1, H2), new PointF(V1, H2 + 1),
                Color.FromArgb(238, 239, 239), 1F);
            UtilDrawing.DrawLine(g, new PointF(H1, H2 + 1), new PointF(H1, V2),
                Color.FromArgb(176, 176, 176), 1F);
            UtilDrawing.DrawLine(g, new PointF(H1, V2), new PointF(H1 + 1, V2),
                Color.FromArgb(238, 239, 239), 1F);
            UtilDrawing.DrawLine(g, new PointF(H1 + 1, V2), new PointF(V1, V2),
                Color.FromArgb(252, 252, 252), 1F);
            UtilDrawing.DrawLine(g, new PointF(V1, V2), new PointF(V1, H2 + 1),
                Color.FromArgb(252, 252, 252), 1F);
        }

        /// <summary>
        /// Gets or sets the content padding.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the content foreground color.
        /// </summary>
        public Color ForeColor
        {
            get
            {
                return _crForeground;
            }
            set
            {
                _crForeground = value;
            }
        }

        /// <summary>
        /// Gets or sets the content back color.
        /// </summary>
        public Color BackColor
        {
            get
            {
                return _crBackground;
            }
            set
            {
                _crBackground = value;
            }
        }
    }
}
