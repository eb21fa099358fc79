using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Factory for creating dialogs
    /// </summary>
    public interface IDialogFactory
    {
        /// <summary>
        /// FetchDialog returns a dialog by name; CreateNewDialog always builds a new one.
        /// </summary>
        Form FetchDialog(string name);
        Form CreateNewDialog(string nameDialog);
    }
}
