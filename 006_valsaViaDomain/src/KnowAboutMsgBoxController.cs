using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Shows the hints that explain a tool the first times it is used ("know about" boxes). Each
    /// box has a "do not show again" check; the keys of the boxes the user turned off are kept
    /// in the settings (AppSettings.KnowAboutDialogs).
    /// </summary>
    internal class KnowAboutMsgBoxController
    {
        private readonly AppSettings _appSettings;
        private readonly IWin32Window _owner;
        private static readonly Dictionary<string, Func<string>> s_messages = new Dictionary<string, Func<string>>
        {
            { "MsgBox_CopyImageRegion", () => Properties.Resources.KnowAboutMsgBoxBoxController_CopyImageRegion },
            { "MsgBox_MeasureArea", () => Properties.Resources.KnowAboutMsgBoxBoxController_MeasureArea },
            { "MsgBox_MeasureDistance", () => Properties.Resources.KnowAboutMsgBoxBoxController_MeasureDistance },
            { "MsgBox_SetImageLengthScale", () => Properties.Resources.KnowAboutMsgBoxBoxController_SetLengthScale },
            { "MsgBox_ScreenCaptureGlobalHotkeys", () => Properties.Resources.KnowAboutMsgBoxBoxController_ScreenCaptureGlobalHotkeys },
            { "MsgBox_ScreenColorPicker", () => Properties.Resources.KnowAboutMsgBoxBoxController_ScreenColorPicker },
            { "MsgBox_ScreenDistanceMeasurer", () => Properties.Resources.KnowAboutMsgBoxBoxController_ScreenDistanceMeasurer },
            { "MsgBox_ScreenProtractor", () => Properties.Resources.KnowAboutMsgBoxBoxController_ScreenProtractor },
            { "MsgBox_SimpleScreenColorPicker", () => Properties.Resources.KnowAboutMsgBoxBoxController_SimpleScreenColorPicker },
        };

        public KnowAboutMsgBoxController(AppSettings appSettings, IWin32Window owner)
        {
            _appSettings = appSettings;
            _owner = owner;
        }

        /// <summary>
        /// True when the user has turned the box off.
        /// </summary>
        public bool IsTurnedOff(string msgBoxKey)
        {
            return _appSettings.KnowAboutDialogs.Contains(msgBoxKey);
        }

        /// <summary>
        /// Shows the box unless the user turned it off; returns whether it was shown. An unknown
        /// key has no text and shows nothing.
        /// </summary>
        public bool ShowMsgBoxIfNecessary(string msgBoxKey)
        {
            Func<string> message;
            if (IsTurnedOff(msgBoxKey) || !s_messages.TryGetValue(msgBoxKey, out message))
            {
                return false;
            }
            bool dontShowAgain = ShowMsgBox(message());
            if (dontShowAgain)
            {
                _appSettings.KnowAboutDialogs.AddItem(msgBoxKey);
            }
            return true;
        }

        /// <summary>
        /// The hint with its "do not show again" check; returns the check's state.
        /// </summary>
        private bool ShowMsgBox(string text)
        {
            using (Form frm = new Form())
            using (Label label = new Label())
            using (CheckBox check = new CheckBox())
            using (Button ok = new Button())
            {
                frm.Text = SystemEnv.GetInstance().ApplicationName;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = _owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                frm.MinimizeBox = false;
                frm.MaximizeBox = false;
                frm.ShowInTaskbar = false;
                label.Text = text;
                label.Location = new Point(12, 12);
                // The text wraps at 360 px; Mono's auto-sized label doesn't wrap at its maximum width.
                Size textSize = TextRenderer.MeasureText(text, label.Font, new Size(360, 0), TextFormatFlags.WordBreak);
                label.Size = new Size(360, textSize.Height);
                frm.Controls.Add(label);
                check.Text = Properties.Resources.KnowAboutMsgBoxBoxController_DoNotShowAgain;
                check.AutoSize = true;
                check.Location = new Point(12, 24 + textSize.Height);
                frm.Controls.Add(check);
                ok.Text = Properties.Resources.Dialog_OK;
                ok.DialogResult = DialogResult.OK;
                ok.Location = new Point(297, 20 + textSize.Height);
                frm.Controls.Add(ok);
                frm.AcceptButton = ok;
                frm.ClientSize = new Size(384, 56 + textSize.Height);
                frm.ShowDialog(_owner);
                return check.Checked;
            }
        }
    }
}
