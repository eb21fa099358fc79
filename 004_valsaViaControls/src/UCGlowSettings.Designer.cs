namespace valsaVia.Controls
{
    partial class UCGlowSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private System.Windows.Forms.Panel _pnlGlowSettings;
        private System.Windows.Forms.Label label1;
        private valsaVia.Utility.SelectGalleryItemButton _btnPresetGlows;
        private System.Windows.Forms.Button _btnResetBlur;
        private System.Windows.Forms.Button _btnResetThickness;
        private System.Windows.Forms.Label lblBlurMax;
        private System.Windows.Forms.Label lblThicknessMax;
        private System.Windows.Forms.Label lblBlurMin;
        private System.Windows.Forms.Label lblThicknessMin;
        private valsaVia.Utility.CustomSlider _sliderBlur;
        private valsaVia.Utility.CustomSlider _sliderThickness;
        private System.Windows.Forms.NumericUpDown _spinBlur;
        private System.Windows.Forms.NumericUpDown _spinThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox _gbShadowColor;
        private valsaVia.Utility.SelectColorButton _btnGlowColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private valsaVia.Utility.SelectAlphaButton _btnGlowAlpha;
        private System.Windows.Forms.CheckBox _cboxHasGlow;
        private System.Windows.Forms.ToolTip _toolTip;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGlowSettings));
            this._btnPresetGlows = new valsaVia.Utility.SelectGalleryItemButton();
            this._pnlGlowSettings = new System.Windows.Forms.Panel();
            this._btnResetThickness = new System.Windows.Forms.Button();
            this.lblThicknessMax = new System.Windows.Forms.Label();
            this.lblThicknessMin = new System.Windows.Forms.Label();
            this._sliderThickness = new valsaVia.Utility.CustomSlider();
            this._spinThickness = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this._btnResetBlur = new System.Windows.Forms.Button();
            this.lblBlurMax = new System.Windows.Forms.Label();
            this.lblBlurMin = new System.Windows.Forms.Label();
            this._sliderBlur = new valsaVia.Utility.CustomSlider();
            this._spinBlur = new System.Windows.Forms.NumericUpDown();
            this.lblThickness = new System.Windows.Forms.Label();
            this._gbShadowColor = new System.Windows.Forms.GroupBox();
            this._btnGlowColor = new valsaVia.Utility.SelectColorButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._btnGlowAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._cboxHasGlow = new System.Windows.Forms.CheckBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this._pnlGlowSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinBlur)).BeginInit();
            this._gbShadowColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnPresetGlows
            // 
            this._btnPresetGlows.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.down;
            this._btnPresetGlows.BackColor = System.Drawing.Color.Transparent;
            this._btnPresetGlows.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnPresetGlows.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnPresetGlows.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnPresetGlows.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnPresetGlows.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnPresetGlows.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnPresetGlows.FadingSpeed = 35;
            this._btnPresetGlows.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnPresetGlows, "_btnPresetGlows");
            this._btnPresetGlows.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnPresetGlows.Image = global::valsaVia.Controls.Properties.Resources.glow;
            this._btnPresetGlows.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Right;
            this._btnPresetGlows.ImageOffsetX = 5;
            this._btnPresetGlows.ImageOffsetY = 1;
            this._btnPresetGlows.IsPressed = false;
            this._btnPresetGlows.KeepPress = false;
            this._btnPresetGlows.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnPresetGlows.MenuPos = new System.Drawing.Point(0, 0);
            this._btnPresetGlows.Name = "_btnPresetGlows";
            this._btnPresetGlows.Radius = 6;
            this._btnPresetGlows.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Auto;
            this._btnPresetGlows.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Blank;
            this._btnPresetGlows.SplitDistance = 13;
            this._btnPresetGlows.Title = "";
            this._toolTip.SetToolTip(this._btnPresetGlows, resources.GetString("_btnPresetGlows.ToolTip"));
            this._btnPresetGlows.UseVisualStyleBackColor = true;
            this._btnPresetGlows.DataChanged += new System.EventHandler(this._btnPresetGlows_DataChanged);
            this._btnPresetGlows.DataUnchanged += new System.EventHandler(this._btnPresetGlows_DataUnchanged);
            // 
            // _pnlGlowSettings
            // 
            this._pnlGlowSettings.Controls.Add(this._btnResetThickness);
            this._pnlGlowSettings.Controls.Add(this.lblThicknessMax);
            this._pnlGlowSettings.Controls.Add(this.lblThicknessMin);
            this._pnlGlowSettings.Controls.Add(this._sliderThickness);
            this._pnlGlowSettings.Controls.Add(this._spinThickness);
            this._pnlGlowSettings.Controls.Add(this.label6);
            this._pnlGlowSettings.Controls.Add(this._btnResetBlur);
            this._pnlGlowSettings.Controls.Add(this.lblBlurMax);
            this._pnlGlowSettings.Controls.Add(this.lblBlurMin);
            this._pnlGlowSettings.Controls.Add(this._sliderBlur);
            this._pnlGlowSettings.Controls.Add(this._spinBlur);
            this._pnlGlowSettings.Controls.Add(this.lblThickness);
            this._pnlGlowSettings.Controls.Add(this._gbShadowColor);
            resources.ApplyResources(this._pnlGlowSettings, "_pnlGlowSettings");
            this._pnlGlowSettings.Name = "_pnlGlowSettings";
            // 
            // _btnResetThickness
            // 
            this._btnResetThickness.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
            resources.ApplyResources(this._btnResetThickness, "_btnResetThickness");
            this._btnResetThickness.Name = "_btnResetThickness";
            this._toolTip.SetToolTip(this._btnResetThickness, resources.GetString("_btnResetThickness.ToolTip"));
            this._btnResetThickness.UseVisualStyleBackColor = true;
            this._btnResetThickness.Click += new System.EventHandler(this._btnResetThickness_Click);
            // 
            // lblThicknessMax
            // 
            resources.ApplyResources(this.lblThicknessMax, "lblThicknessMax");
            this.lblThicknessMax.Name = "lblThicknessMax";
            // 
            // lblThicknessMin
            // 
            resources.ApplyResources(this.lblThicknessMin, "lblThicknessMin");
            this.lblThicknessMin.Name = "lblThicknessMin";
            // 
            // _sliderThickness
            // 
            this._sliderThickness.AdjustPointerPosition = -4;
            this._sliderThickness.BackColor = System.Drawing.Color.Transparent;
            this._sliderThickness.ContentPainter = null;
            this._sliderThickness.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this._sliderThickness, "_sliderThickness");
            this._sliderThickness.MaxValue = 100;
            this._sliderThickness.MinValue = 0;
            this._sliderThickness.Name = "_sliderThickness";
            this._sliderThickness.SlideBarPadding = new System.Windows.Forms.Padding(6, 3, 6, 12);
            this._sliderThickness.Value = 0;
            this._sliderThickness.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinThickness
            // 
            resources.ApplyResources(this._spinThickness, "_spinThickness");
            this._spinThickness.Name = "_spinThickness";
            this._spinThickness.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // _btnResetBlur
            // 
            this._btnResetBlur.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
            resources.ApplyResources(this._btnResetBlur, "_btnResetBlur");
            this._btnResetBlur.Name = "_btnResetBlur";
            this._toolTip.SetToolTip(this._btnResetBlur, resources.GetString("_btnResetBlur.ToolTip"));
            this._btnResetBlur.UseVisualStyleBackColor = true;
            this._btnResetBlur.Click += new System.EventHandler(this._btnResetBlur_Click);
            // 
            // lblBlurMax
            // 
            resources.ApplyResources(this.lblBlurMax, "lblBlurMax");
            this.lblBlurMax.Name = "lblBlurMax";
            // 
            // lblBlurMin
            // 
            resources.ApplyResources(this.lblBlurMin, "lblBlurMin");
            this.lblBlurMin.Name = "lblBlurMin";
            // 
            // _sliderBlur
            // 
            this._sliderBlur.AdjustPointerPosition = -4;
            this._sliderBlur.BackColor = System.Drawing.Color.Transparent;
            this._sliderBlur.ContentPainter = null;
            this._sliderBlur.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this._sliderBlur, "_sliderBlur");
            this._sliderBlur.MaxValue = 100;
            this._sliderBlur.MinValue = 0;
            this._sliderBlur.Name = "_sliderBlur";
            this._sliderBlur.SlideBarPadding = new System.Windows.Forms.Padding(6, 3, 6, 12);
            this._sliderBlur.Value = 0;
            this._sliderBlur.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinBlur
            // 
            resources.ApplyResources(this._spinBlur, "_spinBlur");
            this._spinBlur.Name = "_spinBlur";
            this._spinBlur.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblThickness
            // 
            resources.ApplyResources(this.lblThickness, "lblThickness");
            this.lblThickness.Name = "lblThickness";
            // 
            // _gbShadowColor
            // 
            this._gbShadowColor.Controls.Add(this._btnGlowColor);
            this._gbShadowColor.Controls.Add(this.label2);
            this._gbShadowColor.Controls.Add(this.label3);
            this._gbShadowColor.Controls.Add(this._btnGlowAlpha);
            resources.ApplyResources(this._gbShadowColor, "_gbShadowColor");
            this._gbShadowColor.Name = "_gbShadowColor";
            this._gbShadowColor.TabStop = false;
            // 
            // _btnGlowColor
            // 
            this._btnGlowColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.down;
            this._btnGlowColor.BackColor = System.Drawing.Color.Transparent;
            this._btnGlowColor.ColorBarHeight = 3;
            this._btnGlowColor.ColorBarLeft = 4;
            this._btnGlowColor.ColorBarTop = 15;
            this._btnGlowColor.ColorBarWidth = 14;
            this._btnGlowColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnGlowColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnGlowColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnGlowColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnGlowColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnGlowColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnGlowColor.CurrentColor = System.Drawing.Color.Black;
            this._btnGlowColor.FadingSpeed = 35;
            this._btnGlowColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnGlowColor, "_btnGlowColor");
            this._btnGlowColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnGlowColor.HasColor = true;
            this._btnGlowColor.HasNoColorOption = false;
            this._btnGlowColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Right;
            this._btnGlowColor.ImageOffsetX = 4;
            this._btnGlowColor.ImageOffsetY = -2;
            this._btnGlowColor.IsPressed = false;
            this._btnGlowColor.KeepPress = false;
            this._btnGlowColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnGlowColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnGlowColor.Name = "_btnGlowColor";
            this._btnGlowColor.NoColorOptionCaption = "No Color";
            this._btnGlowColor.Radius = 6;
            this._btnGlowColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Auto;
            this._btnGlowColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Blank;
            this._btnGlowColor.SplitDistance = 13;
            this._btnGlowColor.Title = "";
            this._btnGlowColor.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _btnGlowAlpha
            // 
            this._btnGlowAlpha.AlphaValue = 255;
            this._btnGlowAlpha.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.down;
            this._btnGlowAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnGlowAlpha.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnGlowAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnGlowAlpha.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnGlowAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnGlowAlpha.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnGlowAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnGlowAlpha.FadingSpeed = 35;
            this._btnGlowAlpha.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnGlowAlpha, "_btnGlowAlpha");
            this._btnGlowAlpha.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnGlowAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnGlowAlpha.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Right;
            this._btnGlowAlpha.ImageOffsetX = 3;
            this._btnGlowAlpha.ImageOffsetY = 0;
            this._btnGlowAlpha.IsPressed = false;
            this._btnGlowAlpha.KeepPress = false;
            this._btnGlowAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnGlowAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnGlowAlpha.Name = "_btnGlowAlpha";
            this._btnGlowAlpha.Radius = 6;
            this._btnGlowAlpha.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Auto;
            this._btnGlowAlpha.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Blank;
            this._btnGlowAlpha.SplitDistance = 13;
            this._btnGlowAlpha.Title = "";
            this._btnGlowAlpha.UseVisualStyleBackColor = true;
            // 
            // _cboxHasGlow
            // 
            resources.ApplyResources(this._cboxHasGlow, "_cboxHasGlow");
            this._cboxHasGlow.Name = "_cboxHasGlow";
            this._cboxHasGlow.UseVisualStyleBackColor = true;
            this._cboxHasGlow.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UCGlowSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnPresetGlows);
            this.Controls.Add(this._pnlGlowSettings);
            this.Controls.Add(this._cboxHasGlow);
            this.Name = "UCGlowSettings";
            this.Load += new System.EventHandler(this.GlowSettingsControl_Load);
            this._pnlGlowSettings.ResumeLayout(false);
            this._pnlGlowSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinBlur)).EndInit();
            this._gbShadowColor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
