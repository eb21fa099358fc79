using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Native
{
    /// <summary>
    /// The windows WindowsFinder found, front window first.
    /// </summary>
    public class AllWindows : IEnumerable<WindowInfo>
    {
        private readonly List<WindowInfo> _windows = new List<WindowInfo>();

        public int Count
        {
            get { return _windows.Count; }
        }

        public WindowInfo this[int index]
        {
            get { return _windows[index]; }
        }

        public void Add(WindowInfo window)
        {
            if (window != null)
            {
                _windows.Add(window);
            }
        }

        /// <summary>
        /// Moves every window's extent by dx, dy (e.g. from screen coordinates to coordinates
        /// of the virtual desktop's top-left corner).
        /// </summary>
        public void OffsetWindowBy(int dx, int dy)
        {
            foreach (WindowInfo window in _windows)
            {
                Rectangle r = window.Extent;
                r.Offset(dx, dy);
                window.Extent = r;
            }
        }

        public IEnumerator<WindowInfo> GetEnumerator()
        {
            return _windows.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
