using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Base of the HSV slider backgrounds: each column of the bar is one colour of the scale, from
    /// 0 at the left edge to 255 at the right edge.
    /// </summary>
    abstract class HSVBarDrawerBase : IContentPainter
    {
        private Padding _padding;

        public Padding ContentPadding
        {
            get { return _padding; }
            set { _padding = value; }
        }

        public void DrawContent(Graphics g, Rectangle r)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            int span = r.Width > 1 ? r.Width - 1 : 1;
            for (int i = 0; i < r.Width; i++)
            {
                byte position = (byte)(255 * i / span);
                byte red, green, blue;
                GetHSV(position, out byte hue, out byte saturation, out byte value);
                ColorConverter.HSV2RGB(hue, saturation, value, out red, out green, out blue);
                using (Pen pen = new Pen(Color.FromArgb(red, green, blue)))
                {
                    g.DrawLine(pen, r.X + i, r.Y, r.X + i, r.Bottom - 1);
                }
            }
        }

        /// <summary>
        /// The HSV colour shown at a position 0..255 of the bar.
        /// </summary>
        protected abstract void GetHSV(byte position, out byte hue, out byte saturation, out byte value);
    }

    /// <summary>
    /// All hues at full saturation and value.
    /// </summary>
    class HueBarDrawer : HSVBarDrawerBase
    {
        protected override void GetHSV(byte position, out byte hue, out byte saturation, out byte value)
        {
            hue = position;
            saturation = 255;
            value = 255;
        }
    }

    /// <summary>
    /// Saturation from grey to full for the current Hue and Value.
    /// </summary>
    class SaturationBarDrawer : HSVBarDrawerBase
    {
        public byte Hue { get; set; }
        public byte Value { get; set; } = 255;

        protected override void GetHSV(byte position, out byte hue, out byte saturation, out byte value)
        {
            hue = Hue;
            saturation = position;
            value = Value;
        }
    }

    /// <summary>
    /// Value from black to full for the current Hue and Saturation.
    /// </summary>
    class ValueBarDrawer : HSVBarDrawerBase
    {
        public byte Hue { get; set; }
        public byte Saturation { get; set; } = 255;

        protected override void GetHSV(byte position, out byte hue, out byte saturation, out byte value)
        {
            hue = Hue;
            saturation = Saturation;
            value = position;
        }
    }
}
