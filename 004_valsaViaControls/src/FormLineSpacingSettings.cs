/*
 * Edits one LineSpacing value in a dialog: standard or manual line spacing, a spacing factor, and
 * spacing before and after paragraphs. SetData loads a value into the form's own _data and shows
 * it in the controls through UpdateUI. Each user edit runs OnDataChanged, which copies the
 * controls back into _data, enables the factor box only for manual spacing, and hands _data to the
 * listener. OK collects the controls once more before the dialog closes, and callers read the
 * result with GetData. The _changedByCode flag tells control events raised by code apart from user
 * edits.
 */
namespace valsaVia.Controls {
    using System;
    using System.Windows.Forms;
    using valsaVia.Interface;
    using valsaVia.Utility;

    /// <summary>
    /// 行间距设置
    /// </summary>
    internal partial class FormLineSpacingSettings : Form {
        /// <summary>
        /// 数据
        /// </summary>
        private LineSpacing _data;
        /// <summary>
        /// 事件处理器
        /// </summary>
        private IDataEventListener _dataEventListener;

        /// <summary>
        /// 数据是否被代码更新
        /// </summary>
        private bool _changedByCode = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormLineSpacingSettings(IDataEventListener dataEventListener) {
            _dataEventListener = dataEventListener;

            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// 初始化成员
        /// </summary>
        private void InitMembers() {
            _data = new LineSpacing();

            // Raising the flag keeps any ValueChanged caused by applying the ranges from reaching
            // OnDataChanged. The finally clears it, so later user edits are reported even if a
            // range call throws.
            _changedByCode = true;
            try {
                // The factor is bounded to 0.1 to 1000.0, so a zero or negative factor cannot be
                // entered.
                UtilUI.SetValueRange(_spinLineSpacingFactor, 0.1, 1000.0);
                
                // Paragraph spacing is given only a lower bound of 0.0.
                UtilUI.SetMaxUnlimitedRange(_spinSpacingBeforeParagraph, 0.0);
                UtilUI.SetMaxUnlimitedRange(_spinSpacingAfterParagraph, 0.0);
            }
            finally {
                _changedByCode = false;
            }
        }

        /// <summary>
        /// 设置要显示或修改的数据
        /// </summary>
        public void SetData(LineSpacing data) {
            // The incoming object goes through CopyFrom into _data instead of replacing the
            // reference, so _data stays the instance handed to the listener. UpdateUI is not
            // wrapped in try here: a value outside a spin box's range makes the
            // NumericUpDown.Value setter throw back to the caller.
            _data.CopyFrom(data);
            UpdateUI();
        }

        /// <summary>
        /// 获得修改的数据
        /// </summary>
        /// <param name="data"></param>
        public void GetData(LineSpacing data) {
            // A null target is ignored without error.
            if (null != data) {
                data.CopyFrom(_data);
            }
        }

        /// <summary>
        /// 从UI上获得数据
        /// </summary>
        private void CollectDataFromUI() {
            // The manual radio button is not read; UseStandardLineSpacing is true only when the
            // standard button is checked.
            _data.UseStandardLineSpacing = _rbLineSpacingStandard.Checked;
            _data.LineSpacingFactor = (double)_spinLineSpacingFactor.Value;
            _data.BeforeParagraphSpacing = (double)_spinSpacingBeforeParagraph.Value;
            _data.AfterParagraphSpacing = (double)_spinSpacingAfterParagraph.Value;
        }

        /// <summary>
        /// 更新UI
        /// </summary>
        private void UpdateUI() {
            // The previous flag is saved and restored rather than reset to false, so a call made
            // while the flag is already raised leaves it raised.
            bool oldChangedByCode = _changedByCode;
            _changedByCode = true;
            try {
                // Both radio buttons are set explicitly. For example, UseStandardLineSpacing false
                // checks manual and unchecks standard.
                _rbLineSpacingStandard.Checked = _data.UseStandardLineSpacing;
                _rbLineSpacingManual.Checked = !_data.UseStandardLineSpacing;
                _spinLineSpacingFactor.Value = (decimal)_data.LineSpacingFactor;
                _spinSpacingBeforeParagraph.Value = (decimal)_data.BeforeParagraphSpacing;
                _spinSpacingAfterParagraph.Value = (decimal)_data.AfterParagraphSpacing;
            }
            finally {
                _changedByCode = oldChangedByCode;
            }
        }

        /// <summary>
        /// 设置一些控件的状态
        /// </summary>
        private void SetControlStatus() {
            // Example: when standard spacing is chosen, the factor box is disabled, but its value
            // stays in _data.
            _spinLineSpacingFactor.Enabled = !_data.UseStandardLineSpacing;
        }

        /// <summary>
        /// 使用当前数据作为行间距的默认设置
        /// </summary>
        private void SaveSettingsAsDefault() {
            // A fresh LineSpacing is sent, so receivers of the settings event get an object
            // separate from _data, which keeps changing with later edits.
            LineSpacing lineSpacing = new LineSpacing();
            lineSpacing.CopyFrom(_data);
            
            SystemEnv.GetInstance().MessageCenter.FireEventUpdateSysSettings(SettingsType.LineSpacing, lineSpacing, this);
        }

        /// <summary>
        /// 窗体被载入时初始化一些数据
        /// </summary>
        private void FormLineSpacingSettings_Load(object sender, EventArgs e) {
            try {
                // Controls are refreshed from whatever SetData stored. Errors, such as a value
                // outside a spin range, are shown through LogHelper instead of stopping the
                // dialog.
                UpdateUI();
                SetControlStatus();

                // Only OK and Cancel are centred in the bottom panel; the save-as-default button
                // keeps its designer position.
                UtilUI.HCenterControls(_panelBottom, new Control[] { _btnOK, _btnCancel } );

            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        /// <summary>
        /// OK按钮被点击
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e) {
            try {
                // OK carries DialogResult.OK, so collecting here leaves _data holding the final
                // control values when the caller calls GetData.
                CollectDataFromUI();
            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        /// <summary>
        /// 数值发生变化
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e) {
            // Control events raised by designer setup, InitMembers or UpdateUI stop here, so
            // loading data does not echo back to the listener.
            if (_changedByCode) {
                return;
            }
            try {
                CollectDataFromUI();
                SetControlStatus();

                // The listener is optional and receives _data itself.
                if (null != _dataEventListener) {
                    _dataEventListener.OnDataChanged(_data);
                }

            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }

        /// <summary>
        /// 将当前设置保存为默认值
        /// </summary>
        private void _btnSaveAsDefault_Click(object sender, EventArgs e) {
            try {
                // Collecting first makes the saved default match what the controls show, even if
                // no change event fired.
                CollectDataFromUI();
                SaveSettingsAsDefault();

            } catch (Exception exp) {
                LogHelper.ShowError(exp);
            }
        }
    }
}
