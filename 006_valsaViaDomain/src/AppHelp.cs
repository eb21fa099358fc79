/*
 * Opens a help file through WinForms, parented to one static form that is never shown.
 */
using System.Windows.Forms;

namespace valsaVia.Domain
{
    class AppHelp
    {
        public static void ShowChm(string helpFile)
        {
            Help.ShowHelp(_frmDummy, helpFile);
        }

        private static Form _frmDummy = new Form();
    }
}
