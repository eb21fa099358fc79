/*
 * Delegate type for handlers taking a sender and AddVertexEventArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToAddVertexEventHandler(object sender, AddVertexEventArgs e);
}
