using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Captures the screen as the operation describes and handles the result; true when it was done.
    /// </summary>
    public delegate bool ScreenCaptureOperationDelegate(ScreenCaptureOperation captureOperation);
}
