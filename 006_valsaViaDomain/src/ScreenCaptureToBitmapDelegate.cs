using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Captures the screen as the operation describes and returns the captured bitmap (null when nothing was captured).
    /// </summary>
    public delegate Bitmap ScreenCaptureToBitmapDelegate(ScreenCaptureOperation captureOperation);
}
