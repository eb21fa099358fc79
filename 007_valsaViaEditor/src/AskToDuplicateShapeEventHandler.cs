/*
 * Delegate type for handlers taking a sender and DuplicateShapeEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToDuplicateShapeEventHandler(object sender, DuplicateShapeEventArgs e);
}
