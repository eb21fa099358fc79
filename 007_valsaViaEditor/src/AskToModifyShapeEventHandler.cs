/*
 * Delegate type for handlers taking a sender and ModifyShapeEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToModifyShapeEventHandler(object sender, ModifyShapeEventArgs e);
}
