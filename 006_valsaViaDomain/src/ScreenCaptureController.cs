using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Native;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Screen captures: the entire screen, a region, a region of fixed size, a window, a region to
    /// the clipboard, a delayed capture and a repeat of the last one. The program's windows are
    /// minimised for the moment of the capture; the picture gets the watermarks when the settings
    /// ask for it and becomes the new image of the editor.
    /// </summary>
    internal class ScreenCaptureController
    {
        private readonly IWin32Window _owner;
        private readonly IDomainController _domainController;
        private readonly ExternalAppController _externalAppController;
        private readonly AppSettings _appSettings;
        private readonly IWatermarkCollection _watermarks;
        private readonly KnowAboutMsgBoxController _knowAboutMsgBoxController;

        public ScreenCaptureController(IWin32Window owner, IDomainController domainController,
            ExternalAppController externalAppController, AppSettings appSettings, IWatermarkCollection watermarks,
            KnowAboutMsgBoxController knowAboutMsgBoxController)
        {
            _owner = owner;
            _domainController = domainController;
            _externalAppController = externalAppController;
            _appSettings = appSettings;
            _watermarks = watermarks;
            _knowAboutMsgBoxController = knowAboutMsgBoxController;
        }

        private ScreenCaptureSettings Settings
        {
            get { return _appSettings.ScreenCaptureSettings; }
        }

        public bool CaptureEntireScreen()
        {
            ScreenCaptureOperation op = new ScreenCaptureOperation();
            op.CaptureType = ScreenCaptureType.Multiple;
            op.SetCaptureAllScreens();
            return CaptureToEditor(op, CaptureToBitmap(op));
        }

        public bool CaptureScreenRegion()
        {
            Rectangle region;
            Bitmap bmp = SelectAndCapture(new ScreenRegionSelector(), out region);
            return CaptureToEditor(RegionOperation(region), bmp);
        }

        public bool CaptureScreenFixedRegion()
        {
            Rectangle region;
            Size size = new Size(Settings.FixedRegion.Width, Settings.FixedRegion.Height);
            Bitmap bmp = SelectAndCapture(new ScreenRegionSelector(size, null), out region);
            return CaptureToEditor(RegionOperation(region), bmp);
        }

        /// <summary>
        /// Offers the windows on the screen; where none can be found the region is drawn.
        /// </summary>
        public bool CaptureScreenWindow()
        {
            List<Rectangle> windows = new List<Rectangle>();
            Form owner = _owner as Form;
            if (owner != null)
            {
                foreach (WindowInfo window in new WindowsFinderForScreenCapture(owner).FindWindows())
                {
                    windows.Add(window.Extent);
                }
            }
            Rectangle region;
            Bitmap bmp = SelectAndCapture(new ScreenRegionSelector(Size.Empty, windows.Count > 0 ? windows : null), out region);
            return CaptureToEditor(RegionOperation(region), bmp);
        }

        public bool CaptureScreenRegionToClipboard()
        {
            Rectangle region;
            // Not disposed: the clipboard keeps the bitmap and reads it when asked (Mono reads it late).
            Bitmap bmp = SelectAndCapture(new ScreenRegionSelector(), out region);
            {
                if (bmp == null)
                {
                    return false;
                }
                Clipboard.SetImage(bmp);
            }
            _appSettings.ScreenCaptureOperation.CopyFrom(RegionOperation(region));
            return true;
        }

        /// <summary>
        /// Asks for the delay, counts it down and captures the entire screen.
        /// </summary>
        public bool DelayedCapture()
        {
            DelayedScreenCaptureController delayed = new DelayedScreenCaptureController(_owner, _appSettings);
            if (!delayed.GetDelayedCaptureInput())
            {
                return false;
            }
            ScreenCaptureOperation op = new ScreenCaptureOperation();
            op.CaptureType = ScreenCaptureType.Multiple;
            op.SetCaptureAllScreens();
            Bitmap bmp = delayed.CaptureScreenToBitmap(Settings, op, CaptureScreen);
            return CaptureToEditor(op, bmp);
        }

        /// <summary>
        /// The last capture again: the same region, or the entire screen.
        /// </summary>
        public bool RepeatLastCapture()
        {
            ScreenCaptureOperation op = new ScreenCaptureOperation();
            op.CopyFrom(_appSettings.ScreenCaptureOperation);
            if (op.CaptureType == ScreenCaptureType.None)
            {
                return CaptureEntireScreen();
            }
            return CaptureToEditor(op, CaptureToBitmap(op));
        }

        private static ScreenCaptureOperation RegionOperation(Rectangle region)
        {
            ScreenCaptureOperation op = new ScreenCaptureOperation();
            op.CaptureType = ScreenCaptureType.Region;
            op.Region = region;
            return op;
        }

        /// <summary>
        /// Captures with the program's windows minimised for the moment.
        /// </summary>
        private Bitmap CaptureToBitmap(ScreenCaptureOperation op)
        {
            using (new DialogMinimizer(Settings.DialogMinimizedTime, false))
            {
                return CaptureScreen(op);
            }
        }

        /// <summary>
        /// The region of the operation (in virtual screen coordinates from its top left), or
        /// the whole virtual screen.
        /// </summary>
        public static Bitmap CaptureScreen(ScreenCaptureOperation op)
        {
            Rectangle screen = SystemInformation.VirtualScreen;
            Rectangle bounds = screen;
            if (op != null && op.CaptureType == ScreenCaptureType.Region && op.Region.Width > 0 && op.Region.Height > 0)
            {
                bounds = new Rectangle(op.Region.X + screen.X, op.Region.Y + screen.Y, op.Region.Width, op.Region.Height);
            }
            return ScreenOperationController.CaptureScreen(bounds);
        }

        /// <summary>
        /// Shows the screen still with the selector and cuts out the region chosen; null when
        /// cancelled.
        /// </summary>
        private Bitmap SelectAndCapture(ScreenRegionSelector selector, out Rectangle region)
        {
            region = Rectangle.Empty;
            Rectangle screen = SystemInformation.VirtualScreen;
            using (Bitmap still = CaptureToBitmap(null))
            using (FormScreenOperation frm = new FormScreenOperation(selector))
            {
                frm.StartPosition = FormStartPosition.Manual;
                frm.Bounds = screen;
                frm.TopMost = true;
                frm.SetScreenImage(still);
                if (frm.ShowDialog(_owner) != DialogResult.OK)
                {
                    return null;
                }
                region = Rectangle.Intersect(selector.Region, new Rectangle(Point.Empty, still.Size));
                if (region.Width <= 0 || region.Height <= 0)
                {
                    return null;
                }
                return still.Clone(region, still.PixelFormat);
            }
        }

        /// <summary>
        /// Gives the captured picture the watermarks (when the settings ask for it) and loads it
        /// as the new image; the operation is kept for a repeat.
        /// </summary>
        private bool CaptureToEditor(ScreenCaptureOperation op, Bitmap bmp)
        {
            if (bmp == null)
            {
                return false;
            }
            _appSettings.ScreenCaptureOperation.CopyFrom(op);
            if (Settings.ApplyWatermark && _watermarks != null)
            {
                using (WatermarkInfoGroup group = new WatermarkInfoGroup())
                {
                    group.SetWatermarks(_watermarks.GetAvailableWatermarks());
                    new WatermarkOutputer(_appSettings.BatchWatermarkSettings).ApplyWatermarks(bmp,
                        NewImageFileNameCreator.GenerateScreenCaptureImageName(), group);
                }
            }
            if (!_domainController.CheckSave())
            {
                bmp.Dispose();
                return false;
            }
            return _domainController.LoadScreenCaptureBitmap(bmp);
        }
    }
}
