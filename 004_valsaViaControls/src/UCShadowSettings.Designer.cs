namespace valsaVia.Controls
{
    partial class UCShadowSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCShadowSettings));
            this._pnlShadowSettings = new System.Windows.Forms.Panel();
            this._btnResetBlur = new System.Windows.Forms.Button();
            this._btnResetSize = new System.Windows.Forms.Button();
            this.lblSizeMax = new System.Windows.Forms.Label();
            this.lblSizeMin = new System.Windows.Forms.Label();
            this._sliderSize = new valsaVia.Utility.CustomSlider();
            this.label11 = new System.Windows.Forms.Label();
            this._spinShadowSize = new System.Windows.Forms.NumericUpDown();
            this.lblSize = new System.Windows.Forms.Label();
            this.lblBlurMax = new System.Windows.Forms.Label();
            this.lblBlurMin = new System.Windows.Forms.Label();
            this._sliderBlur = new valsaVia.Utility.CustomSlider();
            this._angleControl = new valsaVia.Utility.AngleControl();
            this.label9 = new System.Windows.Forms.Label();
            this._gbShadowColor = new System.Windows.Forms.GroupBox();
            this._btnShadowColor = new valsaVia.Utility.SelectColorButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._btnShadowAlpha = new valsaVia.Utility.SelectAlphaButton();
            this.lblDistance = new System.Windows.Forms.Label();
            this._spinShadowBlur = new System.Windows.Forms.NumericUpDown();
            this._spinShadowDistance = new System.Windows.Forms.NumericUpDown();
            this.lblBlur = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._spinShadowAngle = new System.Windows.Forms.NumericUpDown();
            this.lblAngle = new System.Windows.Forms.Label();
            this._cboxShadowHasShadow = new System.Windows.Forms.CheckBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._pnlShadowSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowSize)).BeginInit();
            this._gbShadowColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowBlur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlShadowSettings
            // 
            this._pnlShadowSettings.Controls.Add(this._btnResetBlur);
            this._pnlShadowSettings.Controls.Add(this._btnResetSize);
            this._pnlShadowSettings.Controls.Add(this.lblSizeMax);
            this._pnlShadowSettings.Controls.Add(this.lblSizeMin);
            this._pnlShadowSettings.Controls.Add(this._sliderSize);
            this._pnlShadowSettings.Controls.Add(this.label11);
            this._pnlShadowSettings.Controls.Add(this._spinShadowSize);
            this._pnlShadowSettings.Controls.Add(this.lblSize);
            this._pnlShadowSettings.Controls.Add(this.lblBlurMax);
            this._pnlShadowSettings.Controls.Add(this.lblBlurMin);
            this._pnlShadowSettings.Controls.Add(this._sliderBlur);
            this._pnlShadowSettings.Controls.Add(this._angleControl);
            this._pnlShadowSettings.Controls.Add(this.label9);
            this._pnlShadowSettings.Controls.Add(this._gbShadowColor);
            this._pnlShadowSettings.Controls.Add(this.lblDistance);
            this._pnlShadowSettings.Controls.Add(this._spinShadowBlur);
            this._pnlShadowSettings.Controls.Add(this._spinShadowDistance);
            this._pnlShadowSettings.Controls.Add(this.lblBlur);
            this._pnlShadowSettings.Controls.Add(this.label5);
            this._pnlShadowSettings.Controls.Add(this._spinShadowAngle);
            this._pnlShadowSettings.Controls.Add(this.lblAngle);
            resources.ApplyResources(this._pnlShadowSettings, "_pnlShadowSettings");
            this._pnlShadowSettings.Name = "_pnlShadowSettings";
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
            // _btnResetSize
            // 
            this._btnResetSize.Image = global::valsaVia.Controls.Properties.Resources.nav_left_blue;
            resources.ApplyResources(this._btnResetSize, "_btnResetSize");
            this._btnResetSize.Name = "_btnResetSize";
            this._toolTip.SetToolTip(this._btnResetSize, resources.GetString("_btnResetSize.ToolTip"));
            this._btnResetSize.UseVisualStyleBackColor = true;
            this._btnResetSize.Click += new System.EventHandler(this._btnResetSize_Click);
            // 
            // lblSizeMax
            // 
            resources.ApplyResources(this.lblSizeMax, "lblSizeMax");
            this.lblSizeMax.Name = "lblSizeMax";
            // 
            // lblSizeMin
            // 
            resources.ApplyResources(this.lblSizeMin, "lblSizeMin");
            this.lblSizeMin.Name = "lblSizeMin";
            // 
            // _sliderSize
            // 
            this._sliderSize.AdjustPointerPosition = -4;
            this._sliderSize.BackColor = System.Drawing.Color.Transparent;
            this._sliderSize.ContentPainter = null;
            this._sliderSize.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this._sliderSize, "_sliderSize");
            this._sliderSize.MaxValue = 100;
            this._sliderSize.MinValue = 0;
            this._sliderSize.Name = "_sliderSize";
            this._sliderSize.SlideBarPadding = new System.Windows.Forms.Padding(6, 3, 6, 12);
            this._sliderSize.Value = 0;
            this._sliderSize.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // _spinShadowSize
            // 
            resources.ApplyResources(this._spinShadowSize, "_spinShadowSize");
            this._spinShadowSize.Name = "_spinShadowSize";
            this._spinShadowSize.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblSize
            // 
            resources.ApplyResources(this.lblSize, "lblSize");
            this.lblSize.Name = "lblSize";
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
            // _angleControl
            // 
            this._angleControl.Angle = 0D;
            this._angleControl.LineColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this._angleControl, "_angleControl");
            this._angleControl.Name = "_angleControl";
            this._angleControl.PointerColor = System.Drawing.Color.Red;
            this._angleControl.UseIntegerAngleOnly = true;
            this._angleControl.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _gbShadowColor
            // 
            this._gbShadowColor.Controls.Add(this._btnShadowColor);
            this._gbShadowColor.Controls.Add(this.label2);
            this._gbShadowColor.Controls.Add(this.label3);
            this._gbShadowColor.Controls.Add(this._btnShadowAlpha);
            resources.ApplyResources(this._gbShadowColor, "_gbShadowColor");
            this._gbShadowColor.Name = "_gbShadowColor";
            this._gbShadowColor.TabStop = false;
            // 
            // _btnShadowColor
            // 
            this._btnShadowColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnShadowColor.BackColor = System.Drawing.Color.Transparent;
            this._btnShadowColor.ColorBarHeight = 3;
            this._btnShadowColor.ColorBarLeft = 4;
            this._btnShadowColor.ColorBarTop = 15;
            this._btnShadowColor.ColorBarWidth = 14;
            this._btnShadowColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnShadowColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnShadowColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnShadowColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnShadowColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnShadowColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnShadowColor.CurrentColor = System.Drawing.Color.Black;
            this._btnShadowColor.FadingSpeed = 35;
            this._btnShadowColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnShadowColor, "_btnShadowColor");
            this._btnShadowColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnShadowColor.HasColor = true;
            this._btnShadowColor.HasNoColorOption = false;
            this._btnShadowColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnShadowColor.ImageOffsetX = 4;
            this._btnShadowColor.ImageOffsetY = -2;
            this._btnShadowColor.IsPressed = false;
            this._btnShadowColor.KeepPress = false;
            this._btnShadowColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnShadowColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnShadowColor.Name = "_btnShadowColor";
            this._btnShadowColor.NoColorOptionCaption = "No Color";
            this._btnShadowColor.Radius = 6;
            this._btnShadowColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnShadowColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnShadowColor.SplitDistance = 13;
            this._btnShadowColor.Title = "";
            this._btnShadowColor.UseVisualStyleBackColor = true;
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
            // _btnShadowAlpha
            // 
            this._btnShadowAlpha.AlphaValue = 255;
            this._btnShadowAlpha.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnShadowAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnShadowAlpha.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnShadowAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnShadowAlpha.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnShadowAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnShadowAlpha.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnShadowAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnShadowAlpha.FadingSpeed = 35;
            this._btnShadowAlpha.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnShadowAlpha, "_btnShadowAlpha");
            this._btnShadowAlpha.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnShadowAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnShadowAlpha.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnShadowAlpha.ImageOffsetX = 3;
            this._btnShadowAlpha.ImageOffsetY = 0;
            this._btnShadowAlpha.IsPressed = false;
            this._btnShadowAlpha.KeepPress = false;
            this._btnShadowAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnShadowAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnShadowAlpha.Name = "_btnShadowAlpha";
            this._btnShadowAlpha.Radius = 6;
            this._btnShadowAlpha.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnShadowAlpha.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnShadowAlpha.SplitDistance = 13;
            this._btnShadowAlpha.Title = "";
            this._btnShadowAlpha.UseVisualStyleBackColor = true;
            // 
            // lblDistance
            // 
            resources.ApplyResources(this.lblDistance, "lblDistance");
            this.lblDistance.Name = "lblDistance";
            // 
            // _spinShadowBlur
            // 
            resources.ApplyResources(this._spinShadowBlur, "_spinShadowBlur");
            this._spinShadowBlur.Name = "_spinShadowBlur";
            this._spinShadowBlur.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinShadowDistance
            // 
            resources.ApplyResources(this._spinShadowDistance, "_spinShadowDistance");
            this._spinShadowDistance.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this._spinShadowDistance.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this._spinShadowDistance.Name = "_spinShadowDistance";
            this._spinShadowDistance.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblBlur
            // 
            resources.ApplyResources(this.lblBlur, "lblBlur");
            this.lblBlur.Name = "lblBlur";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _spinShadowAngle
            // 
            resources.ApplyResources(this._spinShadowAngle, "_spinShadowAngle");
            this._spinShadowAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._spinShadowAngle.Name = "_spinShadowAngle";
            this._spinShadowAngle.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblAngle
            // 
            resources.ApplyResources(this.lblAngle, "lblAngle");
            this.lblAngle.Name = "lblAngle";
            // 
            // _cboxShadowHasShadow
            // 
            resources.ApplyResources(this._cboxShadowHasShadow, "_cboxShadowHasShadow");
            this._cboxShadowHasShadow.Name = "_cboxShadowHasShadow";
            this._cboxShadowHasShadow.UseVisualStyleBackColor = true;
            this._cboxShadowHasShadow.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCShadowSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._pnlShadowSettings);
            this.Controls.Add(this._cboxShadowHasShadow);
            this.Name = "UCShadowSettings";
            this.Load += new System.EventHandler(this.UCShadowSettings_Load);
            this._pnlShadowSettings.ResumeLayout(false);
            this._pnlShadowSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowSize)).EndInit();
            this._gbShadowColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowBlur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinShadowAngle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel _pnlShadowSettings;
        private System.Windows.Forms.Button _btnResetBlur;
        private System.Windows.Forms.Button _btnResetSize;
        private System.Windows.Forms.Label lblSizeMax;
        private System.Windows.Forms.Label lblSizeMin;
        private valsaVia.Utility.CustomSlider _sliderSize;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown _spinShadowSize;
        private System.Windows.Forms.Label lblSize;
        private System.Windows.Forms.Label lblBlurMax;
        private System.Windows.Forms.Label lblBlurMin;
        private valsaVia.Utility.CustomSlider _sliderBlur;
        private valsaVia.Utility.AngleControl _angleControl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox _gbShadowColor;
        private valsaVia.Utility.SelectColorButton _btnShadowColor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private valsaVia.Utility.SelectAlphaButton _btnShadowAlpha;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.NumericUpDown _spinShadowBlur;
        private System.Windows.Forms.NumericUpDown _spinShadowDistance;
        private System.Windows.Forms.Label lblBlur;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _spinShadowAngle;
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.CheckBox _cboxShadowHasShadow;
        private System.Windows.Forms.ToolTip _toolTip;
    }
}
