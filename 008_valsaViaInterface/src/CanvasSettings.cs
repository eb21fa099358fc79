/*
 * Describes a canvas by a bounding rectangle and a background color, with transparency read from
 * and written through the color's alpha. SetSize clamps width and height to at least 1 before
 * writing them into the rectangle. CopyFrom copies the color into the existing SimpleColor
 * instance, while Init replaces that instance.
 */
namespace valsaVia.Interface
{
    using System.Drawing;

    public class CanvasSettings
    {
        public CanvasSettings()
        {
            _box = default(Rectangle);
            _bgColor = new SimpleColor(255, 255, 255);
        }

        private Rectangle _box;
        private SimpleColor _bgColor;

        public Rectangle Box
        {
            get { return _box; }
            set { _box = value; }
        }

        public SimpleColor BackColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        /// <summary>
        /// Reads as transparent only when the background alpha is zero. Setting true makes the
        /// background transparent; setting false makes a transparent background opaque white.
        /// </summary>
        public bool IsTransparent
        {
            get { return _bgColor.Alpha == 0; }
            set
            {
                if (value)
                {
                    _bgColor.CopyFrom(SimpleColor.Transparent);
                }
                else if (_bgColor.Alpha == 0)
                {
                    _bgColor.CopyFrom(new SimpleColor(255, 255, 255));
                }
            }
        }

        public void CopyFrom(CanvasSettings data)
        {
            if (data != null)
            {
                _box = data.Box;
                _bgColor.CopyFrom(data.BackColor);
            }
        }

        /// <summary>
        /// Unlike CopyFrom, this installs a new SimpleColor, so a BackColor reference taken earlier
        /// no longer follows this canvas.
        /// </summary>
        public void Init()
        {
            _bgColor = new SimpleColor(255, 255, 255);
            _box = new Rectangle(0, 0, 0, 0);
        }

        /// <summary>
        /// Non-positive sizes become 1, so SetSize(10, 20, 0, -5) gives a 1 by 1 box at (10, 20).
        /// The fields of _box are set directly because Rectangle is a struct, and the copy the Box
        /// property returns could not be changed this way.
        /// </summary>
        public void SetSize(int x, int y, int width, int height)
        {
            if (width <= 0)
            {
                width = 1;
            }
            if (height <= 0)
            {
                height = 1;
            }

            _box.X = x;
            _box.Y = y;
            _box.Height = height;
            _box.Width = width;
        }

        /// <summary>
        /// Uses the same clamping, but the position is always reset to (0, 0).
        /// </summary>
        public void SetSize(int width, int height)
        {
            if (width <= 0)
            {
                width = 1;
            }
            if (height <= 0)
            {
                height = 1;
            }
            _box.X = 0;
            _box.Y = 0;
            _box.Height = height;
            _box.Width = width;
        }
    }
}
