/*
 * Runs a fixed dialog where the user types one line of text, can insert special symbols from a
 * split button, and the dialog tracks the text reading direction. A caller passes symbol settings
 * to Init, may preset InputText and TextRightToLeft, then shows the form. Only the OK click copies
 * the trimmed box text into _strText, so after Cancel InputText still returns its earlier value.
 * Key presses and symbol insertions both run ConfigTextDirection, and load and resize keep OK and
 * Cancel centered in the bottom panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// 输入文字窗口.
    /// </summary>
    public partial class FormInputText : Form
    {
        public FormInputText()
        {
            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// 初始化成员.
        /// </summary>
        private void InitMembers()
        {
        }

        /// <summary>
        /// 初始化.
        /// </summary>
        /// <param name="specialCharSymbols">
        /// 特殊符号数据. null 表示配置无效.
        /// </param>
        public void Init(ISpecialCharSymbolSettings specialCharSymbols)
        {
            // The load handler later calls UpdateContent on this same button, so settings passed
            // here before the form is shown are in place for that refresh.
            _btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
        }

        /// <summary>
        /// 获取和设置编辑框中的文字.
        /// </summary>
        public string InputText
        {
            get
            {
                return _strText;
            }

            set
            {
                _strText = value;
                // Writes the box as well as the field, so a preset value is shown for editing and
                // is also what InputText returns if the user cancels.
                txtEdit.Text = value;
            }
        }

        /// <summary>
        /// 获取和设置文字阅读顺序.
        /// </summary>
        public TextRightToLeft TextRightToLeft
        {
            get
            {
                return _rtl;
            }

            set
            {
                // Only stores the value; the box direction is not changed here, and the next key
                // press or symbol insert overwrites it.
                _rtl = value;
            }
        }

        #region 事件响应

        /// <summary>
        /// Runs on the OK click, before the dialog closes with the OK result set on btnOK. Trim
        /// drops outer spaces, so "  ab " becomes "ab".
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            _strText = txtEdit.Text.Trim();
        }

        /// <summary>
        /// 输入框的按键消息响应.
        /// </summary>
        /// <param name="sender">
        /// 事件发送者.
        /// </param>
        /// <param name="e">
        /// 事件参数.
        /// </param>
        private void txtEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs on every key down, including keys that add no text; errors are shown through
            // LogHelper instead of escaping the event.
            try
            {
                ConfigTextDirection();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 配置 UI 文字的方向.
        /// </summary>
        private void ConfigTextDirection()
        {
            // 根据可能改变的文字方向，进行调整
            UtilUI.ConfigTextDirectionOnInput(txtEdit);
            _rtl = UtilUI.DecideTextRightToLeft();
        }

        /// <summary>
        /// 输入框获得焦点时进行的处理.
        /// </summary>
        /// <param name="sender">
        /// 事件发送者.
        /// </param>
        /// <param name="e">
        /// 事件参数.
        /// </param>
        private void txtEdit_Enter(object sender, EventArgs e)
        {
            // Unlike ConfigTextDirection this leaves _rtl unchanged, so focusing the box alone
            // does not change TextRightToLeft.
            try
            {
                // 根据可能改变的文字方向，进行调整
                UtilUI.ConfigTextDirectionOnInput(txtEdit);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 窗口装载事件响应.
        /// </summary>
        /// <param name="sender">
        /// 事件发送者.
        /// </param>
        /// <param name="e">
        /// 事件参数.
        /// </param>
        private void FormInputText_Load(object sender, EventArgs e)
        {
            try
            {
                // 在创建控件时， 其父窗口可能还没有创建，所以在这里进行内容刷新
                _btnSpecialCharSymbol.UpdateContent();

                // OK and Cancel are children of pnlBottom, so they are centered within the panel,
                // not the form.
                UtilUI.HCenterControls(pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormInputText_Resize(object sender, EventArgs e)
        {
            try
            {
                // Repeats the centering whenever the form size changes.
                UtilUI.HCenterControls(pnlBottom, new Control[] { btnOK, btnCancel });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// 当按钮的选择项发生变化时处理.
        /// </summary>
        /// <param name="sender">
        /// 事件发送者.
        /// </param>
        /// <param name="e">
        /// 事件参数.
        /// </param>
        private void _btnSpecialCharSymbol_DataChanged(object sender, EventArgs e)
        {
            try
            {
                char symbol = '\0';
                // When no symbol is selected nothing is inserted and the direction stays as it
                // was.
                if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out symbol))
                {
                    // 插入特殊符号
                    UtilUI.InsertCharToTextBox(txtEdit, symbol);

                    // 当文字在光标处插入后， 就转向到输入框保持输入光标状态
                    txtEdit.Focus();

                    // An inserted symbol changes the text like a key press, so the direction is
                    // recomputed the same way.
                    ConfigTextDirection();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region 数据成员. 为实现国际化这里就不把文字数据定义为常量了.

        /// <summary>
        /// 输入的字符串.
        /// </summary>
        private string _strText = "";

        /// <summary>
        /// 当前文字的阅读顺序.
        /// </summary>
        private TextRightToLeft _rtl = TextRightToLeft.Auto;

        #endregion

        /// <summary>
        /// 释放窗口资源.
        /// </summary>
        /// <param name="disposing">
        /// 是否也释放托管资源.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
