using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The screen tools (colour picker, distance, angle, magnifier): the screen is captured as a
    /// still, shown in a full-screen window and the tool works on it.
    /// </summary>
    internal class ScreenOperationController
    {
        private readonly IWin32Window _owner;
        private readonly ScreenCaptureSettings _captureSettings;
        private readonly ScreenOperationSettings _operationSettings;
        private readonly KnowAboutMsgBoxController _knowAboutMsgBoxController;

        public ScreenOperationController(IWin32Window owner, ScreenCaptureSettings captureSettings,
            ScreenOperationSettings operationSettings, KnowAboutMsgBoxController knowAboutMsgBoxController)
        {
            _owner = owner;
            _captureSettings = captureSettings;
            _operationSettings = operationSettings;
            _knowAboutMsgBoxController = knowAboutMsgBoxController;
        }

        public bool MeasureScreenDistance()
        {
            return RunOperator(new ScreenDistanceMeasurer(_knowAboutMsgBoxController));
        }

        public bool MeasureScreenAngle()
        {
            return RunOperator(new ScreenProtractor(_knowAboutMsgBoxController));
        }

        public bool PickColorOnScreen()
        {
            return RunOperator(new ScreenColorPicker(_knowAboutMsgBoxController, _operationSettings));
        }

        public bool MagnifyScreen()
        {
            return RunOperator(new ScreenMagnifier(_operationSettings));
        }

        /// <summary>
        /// Lets the user click one colour on the screen; empty when cancelled.
        /// </summary>
        public List<Color> PickSingleColor()
        {
            SingleColorPicker picker = new SingleColorPicker(_knowAboutMsgBoxController, _operationSettings);
            if (!RunOperator(picker))
            {
                return new List<Color>();
            }
            return new List<Color>(picker.SelectedColors);
        }

        /// <summary>
        /// Captures the whole screen (with the program's windows minimised for the moment) and
        /// runs the tool on it; true when the tool was finished with OK.
        /// </summary>
        private bool RunOperator(ScreenOperator screenOperator)
        {
            Rectangle bounds = SystemInformation.VirtualScreen;
            Bitmap screen;
            using (new DialogMinimizer(_captureSettings.DialogMinimizedTime, false))
            {
                screen = CaptureScreen(bounds);
            }
            using (screen)
            using (FormScreenOperation frm = new FormScreenOperation(screenOperator))
            {
                frm.StartPosition = FormStartPosition.Manual;
                frm.Bounds = bounds;
                frm.TopMost = true;
                frm.SetScreenImage(screen);
                return frm.ShowDialog(_owner) == DialogResult.OK;
            }
        }

        public static Bitmap CaptureScreen(Rectangle bounds)
        {
            Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            return bmp;
        }
    }
}
