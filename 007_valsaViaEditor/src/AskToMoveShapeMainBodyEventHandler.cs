/*
 * Delegate type for handlers taking a sender and MoveShapeMainBodyEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToMoveShapeMainBodyEventHandler(object sender, MoveShapeMainBodyEventArgs e);
}
