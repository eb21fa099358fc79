/*
 * Screen capture and multi-monitor geometry helpers built on Screen and
 * SystemInformation.VirtualScreen. Captures copy the whole virtual desktop, one monitor, or a
 * chosen set of monitors into a 24-bit bitmap whose origin is the top-left corner of the captured
 * area. Monitor indices used by CaptureScreens and CalcScreensExtents refer to the list from
 * GetAllScreensInOrder, sorted top to bottom and then left to right, not to Screen.AllScreens
 * order. The remaining members clamp positions to the virtual desktop, convert client points, find
 * the screen under the cursor and cache the horizontal DPI.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Native;

namespace valsaVia.Utility
{
    /// <summary>
    /// utility class for screen related functions.
    /// </summary>
    public class UtilScreen
    {
        private static object s_syncObj = new object();
        /// <summary>
        /// Zero means not yet measured; ScreenDPI fills it on first read and keeps it for the life
        /// of the process.
        /// </summary>
        private static float s_screenDPI = 0.0f;
        /// <summary>
        /// Returns the object's bitmap.
        /// </summary>
        /// <param name="captureCursor">if set to <c>true</c> [capture cursor].</param>
        public static Bitmap CaptureEntireScreen(bool captureCursor)
        {
            // The virtual screen can start at negative coordinates when a monitor sits left of or
            // above the primary one, e.g. Left -1920. Copying from that origin to bitmap (0,0)
            // shifts every pixel right by 1920.
            Rectangle virtualRect = ScreenExtent;
            int nWidth = Math.Abs(virtualRect.Width);
            int nHeight = Math.Abs(virtualRect.Height);
            Bitmap bnBuffer = new Bitmap(nWidth, nHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g1 = Graphics.FromImage(bnBuffer))
            {
                g1.CopyFromScreen(virtualRect.Left, virtualRect.Top, 0, 0, virtualRect.Size, CopyPixelOperation.SourceCopy);
                if(captureCursor)
                {
                    // The negated origin is the offset from screen to bitmap coordinates, the same
                    // shift applied to the copied pixels.
                    APICursor.DrawCurrentCursor(g1, -virtualRect.Left, -virtualRect.Top);
                }
            }
            return bnBuffer;
        }

        /// <summary>
        /// Returns the object's bitmap.
        /// </summary>
        /// <param name="screen">The screen.</param>
        /// <param name="captureCursor">if set to <c>true</c> [capture cursor].</param>
        public static Bitmap CaptureScreen(Screen screen, bool captureCursor)
        {
            if(null == screen)
            {
                // A null screen means capture the whole virtual desktop.
                return CaptureEntireScreen(captureCursor);
            }
            int nWidth = screen.Bounds.Width;
            int nHeight = screen.Bounds.Height;
            Bitmap bnBuffer = new Bitmap(nWidth, nHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g1 = Graphics.FromImage(bnBuffer))
            {
                g1.CopyFromScreen(screen.Bounds.Left, screen.Bounds.Top, 0, 0, screen.Bounds.Size, CopyPixelOperation.SourceCopy);
                if (captureCursor)
                {
                    APICursor.DrawCurrentCursor(g1, -screen.Bounds.Left, -screen.Bounds.Top);
                }
            }
            return bnBuffer;
        }

        /// <summary>
        /// Returns the object's bitmap.
        /// </summary>
        /// <param name="indexScreens">the screen index for capture.</param>
        public static Bitmap CaptureScreens(List<int> indexScreens, bool captureCursor=false)
        {
            // A null or empty index list means capture every screen.
            if (null == indexScreens || indexScreens.Count <= 0)
            {
                return CaptureEntireScreen(captureCursor);
            }

            List<Screen> allScreens = GetAllScreensInOrder();
            // The extent is the bounding box of the chosen monitors, so the bitmap also covers any
            // gap between them; pixels in such a gap are not copied from the screen.
            Rectangle rectExt = CalcScreensExtents(indexScreens, allScreens);
            int nWidth = rectExt.Width;
            int nHeight = rectExt.Height;
            // CalcScreensExtents returns an empty rectangle when no index names an existing
            // screen, so that case also falls back to the full desktop.
            if (nWidth <= 0 || nHeight <= 0)
            {
                return CaptureEntireScreen(captureCursor);
            }

            Bitmap bnBuffer = new Bitmap(nWidth, nHeight, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics g1 = Graphics.FromImage(bnBuffer))
            {
                int iCnt = indexScreens.Count;
                for (int i = 0; i < iCnt; i++)
                {
                    // Invalid indices are skipped here just as in CalcScreensExtents.
                    int index = indexScreens[i];
                    Screen screen = GetScreenByIndex(allScreens, index);
                    if (null != screen)
                    {
                        // Each monitor is placed at its offset from the extent's corner. Example:
                        // screens (0,0,1920,1080) and (1920,0,1280,1024) give extent
                        // (0,0,3200,1080), and the second is drawn at x 1920.
                        g1.CopyFromScreen(screen.Bounds.Left, screen.Bounds.Top,
                            screen.Bounds.X - rectExt.X, screen.Bounds.Y - rectExt.Y, screen.Bounds.Size, CopyPixelOperation.SourceCopy);
                    }
                }
            }
            return bnBuffer;
        }

        /// <summary>
        /// Gets all screens, sorted by screen index.
        /// </summary>
        /// <returns></returns>
        public static List<Screen> GetAllScreensInOrder()
        {
            List<Screen> rtnList = new List<Screen>();
            Screen[] allScreens = Screen.AllScreens;
            {
                int iCnt = allScreens == null ? 0 : allScreens.Length;
                for (int i = 0; i < iCnt; i++)
                {
                    rtnList.Add(allScreens[i]);
                }
            }
            // Sorting numbers screens by layout: first by Top, then by Left when tops are equal,
            // so index 0 is the uppermost, leftmost monitor.
            rtnList.Sort(AscendCompareScreenLocation);
            return rtnList;
        }

        /// <summary>
        /// Calc the screen rectangle extent.
        /// </summary>
        /// <param name="indexScreens">the screen index.</param>
        /// <returns></returns>
        public static Rectangle CalcScreensExtents(List<int> indexScreens)
        {
            // Builds a fresh sorted list on each call, so indices follow the current monitor
            // layout.
            List<Screen> allScreens = GetAllScreensInOrder();
            return CalcScreensExtents(indexScreens, allScreens);
        }

        /// <summary>
        /// Calc the all screen rectangle extent.
        /// </summary>
        /// <returns>all screen extent.</returns>
        public static Rectangle CalcScreensExtents()
        {
            // Unlike the index overload, this unions every screen in Screen.AllScreens order; the
            // order does not change the union.
            return CalcScreensExtents(Screen.AllScreens); 
        }

        /// <summary>
        /// Get the window under current mouse point.
        /// </summary>
        /// <returns></returns>
        public static Screen GetScreenUnderCursor()
        {
            Screen screen = Screen.FromPoint(Cursor.Position);
            // Falling back to the primary screen means callers do not need their own null check.
            if (null == screen)
            {
                screen = Screen.PrimaryScreen;
            }
            return screen;
        }

        /// <summary>
        /// Transform the control local position to screen position.
        /// </summary>
        /// <param name="control">the control</param>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        public static void ClientToScreen(System.Windows.Forms.Control control, ref int x, ref int y)
        {
            // A null control leaves x and y untouched.
            if (null != control)
            {
                Point pt = control.PointToScreen(new Point(x, y));
                x = pt.X;
                y = pt.Y;
            }
        }

        /// <summary>
        /// adjust the control window position to be showed in the screen. not go out the screen.
        /// </summary>
        /// <param name="x">the x position.</param>
        /// <param name="y">the y position/</param>
        /// <param name="controlWidth">the control width. </param>
        /// <param name="controlHeight">the control height.</param>
        /// <returns>true if the target control need adjust.</returns>
        public static bool AdjustControlPositionWithinScreen(ref int x, ref int y, int controlWidth, int controlHeight)
        {
            bool bAdjust = false;
            Rectangle rcScreen = UtilScreen.ScreenExtent;
            // Clamps against the bounding box of all monitors, not the monitor the point is on, so
            // a position in a gap between monitors of unequal size passes unchanged.
            if (x + controlWidth > rcScreen.Right)
            {
                x = rcScreen.Right - controlWidth;
                bAdjust = true;
            }
            // Left and top are checked after right and bottom, so a control larger than the
            // desktop ends pinned to the left or top edge. Example with Left 0 and Right 1920:
            // width 300 at x 1800 becomes 1620; width 2000 gives -80 and then 0.
            if (x < rcScreen.Left)
            {
                x = rcScreen.Left;
                bAdjust = true;
            }
            if (y + controlHeight > rcScreen.Bottom)
            {
                y = rcScreen.Bottom - controlHeight;
                bAdjust = true;
            }
            if (y < rcScreen.Top)
            {
                y = rcScreen.Top;
                bAdjust = true;
            }
            return bAdjust;
        }


        /// <summary>
        /// Property: GetScreenExtent
        /// </summary>
        public static Rectangle ScreenExtent
        {
            get
            {
                return new Rectangle(SystemInformation.VirtualScreen.X,
                                     SystemInformation.VirtualScreen.Y,
                                     SystemInformation.VirtualScreen.Width,
                                     SystemInformation.VirtualScreen.Height);
            }
        }

        /// <summary>
        /// Property: Return the screen DPI.
        /// </summary>
        public static float ScreenDPI
        {
            get
            {
                // The lock makes concurrent first readers measure only once; the cached value is
                // read after leaving it.
                lock (s_syncObj)
                {
                    if (s_screenDPI <= 0.0f)
                    {
                        UpdateScreenDPI();
                    }
                }
                return s_screenDPI;
            }
        }


        /// <summary>
        /// Property: Is Multi-screen environment.
        /// </summary>
        public static bool IsMultiScreen
        {
            get
            {
                Screen[] arrScreens = Screen.AllScreens;
                bool bMultiScreen = (null != arrScreens && arrScreens.Length > 1);
                return bMultiScreen;
            }
        }

        /// <summary>
        /// sort compare screen location, used for AllScreens' screen index sort.
        /// </summary>
        public static int AscendCompareScreenLocation(Screen item0, Screen item1)
        {
            // A null first argument sorts before any second one, and two nulls compare equal.
            if (null == item0)
            {
                if (null == item1)
                {
                    return 0;
                }
                return -1;
            }
            // Example: tops 0 and -1080 put the upper screen first; equal tops with lefts 1920 and
            // 0 put left 0 first; equal Top and Left return 0.
            if (item0.Bounds.Top < item1.Bounds.Top)
            {
                return -1;
            }
            else if (item0.Bounds.Top == item1.Bounds.Top)
            {
                if (item0.Bounds.Left < item1.Bounds.Left)
                {
                    return -1;
                }
                else if (item0.Bounds.Left == item1.Bounds.Left)
                {
                    return 0;
                }
            }
            return 1;
        }

        #region ----Internal Function-----
        private static Rectangle CalcScreensExtents(List<int> indexScreens, List<Screen> allScreens)
        {
            Rectangle rtnValue = new Rectangle();
            bool bFirst = true;
            int iCnt = indexScreens == null ? 0 : indexScreens.Count;
            if (iCnt <= 0)
            {
                // An empty Rectangle signals that nothing was selected; CaptureScreens tests its
                // size.
                return rtnValue;
            }
            for (int i = 0; i < iCnt; i++)
            {
                int index = indexScreens[i];
                Screen screen = GetScreenByIndex(allScreens, index);
                if (null != screen)
                {
                    Rectangle rcScreen = screen.Bounds;
                    // The extent is seeded from the first valid screen because Rectangle.Union
                    // with the default rectangle would stretch it to the origin. For example, a
                    // lone screen at (1920,0) would grow to start at x 0.
                    if (bFirst)
                    {
                        rtnValue = rcScreen;
                    }
                    else
                    {
                        rtnValue = Rectangle.Union(rtnValue, rcScreen);
                    }
                    bFirst = false;
                }
            }
            return rtnValue;
        }

        /// <summary>
        /// Same union as above over an array of screens, skipping null entries; with no screens it
        /// returns an empty Rectangle.
        /// </summary>
        private static Rectangle CalcScreensExtents(Screen[] screens)
        {
            Rectangle rtnValue = new Rectangle();
            bool bFirst = true;
            int iCnt = screens == null ? 0 : screens.Length;
            if (iCnt <= 0)
            {
                return rtnValue;
            }
            for (int i = 0; i < iCnt; i++)
            {
                Screen screen = screens[i];
                if (null != screen)
                {
                    Rectangle rcScreen = screen.Bounds;
                    if (bFirst)
                    {
                        rtnValue = rcScreen;
                    }
                    else
                    {
                        rtnValue = Rectangle.Union(rtnValue, rcScreen);
                    }
                    bFirst = false;
                }
            }
            return rtnValue;
        }

        private static Screen GetScreenByIndex(List<Screen> allScreens, int index)
        {
            int iCnt = allScreens == null ? 0 : allScreens.Count;
            // Out-of-range indices, negative ones included, give null so callers can skip them.
            if (index >= 0 && index < iCnt)
            {
                return allScreens[index];
            }
            return null;
        }

        private static void UpdateScreenDPI()
        {
            // A Graphics for the null window handle draws on the desktop, and its DpiX is the
            // horizontal screen DPI; only the X value is kept.
            using (Graphics g1 = Graphics.FromHwnd(IntPtr.Zero))
            {
                s_screenDPI = g1.DpiX;
            }
        }
        #endregion ----Internal Function-----
    }
}
