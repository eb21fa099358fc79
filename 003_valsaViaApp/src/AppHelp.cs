/*
 * Shows a help file through Help.ShowHelp, with one shared form that is never displayed as its
 * parent.
 */
using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.App
{
    class AppHelp
    {
        private static Form _frmDummy = new Form();

        public static void ShowChm(string helpFile)
        {
            Help.ShowHelp(_frmDummy, helpFile);
        }
    }
}
