/*
 * Delegate taking a sender and ShapeEventArgs, the same argument type as
 * AskToModifyShapePropertyEventHandler.
 */
namespace valsaVia.Editor
{
    public delegate void AskToDeleteShapeEventHandler(object sender, ShapeEventArgs e);
}
