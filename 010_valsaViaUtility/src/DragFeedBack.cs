/*
 * Tracks a mouse drag on one control: Init binds the control, StartDrag captures the mouse and
 * records the start point, DragMove follows the left button, and EndDrag restores capture and
 * reports the offset. All points are clamped to the control's bounds first.
 */
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public class DragFeedBack
    {
        protected int _xStart;
        protected int _yStart;
        protected int _xCur;
        protected int _yCur;
        
        protected Control _ctrl;
        
        /// <summary>
        /// Capture state found at StartDrag; EndDrag puts it back so the drag leaves capture as it
        /// found it.
        /// </summary>
        protected bool _bMouseCapture;

        protected bool _isDragging;
        /// <summary>
        /// StartDrag clears it; DragMove and EndDrag only ever set it, so it stays true after a
        /// drag that moved away and came back.
        /// </summary>
        protected bool _hasMoved;

        public DragFeedBack()
        {
            _isDragging = false;
        }

        public void Init(Control ctrl)
        {
            _ctrl = ctrl;
            _isDragging = false;
        }

        // helpers
        private void ConstrainXY(ref int x, ref int y)
        {
            // Clamps into [0, Width] and [0, Height] inclusive; e.g. with width 100, x = -5
            // becomes 0 and x = 130 becomes 100. With no control bound, points pass through
            // unchanged.
            if (_ctrl != null)
            {
                int w = _ctrl.Width;
                int h = _ctrl.Height;

                if (x <= 0)
                {
                    x = 0;
                }
                if (x >= w)
                {
                    x = w;
                }
                if (y <= 0)
                {
                    y = 0;
                }
                if (y >= h)
                {
                    y = h;
                }
            }
        }

        public virtual void StartDrag(MouseButtons btn, int x, int y)
        {
            // Without a bound control the drag never starts and later moves are ignored.
            if (_ctrl == null)
            {
                return;
            }

            _bMouseCapture = _ctrl.Capture;
            _ctrl.Capture = true;

            ConstrainXY(ref x, ref y);

            _xStart = x;
            _yStart = y;
            _xCur = x;
            _yCur = y;

            _isDragging = true;
            _hasMoved = false;
        }

        /// <summary>
        /// Runs even when no drag started, measuring from the last recorded start point; the delta
        /// uses the clamped end point.
        /// </summary>
        public virtual void EndDrag(MouseButtons btn, int x, int y, ref int xDelta, ref int yDelta)
        {
            if (_ctrl != null)
            {
                _ctrl.Capture = _bMouseCapture;
            }

            ConstrainXY(ref x, ref y);

            xDelta = x - _xStart;
            yDelta = y - _yStart;

            _xCur = x;
            _yCur = y;

            _isDragging = false;

            if (xDelta != 0 || yDelta != 0)
            {
                _hasMoved = true;
            }
        }

        public virtual void DragMove(MouseButtons btn, int x, int y)
        {
            if (!_isDragging)
            {
                return;
            }

            // Moves with any other button are ignored, leaving the current point unchanged.
            if (btn != MouseButtons.Left)
            {
                return;
            }

            ConstrainXY(ref x, ref y);

            _xCur = x;
            _yCur = y;

            if (_xCur != _xStart || _yCur != _yStart)
            {
                _hasMoved = true;
            }
        }

        public virtual void ClickMouse(int x, int y)
        {
        }

        public void GetDelta(out int xDelta, out int yDelta)
        {
            // Offset of the last recorded point from the start; e.g. start (10, 20) and current
            // (25, 15) give (15, -5).
            xDelta = _xCur - _xStart;
            yDelta = _yCur - _yStart;
        }

        public bool IsDragging
        {
            get
            {
                return _isDragging;
            }
        }

        public int XStart
        {
            get
            {
                return _xStart;
            }
        }

        public int YStart
        {
            get
            {
                return _yStart;
            }
        }

        public int XCurrent
        {
            get
            {
                return _xCur;
            }
        }

        public int YCurrent
        {
            get
            {
                return _yCur;
            }
        }

        public bool HasMoved
        {
            get
            {
                return _hasMoved;
            }
        }
    }
}
