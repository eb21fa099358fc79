using System;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Interface for providing drop down content for dialog (hosted by the window 
    /// which inherits from DropDownDialogBase)
    /// </summary>
    public interface IDropDownContent
    {
        /// <summary>
        /// Save/update the input data to the content. The control is supposed to
        /// be updated accordingly.
        /// </summary>
        object CurrentData { get; set; }
        /// <summary>
        /// TransientData is read-only and separate from CurrentData, which is the value that gets
        /// saved.
        /// </summary>
        object TransientData { get; }
        event EventHandler DataChanged;
        /// <summary>
        /// Raised when the content wants its hosting drop-down closed.
        /// </summary>
        event AskToCloseEventHandler AskForClose;
    }
}
