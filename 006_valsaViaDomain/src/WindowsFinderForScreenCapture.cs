/*
 * Gathers windows for screen capture by passing itself as the checker to a WindowsFinder, then
 * shifting results so coordinates start at the virtual screen's top-left corner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Native;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class WindowsFinderForScreenCapture : IWindowChecker
    {
        IWin32Window _owner = null;
        Rectangle _screenExtent;
        IntPtr _ownerWindowHandle;

        public WindowsFinderForScreenCapture(IWin32Window owner)
        {
            _owner = owner;
        }

        public AllWindows FindWindows()
        {
            // Caches the screen extent that IsWindowOK tests against, so it must run before the
            // search.
            PrepareForWindowSearch();
            AllWindows ret = (new WindowsFinder()).FindWindows(this);
            int left = SystemInformation.VirtualScreen.Left;
            int top = SystemInformation.VirtualScreen.Top;
            // Negating the origin shifts windows; with Left at -1920, every window moves right by
            // 1920.
            ret.OffsetWindowBy(-left, -top);
            return ret;
        }
        void PrepareForWindowSearch()
        {
            _ownerWindowHandle = _owner.Handle;
            _screenExtent = UtilScreen.ScreenExtent;
        }

        public bool IsWindowOK(WindowInfo window)
        {
            if (window == null)
            {
                return false;
            }
            if (!NativeProxy.IsWindowVisible(window.WindowHandle))
            {
                return false;
            }
            Rectangle rc = window.Extent;
            // Only windows with both sides at most one pixel are dropped; a 1 by 300 window
            // passes.
            if (rc.Width <= 1 && rc.Height <= 1)
            {
                return false;
            }
            if (!rc.IntersectsWith(_screenExtent))
            {
                return false;
            }
            return true;
        }

    }
}
