/*
 * Outlines a rectangle as a two-colour dashed border. Two pens with the same dash pattern trace
 * the same rectangle, and the second is shifted by one dash so its dashes fill the first one's
 * gaps. Only the colours can change after construction; dash size and pen width stay fixed.
 */
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class DashBoxDrawer
    {
        private Color _cr1;
        private Color _cr2;
        private float _dashSize;
        private float _penWidth;
        private float[] _dashPattern;

        public DashBoxDrawer()
        {
            _cr1 = Color.Red;
            _cr2 = Color.Yellow;
            _dashSize = 5;
            _penWidth = 1;

            // Dash and gap have equal lengths. GDI+ scales them by the pen width, so a width of 1
            // gives 5-pixel dashes and 5-pixel gaps.
            _dashPattern = new float[2];
            _dashPattern[0] = _dashSize;
            _dashPattern[1] = _dashSize;
        }

        public void DrawBox(Graphics g, Rectangle r)
        {
            // Very small boxes get a plain Color1 outline. For example, a 2 by 2 rectangle sums to
            // 4, which is below 5, so it takes the else branch.
            if (r.Width + r.Height >= _dashSize)
            {
                using (Pen p1 = new Pen(_cr1, _penWidth))
                {
                    using (Pen p2 = new Pen(_cr2, _penWidth))
                    {
                        p1.DashPattern = _dashPattern;

                        p2.DashPattern = _dashPattern;
                        // Shifting by one dash length puts Color2 exactly in Color1's gaps, so the
                        // border alternates red and yellow segments by default.
                        p2.DashOffset = _dashSize;

                        g.DrawRectangle(p1, r);
                        g.DrawRectangle(p2, r);
                    }
                }
            }
            else
            {
                using (Pen p = new Pen(_cr1, _penWidth))
                {
                    g.DrawRectangle(p, r);
                }
            }
        }

        /// <summary>
        /// Uses the same logic as the Rectangle overload, for floating-point bounds.
        /// </summary>
        public void DrawBox(Graphics g, RectangleF r)
        {
            if (r.Width + r.Height >= _dashSize)
            {
                using (Pen p1 = new Pen(_cr1, _penWidth))
                {
                    using (Pen p2 = new Pen(_cr2, _penWidth))
                    {
                        p1.DashPattern = _dashPattern;

                        p2.DashPattern = _dashPattern;
                        p2.DashOffset = _dashSize;

                        g.DrawRectangle(p1, r.X, r.Y, r.Width, r.Height);
                        g.DrawRectangle(p2, r.X, r.Y, r.Width, r.Height);
                    }
                }
            }
            else
            {
                using (Pen p = new Pen(_cr1, _penWidth))
                {
                    g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                }
            }            
        }

        public Color Color1
        {
            get
            {
                return _cr1;
            }
            set
            {
                _cr1 = value;
            }
        }

        public Color Color2
        {
            get
            {
                return _cr2;
            }
            set
            {
                _cr2 = value;
            }
        }
    }
}
