/*
 * Asks the user for one line of text in a fixed-size dialog that has a prompt label, a text box,
 * and OK and Cancel buttons. Cancel closes through its DialogResult. OK closes only after the
 * validator accepts the text. A rejected text shows the validator's message and leaves the dialog
 * open. Exceptions raised in the handlers go to the logger, or to LogHelper when there is no
 * logger.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// A small dialog asking for one line of text: TextTitle is the prompt, TextInput the text.
    /// OK closes the dialog only when the Validator (if any) accepts the text; otherwise its error
    /// is shown and the dialog stays open.
    /// </summary>
    public class FormInputSimpleText : Form
    {
        private ILogger _logger;
        private IInputValidator _validator;

        private Label _lblTitle;
        private TextBox _txtInput;
        private Button _btnOK;
        private Button _btnCancel;

        public FormInputSimpleText(IInputValidator validator)
            : this(LogHelper.GetLogger(), validator)
        {
        }

        public FormInputSimpleText(ILogger logger, IInputValidator validator)
        {
            _logger = logger;
            _validator = validator;
            // The TextTitle and TextInput properties read the controls directly, so the controls
            // must be created here before either property is used.
            InitializeComponent();
        }

        /// <summary>
        /// The prompt above the text box.
        /// </summary>
        public string TextTitle
        {
            get { return _lblTitle.Text; }
            set { _lblTitle.Text = value; }
        }

        public string TextInput
        {
            get { return _txtInput.Text; }
            set { _txtInput.Text = value; }
        }

        /// <summary>
        /// The validator can be replaced after construction. A null validator lets OK accept any
        /// text.
        /// </summary>
        public IInputValidator Validator
        {
            get { return _validator; }
            set { _validator = value; }
        }

        private void InitializeComponent()
        {
            _lblTitle = new Label();
            _txtInput = new TextBox();
            _btnOK = new Button();
            _btnCancel = new Button();
            SuspendLayout();

            _lblTitle.AutoSize = false;
            _lblTitle.Location = new Point(12, 12);
            _lblTitle.Size = new Size(316, 20);
            _lblTitle.Name = "_lblTitle";
            _lblTitle.TextAlign = ContentAlignment.BottomLeft;

            _txtInput.Location = new Point(12, 36);
            _txtInput.Size = new Size(316, 21);
            _txtInput.Name = "_txtInput";
            _txtInput.TabIndex = 0;

            _btnOK.Location = new Point(172, 70);
            _btnOK.Size = new Size(75, 25);
            _btnOK.Name = "_btnOK";
            _btnOK.Text = Properties.Resources.Dialog_OK;
            _btnOK.TabIndex = 1;
            _btnOK.Click += new EventHandler(_btnOK_Click);

            _btnCancel.Location = new Point(253, 70);
            _btnCancel.Size = new Size(75, 25);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Text = Properties.Resources.Dialog_Cancel;
            _btnCancel.TabIndex = 2;
            _btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            ClientSize = new Size(340, 107);
            Controls.Add(_lblTitle);
            Controls.Add(_txtInput);
            Controls.Add(_btnOK);
            Controls.Add(_btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormInputSimpleText";
            Load += new EventHandler(FormInputSimpleText_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Focusing and selecting all of the text means the first keystroke replaces a preset
        /// TextInput.
        /// </summary>
        private void FormInputSimpleText_Load(object sender, EventArgs e)
        {
            try
            {
                ActiveControl = _txtInput;
                _txtInput.SelectAll();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                string strErr;
                // When there is no validator, the text counts as valid. On rejection, DialogResult
                // stays unset, so the dialog remains open with focus back in the text box.
                if (_validator != null && !_validator.IsDataValid(_txtInput.Text, out strErr))
                {
                    UtilMsgBox.ShowWarningMsg(strErr);
                    _txtInput.Focus();
                    return;
                }
                // DialogResult is set before Close so that ShowDialog returns OK to the caller.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private void ShowError(Exception ex)
        {
            if (_logger != null)
            {
                _logger.ShowError(ex);
            }
            else
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
