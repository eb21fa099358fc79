/*
 * A fixed dialog with a heading label, a read-only text box for longer details and one button that
 * closes it. The two text properties write straight to those controls.
 */
using System;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    public partial class FormDisplayInformation : Form
    {
        public FormDisplayInformation() {
            InitializeComponent();
        }

        public string TextTitle {
            get { return _lblInfo.Text; }
            set { _lblInfo.Text = value; }
        }

        public string TextDetails {
            get { return _txtBoxInfo.Text; }
            set { _txtBoxInfo.Text = value; }
        }

        private void FormDisplayInformation_Load(object sender, EventArgs e) {
            try {
                // Centres the single button horizontally in the bottom panel once the form loads.
                UtilUI.HCenterControls(panelBottom, new Control[] { _btnOK });
            }
            catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

    }
}
