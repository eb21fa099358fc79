/*
 * Delegate type for handlers taking a sender and MoveShapeEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToMoveShapeEventHandler(object sender, MoveShapeEventArgs e);
}
