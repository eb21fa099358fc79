/*
 * Delegate taking a sender and ShapeEventArgs, the same argument type as
 * AskToDeleteShapeEventHandler.
 */
namespace valsaVia.Editor
{
    public delegate void AskToModifyShapePropertyEventHandler(object sender, ShapeEventArgs e);
}
