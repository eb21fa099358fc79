using System;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    /// <summary>
    /// Sent by a drop-down content that wants its host to close it, with the result it closes with.
    /// </summary>
    public class AskToCloseEventArgs : EventArgs
    {
        private DialogResult _result;

        public AskToCloseEventArgs(DialogResult result)
        {
            _result = result;
        }

        public DialogResult Result
        {
            get { return _result; }
        }
    }
}
