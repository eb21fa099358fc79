using System;
using System.ComponentModel;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// 尺寸图形后面跟随的文字内容输入窗口.
    /// </summary>
    public partial class FormDimensionText : Form
    {
        public FormDimensionText()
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
            _btnSpecialCharSymbol.InitWithSymbols(specialCharSymbols);
        }

        /// <summary>
        /// 获取或设置尺寸图形后面跟随的文字内容.
        /// </summary>
        public string DimensionText
        {
            get
            {
                return _text;
            }

            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// 获取文字阅读顺序.
        /// </summary>
        public TextRightToLeft TextRightToLeft
        {
            // Read-only here; stays Auto until a key down or a symbol insert sets it.
            get
            {
                return _rtl;
            }
        }

        #region 事件响应

        /// <summary>
        /// 确定按钮响应.
        /// </summary>
        /// <param name="sender">
        /// 事件发送者.
        /// </param>
        /// <param name="e">
        /// 事件参数.
        /// </param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK has DialogResult.OK, so the dialog closes after this handler and the text must
            // be taken from the box here. Cancel skips this, leaving DimensionText at the value
            // given before showing.
            CollectDataFromUI();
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
        private void txtBoxDimension_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The form sets no AcceptButton, so Enter is handled here to accept the dialog the
            // same way as OK.
            if (e.KeyChar == '\r')
            {
                CollectDataFromUI();
                DialogResult = DialogResult.OK;
                this.Close();
            }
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
        private void txtBoxDimension_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Runs on KeyDown, before the key's character reaches the box.
                // DecideTextRightToLeft takes no text, so _rtl follows its state at the last key
                // rather than the final content.
                ConfigTextDirection();
            }
            catch (Exception ex)
            {
                // Errors are shown instead of escaping the event handler.
                LogHelper.ShowError(ex);
            }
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
        private void txtBoxDimension_Enter(object sender, EventArgs e)
        {
            try
            {
                // 根据可能改变的文字方向，进行调整
                UtilUI.ConfigTextDirectionOnInput(txtBoxDimension);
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
        private void FormDimensionText_Load(object sender, EventArgs e)
        {
            try
            {
                // Pushes the value set through DimensionText into the box, so DimensionText must
                // be set before the form loads.
                UpdateUI();

                // 在创建控件时， 其父窗口可能还没有创建，所以在这里进行内容刷新
                _btnSpecialCharSymbol.UpdateContent();

                UtilUI.HCenterControls(this, new Control[] { btnOK, btnCancel });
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
                // symbol is only used when TryGetSelectedSymbol returns true; otherwise nothing is
                // inserted.
                if (_btnSpecialCharSymbol.TryGetSelectedSymbol(out symbol))
                {
                    // 插入特殊符号
                    UtilUI.InsertCharToTextBox(txtBoxDimension, symbol);

                    // 当文字在光标处插入后， 就转向到输入框保持输入光标状态
                    txtBoxDimension.Focus();

                    ConfigTextDirection();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        /// <summary>
        /// 配置 UI 文字的方向.
        /// </summary>
        private void ConfigTextDirection()
        {
            // 根据可能改变的文字方向，进行调整
            UtilUI.ConfigTextDirectionOnInput(txtBoxDimension);
            _rtl = UtilUI.DecideTextRightToLeft();
        }

        /// <summary>
        /// 从编辑框中获取数据.
        /// </summary>
        private void CollectDataFromUI()
        {
            // Leading and trailing whitespace is dropped: "  10 mm " becomes "10 mm".
            _text = txtBoxDimension.Text.Trim();
        }

        /// <summary>
        /// 更新数据到 UI. 可以实现国际化.
        /// </summary>
        private void UpdateUI()
        {
            txtBoxDimension.Text = _text;
        }

        #region 数据成员. 为实现国际化这里就不把文字数据定义为常量了.

        /// <summary>
        /// 尺寸图形后面跟随的文字内容.
        /// </summary>
        private string _text = "";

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
