/*
 * Property-panel control that edits the font of a shape's text: name, size, bold, italic,
 * underline, strikeout, colour and alpha. It holds two FontSettings, a committed copy filled by
 * CollectData and a preview copy filled by CollectTransientData. UpdateData and Clear set both
 * copies to the same values and redraw the sub-controls through UpdateUI. The font combo, size
 * combo, colour and alpha buttons report committed, preview and unchanged events to the base
 * SettingsControl handlers, while the style buttons report only committed changes. Callers read
 * the results back with GetData and GetTransientData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    ///     字体设定控制项 (property panel): font name, size, style, colour and transparency of the
    ///     selected shape's text. It keeps a committed copy and a preview copy of the settings,
    ///     like FillSettingsControl.
    /// </summary>
    public class FontSettingsControl : SettingsControl
    {
        #region private members

        private FontSettings _data = new FontSettings();
        private FontSettings _dataTransient = new FontSettings();

        private FontChooseController _fntChooseController;
        private FontSizeControl _fntSizeControl;
        private FontStyleControl _fntStyleControl;

        #endregion

        #region initialize

        public FontSettingsControl()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _fntChooseController = new FontChooseController(_comboBoxFont);
            _fntChooseController.DataChanged += OnDataChanged;
            _fntChooseController.TransientDataChanged += OnTransientDataChanged;
            _fntChooseController.DataUnchanged += OnDataUnchanged;

            _fntSizeControl = new FontSizeControl(_comboBoxSize);
            _fntSizeControl.DataChanged += OnDataChanged;
            _fntSizeControl.TransientDataChanged += OnTransientDataChanged;
            _fntSizeControl.DataUnchanged += OnDataUnchanged;

            // FontStyleControl is wired to DataChanged alone, so a style toggle goes straight to a
            // commit with no preview or unchanged event.
            _fntStyleControl = new FontStyleControl(_btnBold, _btnItalic, _btnUnderline, _btnStrikeout);
            _fntStyleControl.DataChanged += OnDataChanged;

            _btnColor.DataChanged += OnDataChanged;
            _btnColor.TransientDataChanged += OnTransientDataChanged;
            _btnColor.DataUnchanged += OnDataUnchanged;

            _btnAlpha.DataChanged += OnDataChanged;
            _btnAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnAlpha.DataUnchanged += OnDataUnchanged;

            _gboxContent.Title = Properties.Resources.FontSettingsControl_Title;
            _toolTip.SetToolTip(_comboBoxFont, Properties.Resources.FontSettingsControl_FontName);
            _toolTip.SetToolTip(_comboBoxSize, Properties.Resources.FontSettingsControl_FontSize);
        }

        private void FontSettingsControl_EnabledChanged(object sender, EventArgs e)
        {
            // Any failure while recolouring the title is logged through LogHelper instead of
            // escaping the event handler.
            try
            {
                _gboxContent.TitleColor = Enabled ? Color.Black : Color.DarkGray;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region implement base class

        protected override void UpdateUI()
        {
            // The previous flag value is kept and restored in finally, so a nested call or an
            // exception does not leave it changed.
            bool tempChangedByCode = _changedByCode;
            _changedByCode = true;
            try
            {
                _fntChooseController.CurrentFontName = _data.Name;
                _fntSizeControl.CurrentFontSize = _data.Size;
                _fntStyleControl.FontStyle = _data.FontStyle;
                UIControlHelper.UpdateColorAndAlphaButtons(_data.Color, _btnColor, _btnAlpha);
            }
            finally
            {
                _changedByCode = tempChangedByCode;
            }
        }

        public override void CollectData()
        {
            // Reads the committed Current values of the sub-controls; the helper merges the colour
            // and alpha buttons into _data.Color.
            _data.Name = _fntChooseController.CurrentFontName;
            _data.Size = _fntSizeControl.CurrentFontSize;
            _data.FontStyle = _fntStyleControl.FontStyle;
            UIControlHelper.CollectColorData(_data.Color, _btnColor, _btnAlpha);
            // The preview starts again from what was just committed.
            _dataTransient.CopyFrom(_data);
        }

        protected override void CollectTransientData()
        {
            _dataTransient.Name = _fntChooseController.TransientFontName;
            _dataTransient.Size = _fntSizeControl.TransientFontSize;
            // The style buttons have a single state, so the preview takes the same FontStyle as
            // the committed data.
            _dataTransient.FontStyle = _fntStyleControl.FontStyle;
            UIControlHelper.CollectTransientColorData(_dataTransient.Color, _btnColor, _btnAlpha);
        }

        public override void Clear()
        {
            // Both copies go back to defaults together, so no stale preview survives a clear.
            _isDirty = false;
            _data.Reset();
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }

        #endregion

        #region public methods

        public void UpdateData(FontSettings data)
        {
            // Both copies take the given values, so the preview starts equal to the committed
            // data.
            _data.CopyFrom(data);
            _dataTransient.CopyFrom(data);
            UpdateUI();
        }

        public void GetData(FontSettings data)
        {
            // A null target is ignored; otherwise the committed values are copied into it.
            if (data != null)
                data.CopyFrom(_data);
        }

        public void GetTransientData(FontSettings data)
        {
            // Differs from GetData's result only between a transient change and the next
            // CollectData, UpdateData or Clear.
            if (data != null)
                data.CopyFrom(_dataTransient);
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // The designer container, which owns the tooltip, is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._gboxContent = new valsaVia.Utility.RibbonGroupBox();
            this._comboBoxFont = new valsaVia.Utility.FontComboBox();
            this._comboBoxSize = new valsaVia.Utility.CustomComboBox();
            this._btnBold = new valsaVia.Utility.RibbonMenuButton();
            this._btnItalic = new valsaVia.Utility.RibbonMenuButton();
            this._btnUnderline = new valsaVia.Utility.RibbonMenuButton();
            this._btnStrikeout = new valsaVia.Utility.RibbonMenuButton();
            this._btnColor = new valsaVia.Utility.SelectColorButton();
            this._btnAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._gboxContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gboxContent
            // 
            this._gboxContent.BackColor = System.Drawing.Color.Transparent;
            this._gboxContent.BorderColor = System.Drawing.Color.DarkGray;
            this._gboxContent.Controls.Add(this._comboBoxFont);
            this._gboxContent.Controls.Add(this._comboBoxSize);
            this._gboxContent.Controls.Add(this._btnBold);
            this._gboxContent.Controls.Add(this._btnItalic);
            this._gboxContent.Controls.Add(this._btnUnderline);
            this._gboxContent.Controls.Add(this._btnStrikeout);
            this._gboxContent.Controls.Add(this._btnColor);
            this._gboxContent.Controls.Add(this._btnAlpha);
            this._gboxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gboxContent.Name = "_gboxContent";
            this._gboxContent.Radius = 0;
            this._gboxContent.Title = Properties.Resources.FontSettingsControl_Title;
            this._gboxContent.TitleBarColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._gboxContent.TitleBarHeight = 18;
            this._gboxContent.TitleColor = System.Drawing.Color.Black;
            this._gboxContent.TitlePositionX = 5;
            // 
            // _comboBoxFont
            // 
            this._comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxFont.Location = new System.Drawing.Point(6, 24);
            this._comboBoxFont.Name = "_comboBoxFont";
            this._comboBoxFont.SampleFontSize = 11;
            this._comboBoxFont.Size = new System.Drawing.Size(168, 21);
            // 
            // _comboBoxSize
            // 
            this._comboBoxSize.Location = new System.Drawing.Point(6, 51);
            this._comboBoxSize.Name = "_comboBoxSize";
            this._comboBoxSize.Size = new System.Drawing.Size(48, 21);
            // 
            // _btnBold, _btnItalic, _btnUnderline, _btnStrikeout: toggle buttons read by FontStyleControl
            // 
            InitStyleButton(this._btnBold, "_btnBold", Properties.Resources.FontSettingsControl_Bold, System.Drawing.FontStyle.Bold, 58);
            InitStyleButton(this._btnItalic, "_btnItalic", Properties.Resources.FontSettingsControl_Italic, System.Drawing.FontStyle.Italic, 80);
            InitStyleButton(this._btnUnderline, "_btnUnderline", Properties.Resources.FontSettingsControl_Underline, System.Drawing.FontStyle.Underline, 102);
            InitStyleButton(this._btnStrikeout, "_btnStrikeout", Properties.Resources.FontSettingsControl_Strikeout, System.Drawing.FontStyle.Strikeout, 124);
            // 
            // _btnColor
            // 
            this._btnColor.BackColor = System.Drawing.Color.Transparent;
            this._btnColor.CurrentColor = System.Drawing.Color.Black;
            this._btnColor.HasColor = true;
            this._btnColor.HasNoColorOption = false;
            this._btnColor.Location = new System.Drawing.Point(6, 78);
            this._btnColor.Name = "_btnColor";
            this._btnColor.Size = new System.Drawing.Size(36, 22);
            this._btnColor.UseVisualStyleBackColor = true;
            // 
            // _btnAlpha
            // 
            this._btnAlpha.AlphaValue = ((byte)(255));
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.Location = new System.Drawing.Point(46, 78);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Size = new System.Drawing.Size(36, 22);
            this._btnAlpha.UseVisualStyleBackColor = true;
            // 
            // FontSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gboxContent);
            this.Name = "FontSettingsControl";
            this.Size = new System.Drawing.Size(180, 106);
            this.EnabledChanged += new System.EventHandler(this.FontSettingsControl_EnabledChanged);
            this._gboxContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The four style buttons sit on the size combo's row, y=51, at x=58, 80, 102 and 124: 21
        /// pixels wide with a 1-pixel gap, the first just right of the size box, which ends at
        /// 6+48=54.
        /// </summary>
        private void InitStyleButton(RibbonMenuButton btn, string name, string text, FontStyle style, int x)
        {
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderSize = 0;
            // Each label is drawn in the style its button sets, e.g. the bold button in bold
            // 9-point Times New Roman.
            btn.Font = new System.Drawing.Font("Times New Roman", 9F, style);
            btn.KeepPress = true;
            btn.IsPressed = false;
            btn.Location = new System.Drawing.Point(x, 51);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(21, 21);
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private RibbonGroupBox _gboxContent;
        private FontComboBox _comboBoxFont;
        private CustomComboBox _comboBoxSize;
        private RibbonMenuButton _btnBold;
        private RibbonMenuButton _btnItalic;
        private RibbonMenuButton _btnUnderline;
        private RibbonMenuButton _btnStrikeout;
        private SelectColorButton _btnColor;
        private SelectAlphaButton _btnAlpha;
        private ToolTip _toolTip;
    }
}
