/*
 * Delegate type for handlers taking a sender and SplitShapeArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToSplitShapeEventHandler(object sender, SplitShapeArgs e);
}
