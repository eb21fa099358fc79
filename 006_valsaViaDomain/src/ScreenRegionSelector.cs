using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Chooses a region of the screen still for a capture: a left click sets one corner, the
    /// region follows the cursor and a second click sets the other corner; with a fixed size the region follows the cursor and a click places it; with
    /// windows the window under the cursor is offered and a click takes it.
    /// </summary>
    internal class ScreenRegionSelector : ScreenOperator
    {
        private readonly Size _fixedSize;
        private readonly List<Rectangle> _windows;
        private Point? _dragStart;
        private Rectangle _region = Rectangle.Empty;

        public ScreenRegionSelector()
            : this(Size.Empty, null)
        {
        }

        public ScreenRegionSelector(Size fixedSize, List<Rectangle> windows)
        {
            _fixedSize = fixedSize;
            _windows = windows;
        }

        /// <summary>
        /// The chosen region, in coordinates of the still.
        /// </summary>
        public Rectangle Region
        {
            get { return _region; }
        }

        public override void OnMouseMoved(object sender, MouseEventArgs e)
        {
            _currentPosition = e.Location;
            if (!_fixedSize.IsEmpty)
            {
                _region = new Rectangle(e.X - _fixedSize.Width / 2, e.Y - _fixedSize.Height / 2, _fixedSize.Width, _fixedSize.Height);
            }
            else if (_windows != null && !_dragStart.HasValue)
            {
                _region = FindWindowAt(e.Location);
            }
            else if (_dragStart.HasValue)
            {
                _region = MakeRectangle(_dragStart.Value, e.Location);
            }
            _host.RedrawImage();
        }

        /// <summary>
        /// The smallest window holding the point (windows lie over each other).
        /// </summary>
        private Rectangle FindWindowAt(Point p)
        {
            Rectangle found = Rectangle.Empty;
            foreach (Rectangle r in _windows)
            {
                if (r.Contains(p) && (found.IsEmpty || r.Width * r.Height < found.Width * found.Height))
                {
                    found = r;
                }
            }
            return found;
        }

        public override void OnMouseClicked(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _region = Rectangle.Empty;
                AskToFinish(false);
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (_dragStart.HasValue)
            {
                _region = MakeRectangle(_dragStart.Value, e.Location);
                _dragStart = null;
            }
            else if (_fixedSize.IsEmpty && (_windows == null || FindWindowAt(e.Location).IsEmpty))
            {
                // First corner of a region drawn by two clicks.
                _dragStart = e.Location;
                _region = new Rectangle(e.Location, Size.Empty);
                return;
            }
            else if (!_fixedSize.IsEmpty)
            {
                _region = new Rectangle(e.X - _fixedSize.Width / 2, e.Y - _fixedSize.Height / 2, _fixedSize.Width, _fixedSize.Height);
            }
            else if (_windows != null)
            {
                _region = FindWindowAt(e.Location);
            }
            if (_region.Width > 0 && _region.Height > 0)
            {
                AskToFinish(true);
            }
        }

        public override void DrawOverlay(Graphics g)
        {
            if (_region.Width > 0 && _region.Height > 0)
            {
                using (Pen pen = new Pen(Color.Red, 2))
                {
                    g.DrawRectangle(pen, _region);
                }
            }
            else
            {
                DrawCross(g, _currentPosition, Color.Red);
            }
        }

        private static Rectangle MakeRectangle(Point a, Point b)
        {
            return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }
    }
}
