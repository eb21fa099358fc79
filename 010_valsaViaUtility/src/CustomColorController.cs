/*
 * Opens a colour dialog over an owner window, starting from a sample colour; when the user
 * confirms, the chosen colour is added to the colour list of the environment from
 * SystemEnv.GetInstance() and kept as RecentColor, which starts as black.
 */
using System.Windows.Forms;
using System.Drawing;

namespace valsaVia.Utility
{
    public class CustomColorController
    {
        private IWin32Window _frmOwner;
        private Color _recentColor = Color.Black;

        public CustomColorController(IWin32Window frmOwner)
        {
            _frmOwner = frmOwner;
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK; on cancel nothing is added and
        /// RecentColor keeps its earlier value.
        /// </summary>
        public bool ChooseCustomColor(Color crSample)
        {
            SystemEnv env = SystemEnv.GetInstance();
            ChooseColorDialog chooser = new ChooseColorDialog();
            bool bShowDlg = false;

            chooser.Color = crSample;

            if (chooser.ShowDialog(_frmOwner) == DialogResult.OK)
            {
                Color cr = chooser.Color;
                env.AddColor(cr);
                _recentColor = cr;
                bShowDlg = true;
            }

            return bShowDlg;
        }

        public Color RecentColor
        {
            get { return _recentColor; }
        }
    }
}
