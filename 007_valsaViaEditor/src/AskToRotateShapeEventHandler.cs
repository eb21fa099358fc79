/*
 * Delegate type for handlers taking a sender and RotateShapeEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToRotateShapeEventHandler(object sender, RotateShapeEventArgs e);
}
