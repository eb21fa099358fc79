/*
 * Delegate type that captures the screen at a given size and returns a Bitmap.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public delegate Bitmap FixedSizeScreenCaptureToBitmapDelegate(ScreenCaptureOperation captureOperation, Size sz);
}
