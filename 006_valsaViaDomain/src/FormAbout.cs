/*
 * Builds the about box as labels stacked by the base dialog's AddWide: the name in large bold
 * type, version, build, licence and thanks. Only the OK button is left, and it also answers
 * Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The about box: the program's name, version and build, licence statement and thanks.
    /// </summary>
    internal class FormAbout : SettingsDialogBase
    {
        public FormAbout()
            : base(string.Format(Properties.Resources.FormAbout_Title, SystemEnv.GetInstance().ApplicationName))
        {
            // A 14-point bold font in the form's own font family.
            AddWide(new Label { Text = SystemEnv.GetInstance().ApplicationName, Font = new Font(Font.FontFamily, 14, FontStyle.Bold), AutoSize = true });
            AddWide(new Label { Text = UtilApp.GetCurrentVersionString(), AutoSize = true });
            AddWide(new Label { Text = string.Format(Properties.Resources.FormAbout_Build, UtilApp.GetCurrentBuildVersion()), AutoSize = true });
            // A maximum width of 380 with height 0 wraps long text at 380 pixels and lets it grow
            // downward.
            AddWide(new Label { Text = Properties.Resources.FormAbout_LicenseStatement, AutoSize = true, MaximumSize = new Size(380, 0) });
            AddWide(new Label { Text = Properties.Resources.FormAbout_ThanksTitle, AutoSize = true });
            AddWide(new Label { Text = Properties.Resources.FormAbout_ThanksLetter, AutoSize = true, MaximumSize = new Size(380, 0) });
            _btnCancel.Visible = false;
            CancelButton = _btnOK;
        }
    }
}
