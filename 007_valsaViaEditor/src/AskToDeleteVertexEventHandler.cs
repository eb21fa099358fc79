/*
 * Delegate type for handlers taking a sender and DeleteVertexEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToDeleteVertexEventHandler(object sender, DeleteVertexEventArgs e);
}
