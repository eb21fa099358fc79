/*
 * Delegate type for handlers taking a sender and ChangeFontSizeArgs.
 */
namespace valsaVia.Editor
{
    public delegate void AskToChangeFontSizeEventHandler(object sender, ChangeFontSizeArgs e);
}
