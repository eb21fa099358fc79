using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// An increase value painter class.
    /// </summary>
    public class IncreaseContentPainter : IContentPainter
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
            // The background covers the padding as well; only the triangle is inset.
            UtilDrawing.FillRectangle(g, r, _crBackground);

            Point[] pts = new Point[3];

            UtilGraphic.AdjustRectangleWithPadding(ref r, _padding);
            // Right - 1 and Bottom - 1 keep the one-pixel stroke inside the rectangle. The polygon
            // closes from top-right back to bottom-left, so it draws a slope that rises from left
            // to right.
            pts[0] = new Point(r.X, r.Bottom - 1);
            pts[1] = new Point(r.Right - 1, r.Bottom - 1);
            pts[2] = new Point(r.Right - 1, r.Y);
            UtilDrawing.DrawPolygon(g, pts, _crForeground, 1F);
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
