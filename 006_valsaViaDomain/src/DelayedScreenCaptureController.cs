/*
 * Runs delayed screen captures on behalf of an owner window, and lets the user edit the delay
 * setting. GetDelayedCaptureInput shows a modal dialog filled from the DelayedCapture entry of the
 * AppSettings given at construction, and hands that same entry back to the dialog on OK. The
 * capture methods read DelayedSeconds and DialogMinimizedTime from the settings passed to them,
 * not from the stored AppSettings. Each one creates a DialogMinimizer, shows a countdown and then
 * calls the supplied capture delegate, returning the delegate's result.
 */
#region "using"
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
#endregion

namespace valsaVia.Domain
{
    /// <summary>
    /// To encapsulate delayed screen capture functions
    /// </summary>
    internal class DelayedScreenCaptureController
    {
        #region Constructor
        /// <summary>
        /// Parent window for both the settings dialog and the countdown.
        /// </summary>
        private IWin32Window _owner;
        /// <summary>
        /// Read only by GetDelayedCaptureInput; the capture methods take their settings as a
        /// parameter.
        /// </summary>
        private AppSettings _appSettings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner"></param>
        public DelayedScreenCaptureController(IWin32Window owner, AppSettings appSettings)
        {
            _owner = owner;
            _appSettings = appSettings;
        }
        #endregion

        /// <summary>
        /// Display a dialog to get delayed screen capture setting from user.
        /// </summary>
        /// <returns></returns>
        public bool GetDelayedCaptureInput()
        {
            bool ret = false;
            ScreenCaptureSettings settings = _appSettings.ScreenCaptureSettings;
            using (FormDelayedScreenCapture f = new FormDelayedScreenCapture())
            {
                f.SetData(settings.DelayedCapture);
                // GetData is called and true returned only when the dialog ends with OK; any other
                // result returns false.
                if (f.ShowDialog(_owner) == DialogResult.OK)
                {
                    f.GetData(settings.DelayedCapture);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Capture screen to bitmap
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="screenCaptureDelegate"></param>
        /// <returns></returns>
        public Bitmap CaptureScreenToBitmap(ScreenCaptureSettings settings,
                                                ScreenCaptureOperation captureOperation,
                                                ScreenCaptureToBitmapDelegate screenCaptureDelegate)
        {
            Bitmap capturedImage = null;
            // The countdown and the delegate both run inside this using block, so the minimizer is
            // disposed after the capture returns, or if the delegate or countdown throws.
            using (new DialogMinimizer(settings.DialogMinimizedTime, false))
            {
                // The countdown call comes before the capture, so the delay it shows passes before
                // the delegate runs.
                FormCountDown.ShowCountDown(_owner, settings.DelayedCapture.DelayedSeconds);

                // capture screen
                capturedImage = screenCaptureDelegate(captureOperation);
            }

            return capturedImage;
        }

        /// <summary>
		/// Capture screen fixed region to bitmap
		/// </summary>
		/// <param name="settings"></param>
		/// <param name="screenCaptureDelegate"></param>
		/// <returns></returns>
		public Bitmap CaptureScreenFixedRegionToBitmap(ScreenCaptureSettings settings,
												ScreenCaptureOperation captureOperation,
												Size sz,
                                                FixedSizeScreenCaptureToBitmapDelegate screenCaptureDelegate)
		{
			Bitmap capturedImage = null;
			// Same sequence as CaptureScreenToBitmap, except that sz is forwarded unchanged to the
			// delegate.
			using (new DialogMinimizer(settings.DialogMinimizedTime, false))
			{
				FormCountDown.ShowCountDown(_owner, settings.DelayedCapture.DelayedSeconds);

				// capture screen
				capturedImage = screenCaptureDelegate(captureOperation, sz);
			}

			return capturedImage;
		}

        /// <summary>
        /// Capture screen 
        /// </summary>
        /// <param name="settings"></param>
        /// <param name="screenCaptureDelegate"></param>
        /// <returns></returns>
        public bool CaptureScreen(ScreenCaptureSettings settings,
                                        ScreenCaptureOperation captureOperation,
                                        ScreenCaptureOperationDelegate screenCaptureDelegate)
        {
            bool done = false;
            using (new DialogMinimizer(settings.DialogMinimizedTime, false))
            {
                FormCountDown.ShowCountDown(_owner, settings.DelayedCapture.DelayedSeconds);

                // capture screen
                done = screenCaptureDelegate(captureOperation);
            }

            // Holds the delegate's own result; an exception from the delegate propagates instead
            // of yielding false.
            return done;
        }
    }
}
