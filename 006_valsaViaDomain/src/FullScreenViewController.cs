/*
 * Shows a picture in a modal full-screen form owned by the main window, using the picture box and
 * document given to the constructor. The form is disposed after it closes, and Cursor.Show runs in
 * the finally block even if the form throws.
 */
using System.Windows.Forms;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class FullScreenViewController
    {
        private IWin32Window _frmOwner;
        private IPicBox _picBox;
        private IPicDocument _picDoc;

        public FullScreenViewController(IWin32Window frmMain, IPicBox picBox, IPicDocument picDoc)
        {
            _frmOwner = frmMain;
            _picBox = picBox;
            _picDoc = picDoc;
        }

        public void ShowImage()
        {
            try
            {
                using (FormFullScreenView frm = new FormFullScreenView(_picBox, _picDoc))
                {
                    // Full-screen setup must happen before ShowDialog, because ShowDialog blocks
                    // until the form closes.
                    UtilForm.SetFullScreenForForm(_frmOwner, frm);
                    frm.ShowDialog(_frmOwner);
                }
            }
            finally
            {
                Cursor.Show();
            }
        }
    }
}
