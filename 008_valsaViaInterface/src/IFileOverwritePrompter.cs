using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Prompter for alerting if overwriting an existing file
    /// </summary>
    public interface IFileOverwritePrompter
    {
        /// <summary>
        /// Matches a CancelEventArgs handler; setting e.Cancel stops the save dialog closing.
        /// </summary>
        void OnDialogOK(object sender, System.ComponentModel.CancelEventArgs e);
    }
}
