using System;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// A top-level window found on the screen: its handle and its bounds in screen coordinates.
    /// </summary>
    public class WindowInfo
    {
        public WindowInfo()
        {
            WindowHandle = IntPtr.Zero;
            Extent = Rectangle.Empty;
        }

        public WindowInfo(IntPtr windowHandle, Rectangle extent)
        {
            WindowHandle = windowHandle;
            Extent = extent;
        }

        public IntPtr WindowHandle { get; set; }

        public Rectangle Extent { get; set; }
    }
}
