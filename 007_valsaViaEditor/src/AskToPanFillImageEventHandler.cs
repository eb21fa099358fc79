/*
 * Delegate type for handlers taking a sender and AskToPanFillImageEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToPanFillImageEventHandler(object sender, AskToPanFillImageEventArgs e);
}
