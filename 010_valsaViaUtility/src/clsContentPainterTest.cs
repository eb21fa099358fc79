/*
 * Provides three IContentPainter implementations that fill the given rectangle with a horizontal
 * linear gradient from black to red, green or blue. Each class stores a ContentPadding value only
 * so it can be read back, because DrawContent paints all of r without using it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace valsaVia.Utility
{
    class RedBarDrawer: valsaVia.Interface.IContentPainter
    {
        /// <summary>
        /// The Padding struct defaults to all zeros until a caller sets it.
        /// </summary>
        private Padding _padding;
  
        public  void DrawContent(System.Drawing.Graphics g, System.Drawing.Rectangle r)
        {
            Color colorStart = Color.Black;
            Color colorEnd = Color.Red;

            // Horizontal mode puts black at the left edge of r and the end colour at the right
            // edge.
            UtilDrawing.FillRectangleWithLinearGradientBrush(g, r, colorStart, colorEnd, LinearGradientMode.Horizontal);
        }
 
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
    }

    class GreenBarDrawer : valsaVia.Interface.IContentPainter
    {
        private Padding _padding;

        public void DrawContent(System.Drawing.Graphics g, System.Drawing.Rectangle r)
        {
            Color colorStart = Color.Black;
            Color colorEnd = Color.Green;

            // Same gradient as the red drawer, ending in green.
            UtilDrawing.FillRectangleWithLinearGradientBrush(g, r, colorStart, colorEnd, LinearGradientMode.Horizontal);
        }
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
    }


    class BlueBarDrawer : valsaVia.Interface.IContentPainter
    {
        private Padding _padding;

        public void DrawContent(System.Drawing.Graphics g, System.Drawing.Rectangle r)
        {
            Color colorStart = Color.Black;
            Color colorEnd = Color.Blue;

            // Same gradient as the red drawer, ending in blue.
            UtilDrawing.FillRectangleWithLinearGradientBrush(g, r, colorStart, colorEnd, LinearGradientMode.Horizontal);
        }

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
 
    }

}
