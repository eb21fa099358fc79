/*
 * Delegate type for handlers taking a sender and CopyImageRegionEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToCopyImageRegionHandler(object sender, CopyImageRegionEventArgs e);
}
