/*
 * Delegate type for handlers taking a sender and ResizeShapeEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToResizeShapeEventHandler(object sender, ResizeShapeEventArgs e);
}
