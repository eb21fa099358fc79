/*
 * Delegate type for handlers taking a sender and AskToZoomFillImageEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToZoomFillImageEventHandler(object sender, AskToZoomFillImageEventArgs e);
}
