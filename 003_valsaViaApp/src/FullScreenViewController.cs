/*
 * Opens a modal view of the picture that covers the whole screen holding the main form, then makes
 * the cursor visible again however the dialog ends.
 */
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.App
{
    /// <summary>
    /// 全屏查看图片
    /// </summary>
    public class FullScreenViewController
    {
        private Form _frmMain;
        private IPicBox _picBox;
        private IPicDocument _picDoc;

        public FullScreenViewController(Form frmMain, IPicBox picBox, IPicDocument picDoc)
        {
            _frmMain = frmMain;
            _picBox = picBox;
            _picDoc = picDoc;
        }

        public void ShowImage()
        {
            try
            {
                using (FormFullScreenView frmView = new FormFullScreenView(_picBox, _picDoc))
                {
                    // The bounds are set before ShowDialog starts the modal loop, so they apply
                    // when the window first appears.
                    SetFullScreenForForm(frmView);

                    frmView.ShowDialog(_frmMain);
                }
            }
            finally
            {
                // Sits in finally so the cursor is shown again even if building or showing the
                // view throws.
                Cursor.Show();
            }
        }

        private void SetFullScreenForForm(Form frm)
        {
            // Picks the monitor with the largest share of the main form. Bounds covers that whole
            // screen, taskbar included, unlike WorkingArea.
            Screen scr = Screen.FromControl(_frmMain);
            System.Drawing.Rectangle rect = scr.Bounds;

            frm.Left = rect.Left;
            frm.Top = rect.Top;
            frm.Width = rect.Width;
            frm.Height = rect.Height;
        }
    }
}
