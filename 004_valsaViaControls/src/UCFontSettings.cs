/*
 * Edits a shape's text font and keeps two FontSettings copies: _data for the committed value and
 * _dataTransient for a hover preview. Three helper controllers (font name, size and style) and the
 * colour and alpha buttons report their changes to the base SettingsControl handlers. UpdateData
 * loads a value into both copies and UpdateUI writes it to the controls. CollectData reads the
 * controls' current values back into _data and resyncs the preview copy, while
 * CollectTransientData fills _dataTransient from the hover values. The Get overrides return
 * copies: written into the caller's object, as a clone, or wrapped in a new ShapeDataSettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Font page of FormShapeProperties: font name, size, style (bold, italic, underline,
    /// strikeout), colour and transparency of the shape's text. Hovering a font, size or colour
    /// previews it; a committed choice is kept in _data.
    /// </summary>
    public class UCFontSettings : SettingsControl
    {
        // data settings
        private FontSettings _data;
        private FontSettings _dataTransient; // used to save the data for preview

        private FontChooseController _fntChooseController;
        private FontSizeControl _fntSizeControl;
        private FontStyleControl _fntStyleControl;

        #region life time management
        public UCFontSettings()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _data = new FontSettings();
            _dataTransient = new FontSettings();

            _fntChooseController = new FontChooseController(_comboBoxFont);
            _fntChooseController.DataChanged += OnDataChanged;
            _fntChooseController.TransientDataChanged += OnTransientDataChanged;
            _fntChooseController.DataUnchanged += OnDataUnchanged;

            _fntSizeControl = new FontSizeControl(_comboBoxSize);
            _fntSizeControl.DataChanged += OnDataChanged;
            _fntSizeControl.TransientDataChanged += OnTransientDataChanged;
            _fntSizeControl.DataUnchanged += OnDataUnchanged;

            // The style buttons report only DataChanged, so a style toggle is committed at once
            // and has no preview stage.
            _fntStyleControl = new FontStyleControl(_btnBold, _btnItalic, _btnUnderline, _btnStrikeout);
            _fntStyleControl.DataChanged += OnDataChanged;

            _btnColor.DataChanged += OnDataChanged;
            _btnColor.TransientDataChanged += OnTransientDataChanged;
            _btnColor.DataUnchanged += OnDataUnchanged;

            _btnAlpha.DataChanged += OnDataChanged;
            _btnAlpha.TransientDataChanged += OnTransientDataChanged;
            _btnAlpha.DataUnchanged += OnDataUnchanged;

            _lblFontName.Text = Properties.Resources.UCFontSettings_FontName;
            _lblFontSize.Text = Properties.Resources.UCFontSettings_FontSize;
        }
        #endregion

        #region data operations
        public void UpdateData(FontSettings data)
        {
            _data.CopyFrom(data);
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }
        #endregion

        #region overrides from SettingsControl

        protected override void UpdateUI()
        {
            bool old = _changedByCode;
            // Raises _changedByCode while the controls are set and restores the saved value in
            // finally, so nested calls or exceptions leave the flag unchanged.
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
                _changedByCode = old;
            }
        }

        public override void CollectData()
        {
            // Reads the controllers' current values, whereas CollectTransientData reads their
            // Transient values; the order of the reads does not matter, because each one fills a
            // separate field.
            _data.Name = _fntChooseController.CurrentFontName;
            _data.Size = _fntSizeControl.CurrentFontSize;
            _data.FontStyle = _fntStyleControl.FontStyle;
            UIControlHelper.CollectColorData(_data.Color, _btnColor, _btnAlpha);
            _dataTransient.CopyFrom(_data);
        }

        protected override void CollectTransientData()
        {
            _dataTransient.Name = _fntChooseController.TransientFontName;
            _dataTransient.Size = _fntSizeControl.TransientFontSize;
            // Style has no transient value, so the preview uses the style currently pressed on the
            // buttons.
            _dataTransient.FontStyle = _fntStyleControl.FontStyle;
            UIControlHelper.CollectTransientColorData(_dataTransient.Color, _btnColor, _btnAlpha);
        }

        public override void GetSettingsData(IDataSettings data)
        {
            // data must not be null; unlike GetData in LineSettingsControl, there is no null check
            // here.
            data.CopyFrom(_data);
        }

        public override void GetSettingsDataCopy(out IDataSettings data)
        {
            data = _data.Clone() as IDataSettings;
        }

        public override void GetTransientData(out ShapeDataSettings data)
        {
            // Builds the result from a fresh copy instead of from _dataTransient itself, so later
            // previews do not change the object that was passed to the helper.
            FontSettings settings = new FontSettings();
            settings.CopyFrom(_dataTransient);
            data = ShapeDataSettingsHelper.CreateShapeDataSettings(settings);
        }

        public override void Clear()
        {
            _isDirty = false;
            _data.Reset();
            // The preview copy is made equal to the just-reset committed value, so both start from
            // the same defaults before UpdateUI redraws them.
            _dataTransient.CopyFrom(_data);
            UpdateUI();
        }

        #endregion

        #region designer

        private IContainer components;
        private Label _lblFontName;
        private FontComboBox _comboBoxFont;
        private Label _lblFontSize;
        private CustomComboBox _comboBoxSize;
        private Label _lblStyle;
        private RibbonMenuButton _btnBold;
        private RibbonMenuButton _btnItalic;
        private RibbonMenuButton _btnUnderline;
        private RibbonMenuButton _btnStrikeout;
        private Label _lblColor;
        private SelectColorButton _btnColor;
        private SelectAlphaButton _btnAlpha;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._lblFontName = new System.Windows.Forms.Label();
            this._comboBoxFont = new valsaVia.Utility.FontComboBox();
            this._lblFontSize = new System.Windows.Forms.Label();
            this._comboBoxSize = new valsaVia.Utility.CustomComboBox();
            this._lblStyle = new System.Windows.Forms.Label();
            this._btnBold = new valsaVia.Utility.RibbonMenuButton();
            this._btnItalic = new valsaVia.Utility.RibbonMenuButton();
            this._btnUnderline = new valsaVia.Utility.RibbonMenuButton();
            this._btnStrikeout = new valsaVia.Utility.RibbonMenuButton();
            this._lblColor = new System.Windows.Forms.Label();
            this._btnColor = new valsaVia.Utility.SelectColorButton();
            this._btnAlpha = new valsaVia.Utility.SelectAlphaButton();
            this.SuspendLayout();
            // 
            // _lblFontName / _comboBoxFont
            // 
            this._lblFontName.AutoSize = true;
            this._lblFontName.Location = new System.Drawing.Point(12, 16);
            this._lblFontName.Name = "_lblFontName";
            this._lblFontName.Text = Properties.Resources.UCFontSettings_FontName;
            this._comboBoxFont.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this._comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxFont.Location = new System.Drawing.Point(90, 12);
            this._comboBoxFont.Name = "_comboBoxFont";
            this._comboBoxFont.SampleFontSize = 11;
            this._comboBoxFont.Size = new System.Drawing.Size(190, 21);
            // 
            // _lblFontSize / _comboBoxSize
            // 
            this._lblFontSize.AutoSize = true;
            this._lblFontSize.Location = new System.Drawing.Point(12, 48);
            this._lblFontSize.Name = "_lblFontSize";
            this._lblFontSize.Text = Properties.Resources.UCFontSettings_FontSize;
            this._comboBoxSize.Location = new System.Drawing.Point(90, 44);
            this._comboBoxSize.Name = "_comboBoxSize";
            this._comboBoxSize.Size = new System.Drawing.Size(70, 21);
            // 
            // _lblStyle and the style toggle buttons read by FontStyleControl
            // 
            this._lblStyle.AutoSize = true;
            this._lblStyle.Location = new System.Drawing.Point(12, 80);
            this._lblStyle.Name = "_lblStyle";
            this._lblStyle.Text = Properties.Resources.UCFontSettings_Style;
            InitStyleButton(this._btnBold, "_btnBold", Properties.Resources.UCFontSettings_Bold, System.Drawing.FontStyle.Bold, 90);
            InitStyleButton(this._btnItalic, "_btnItalic", Properties.Resources.UCFontSettings_Italic, System.Drawing.FontStyle.Italic, 116);
            InitStyleButton(this._btnUnderline, "_btnUnderline", Properties.Resources.UCFontSettings_Underline, System.Drawing.FontStyle.Underline, 142);
            InitStyleButton(this._btnStrikeout, "_btnStrikeout", Properties.Resources.UCFontSettings_Strikeout, System.Drawing.FontStyle.Strikeout, 168);
            // 
            // _lblColor / _btnColor / _btnAlpha
            // 
            this._lblColor.AutoSize = true;
            this._lblColor.Location = new System.Drawing.Point(12, 112);
            this._lblColor.Name = "_lblColor";
            this._lblColor.Text = Properties.Resources.UCFontSettings_Color;
            this._btnColor.BackColor = System.Drawing.Color.Transparent;
            this._btnColor.CurrentColor = System.Drawing.Color.Black;
            this._btnColor.HasColor = true;
            this._btnColor.HasNoColorOption = false;
            this._btnColor.Location = new System.Drawing.Point(90, 108);
            this._btnColor.Name = "_btnColor";
            this._btnColor.Size = new System.Drawing.Size(36, 22);
            this._btnColor.UseVisualStyleBackColor = true;
            this._btnAlpha.AlphaValue = ((byte)(255));
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.Location = new System.Drawing.Point(132, 108);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Size = new System.Drawing.Size(36, 22);
            this._btnAlpha.UseVisualStyleBackColor = true;
            // 
            // UCFontSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblFontName);
            this.Controls.Add(this._comboBoxFont);
            this.Controls.Add(this._lblFontSize);
            this.Controls.Add(this._comboBoxSize);
            this.Controls.Add(this._lblStyle);
            this.Controls.Add(this._btnBold);
            this.Controls.Add(this._btnItalic);
            this.Controls.Add(this._btnUnderline);
            this.Controls.Add(this._btnStrikeout);
            this.Controls.Add(this._lblColor);
            this.Controls.Add(this._btnColor);
            this.Controls.Add(this._btnAlpha);
            this.Name = "UCFontSettings";
            this.Size = new System.Drawing.Size(300, 145);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gives the four style toggles the same layout. Each one is 22 px square on row y = 76,
        /// and they are placed 26 px apart at x = 90, 116, 142 and 168. Each shows its text in its
        /// own style, for example bold for the bold button.
        /// </summary>
        private void InitStyleButton(RibbonMenuButton btn, string name, string text, FontStyle style, int x)
        {
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderSize = 0;
            // A new Font is created for each button and assigned to that button.
            btn.Font = new System.Drawing.Font("Times New Roman", 9F, style);
            btn.KeepPress = true;
            btn.IsPressed = false;
            btn.Location = new System.Drawing.Point(x, 76);
            btn.Name = name;
            btn.Size = new System.Drawing.Size(22, 22);
            btn.Text = text;
            btn.UseVisualStyleBackColor = true;
        }

        #endregion
    }
}
