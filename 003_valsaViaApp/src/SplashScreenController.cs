using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.App
{
    /// <summary>
    /// Shows the splash screen on a thread of its own, so it keeps painting while the main thread does
    /// the start-up work, and passes status texts and the close request on to it.
    /// </summary>
    class SplashScreenController
    {
        private static SplashScreenController _instance;

        private FormSplashScreen _frmSplash;
        private Thread _thread;
        private ManualResetEvent _shown = new ManualResetEvent(false);

        public static SplashScreenController GetInstance()
        {
            lock (typeof(SplashScreenController))
            {
                if (_instance == null)
                {
                    _instance = new SplashScreenController();
                }
            }

            return _instance;
        }

        /// <summary>
        /// Starts the splash thread and returns once the splash window is shown.
        /// </summary>
        public static void ShowSplashScreen(Icon icon, Image imgSplash, string productInfo, Point ptProductInfo, string copyright, Point ptCopyright)
        {
            GetInstance().Show(icon, imgSplash, productInfo, ptProductInfo, copyright, ptCopyright);
        }

        /// <summary>
        /// Fades the splash screen out; does nothing when no splash screen is showing, so it may be
        /// called any number of times.
        /// </summary>
        public static void CloseSplashScreen()
        {
            GetInstance().Close();
        }

        /// <summary>
        /// Posts the text to the splash screen's status line without waiting for it to be drawn.
        /// </summary>
        public void AsyncShowStatus(string strMsg)
        {
            FormSplashScreen frm = _frmSplash;
            if (frm != null && frm.IsFormHandleCreated && !frm.IsDisposed)
            {
                frm.AsyncUpdateStatus(strMsg);
            }
        }

        private void Show(Icon icon, Image imgSplash, string productInfo, Point ptProductInfo, string copyright, Point ptCopyright)
        {
            if (_thread != null)
            {
                return;
            }

            _shown.Reset();
            // Under Mono the first WindowsFormsSynchronizationContext of the process delivers every thread's
            // posts to the thread that made it: make it here, on the UI thread, before the splash thread makes
            // one, so asynchronous completions still arrive once the splash has closed.
            if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            _thread = new Thread(() =>
                {
                    FormSplashScreen frm = new FormSplashScreen(imgSplash);
                    frm.Icon = icon;
                    frm.ProductInfo = productInfo;
                    frm.ProductInfoLocation = ptProductInfo;
                    frm.Copyright = copyright;
                    frm.CopyrightLocation = ptCopyright;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowInTaskbar = false;
                    frm.Shown += (sender, e) => _shown.Set();
                    _frmSplash = frm;
                    Application.Run(frm);
                    _frmSplash = null;
                    frm.Dispose();
                    // Also lets a waiting Show return if the window closed before it was shown.
                    _shown.Set();
                });
            _thread.IsBackground = true;
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            _shown.WaitOne();
        }

        private void Close()
        {
            FormSplashScreen frm = _frmSplash;
            if (_thread == null || frm == null)
            {
                return;
            }

            // Only the first request starts the fade-out; later ones find the thread already cleared.
            _thread = null;
            if (frm.IsFormHandleCreated && !frm.IsDisposed)
            {
                frm.AsyncCloseForm();
            }
        }
    }
}
