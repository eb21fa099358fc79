/*
 * Handler type of IDropDownContent.AskForClose, carrying AskToCloseEventArgs to request closing.
 */
namespace valsaVia.Interface
{
    public delegate void AskToCloseEventHandler(object sender, AskToCloseEventArgs e);
}
