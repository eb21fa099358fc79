/*
 * Wraps one hotkey editor in a fixed dialog. The caller passes current and default settings in
 * with SetData, shows the form, and reads the edits back with GetData once it closes with OK. The
 * OK and Cancel buttons are centred in the bottom panel on load and on every resize. Exceptions in
 * the handlers go to LogHelper.ShowError and do not propagate.
 */
using System;
using System.Data;
using System.Windows.Forms;
using valsaVia.Domain.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// 完成截图热键设置界面。
    /// </summary>
    public partial class FormScreenCaptureHotkeys : Form
    {
        #region 初始化

        public FormScreenCaptureHotkeys()
        {
            InitializeComponent();
            InitMembers();
        }

        void InitMembers()
        {

        }
        #endregion

        #region 公开方法
        /// <summary>
        /// Hands both the settings to edit and the defaults to the embedded control.
        /// </summary>
        public void SetData(HotkeySettings data, HotkeySettings defaultHotkeys)
        {
            _hotkeyControl.SetData(data, defaultHotkeys);
        }
        /// <summary>
        /// Writes the control's current values into the caller's object.
        /// </summary>
        public void GetData(HotkeySettings data)
        {
            _hotkeyControl.GetData(data);
        }

        #endregion

        #region 事件处理

        private void FormScreenCaptureHotkeys_Load(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the control when the form loads, so values given to SetData before
                // showing appear.
                _hotkeyControl.UpdateUI();
                UtilUI.HCenterControls(this.panelBottom, _btnOK, _btnCancel);
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void FormScreenCaptureHotkeys_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(this.panelBottom, _btnOK, _btnCancel);
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer gives _btnOK no DialogResult, so this is the only path that closes
                // with OK. While the control reports an error, a message is shown and the dialog
                // stays open.
                if (_hotkeyControl.HasError)
                {
                    UtilMsgBox.ShowErrorMsg(Resources.FormScreenCaptureHotkeys_ErrInput);
                    return;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception exp)
            {
                LogHelper.ShowError(exp);
            }
        }
        #endregion
    }
}
