namespace valsaVia.Controls
{
    partial class UCDimensionSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDimensionSettings));
            this.lblText = new System.Windows.Forms.Label();
            this._spinMarginRight = new System.Windows.Forms.NumericUpDown();
            this._spinMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.lblMarginRight = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.checkboxRotateWithLine = new System.Windows.Forms.CheckBox();
            this.txtBoxDimension = new System.Windows.Forms.TextBox();
            this.checkboxKeepSameLength = new System.Windows.Forms.CheckBox();
            this.gbWitnessLines = new System.Windows.Forms.GroupBox();
            this.checkboxHasWitnessLine = new System.Windows.Forms.CheckBox();
            this.checkboxKeepVertical = new System.Windows.Forms.CheckBox();
            this._gboxMargin = new System.Windows.Forms.GroupBox();
            this._spinMarginTop = new System.Windows.Forms.NumericUpDown();
            this._spinMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._btnSpecialCharSymbol = new valsaVia.Utility.SpecialCharSymbolButton();
            this._gboxTextPosition = new System.Windows.Forms.GroupBox();
            this._ucTextPosition = new valsaVia.Controls.UCTextPosition();
            this._cboxFlipText = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).BeginInit();
            this.gbWitnessLines.SuspendLayout();
            this._gboxMargin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).BeginInit();
            this._gboxTextPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // _spinMarginRight
            // 
            resources.ApplyResources(this._spinMarginRight, "_spinMarginRight");
            this._spinMarginRight.Name = "_spinMarginRight";
            this._spinMarginRight.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinMarginLeft
            // 
            resources.ApplyResources(this._spinMarginLeft, "_spinMarginLeft");
            this._spinMarginLeft.Name = "_spinMarginLeft";
            this._spinMarginLeft.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblMarginRight
            // 
            resources.ApplyResources(this.lblMarginRight, "lblMarginRight");
            this.lblMarginRight.Name = "lblMarginRight";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // checkboxRotateWithLine
            // 
            resources.ApplyResources(this.checkboxRotateWithLine, "checkboxRotateWithLine");
            this.checkboxRotateWithLine.Name = "checkboxRotateWithLine";
            this.checkboxRotateWithLine.UseVisualStyleBackColor = true;
            this.checkboxRotateWithLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // txtBoxDimension
            // 
            resources.ApplyResources(this.txtBoxDimension, "txtBoxDimension");
            this.txtBoxDimension.Name = "txtBoxDimension";
            this.txtBoxDimension.TextChanged += new System.EventHandler(this.OnDataChanged);
            this.txtBoxDimension.Enter += new System.EventHandler(this.txtBoxDimension_Enter);
            this.txtBoxDimension.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxDimension_KeyDown);
            // 
            // checkboxKeepSameLength
            // 
            resources.ApplyResources(this.checkboxKeepSameLength, "checkboxKeepSameLength");
            this.checkboxKeepSameLength.Name = "checkboxKeepSameLength";
            this.checkboxKeepSameLength.UseVisualStyleBackColor = true;
            this.checkboxKeepSameLength.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // gbWitnessLines
            // 
            resources.ApplyResources(this.gbWitnessLines, "gbWitnessLines");
            this.gbWitnessLines.Controls.Add(this.checkboxHasWitnessLine);
            this.gbWitnessLines.Controls.Add(this.checkboxKeepVertical);
            this.gbWitnessLines.Controls.Add(this.checkboxKeepSameLength);
            this.gbWitnessLines.Name = "gbWitnessLines";
            this.gbWitnessLines.TabStop = false;
            // 
            // checkboxHasWitnessLine
            // 
            resources.ApplyResources(this.checkboxHasWitnessLine, "checkboxHasWitnessLine");
            this.checkboxHasWitnessLine.Name = "checkboxHasWitnessLine";
            this.checkboxHasWitnessLine.UseVisualStyleBackColor = true;
            this.checkboxHasWitnessLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // checkboxKeepVertical
            // 
            resources.ApplyResources(this.checkboxKeepVertical, "checkboxKeepVertical");
            this.checkboxKeepVertical.Name = "checkboxKeepVertical";
            this.checkboxKeepVertical.UseVisualStyleBackColor = true;
            this.checkboxKeepVertical.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxMargin
            // 
            resources.ApplyResources(this._gboxMargin, "_gboxMargin");
            this._gboxMargin.Controls.Add(this._spinMarginTop);
            this._gboxMargin.Controls.Add(this._spinMarginBottom);
            this._gboxMargin.Controls.Add(this.label2);
            this._gboxMargin.Controls.Add(this.label3);
            this._gboxMargin.Controls.Add(this._spinMarginLeft);
            this._gboxMargin.Controls.Add(this._spinMarginRight);
            this._gboxMargin.Controls.Add(this.lblMarginRight);
            this._gboxMargin.Controls.Add(this.label1);
            this._gboxMargin.Name = "_gboxMargin";
            this._gboxMargin.TabStop = false;
            // 
            // _spinMarginTop
            // 
            resources.ApplyResources(this._spinMarginTop, "_spinMarginTop");
            this._spinMarginTop.Name = "_spinMarginTop";
            this._spinMarginTop.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinMarginBottom
            // 
            resources.ApplyResources(this._spinMarginBottom, "_spinMarginBottom");
            this._spinMarginBottom.Name = "_spinMarginBottom";
            this._spinMarginBottom.ValueChanged += new System.EventHandler(this.OnDataChanged);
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
            // _btnSpecialCharSymbol
            // 
            resources.ApplyResources(this._btnSpecialCharSymbol, "_btnSpecialCharSymbol");
            this._btnSpecialCharSymbol.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnSpecialCharSymbol.BackColor = System.Drawing.Color.Transparent;
            this._btnSpecialCharSymbol.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnSpecialCharSymbol.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnSpecialCharSymbol.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnSpecialCharSymbol.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnSpecialCharSymbol.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnSpecialCharSymbol.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnSpecialCharSymbol.ContentBottomPadding = 5;
            this._btnSpecialCharSymbol.FadingSpeed = 35;
            this._btnSpecialCharSymbol.FlatAppearance.BorderSize = 0;
            this._btnSpecialCharSymbol.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnSpecialCharSymbol.Image = global::valsaVia.Controls.Properties.Resources.SpecialSymbol;
            this._btnSpecialCharSymbol.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnSpecialCharSymbol.ImageOffsetX = 5;
            this._btnSpecialCharSymbol.ImageOffsetY = 1;
            this._btnSpecialCharSymbol.IsPressed = false;
            this._btnSpecialCharSymbol.KeepPress = false;
            this._btnSpecialCharSymbol.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnSpecialCharSymbol.MenuPos = new System.Drawing.Point(0, 0);
            this._btnSpecialCharSymbol.Name = "_btnSpecialCharSymbol";
            this._btnSpecialCharSymbol.Radius = 6;
            this._btnSpecialCharSymbol.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnSpecialCharSymbol.ShowItemToolTip = false;
            this._btnSpecialCharSymbol.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnSpecialCharSymbol.SplitDistance = 13;
            this._btnSpecialCharSymbol.Title = "";
            this._btnSpecialCharSymbol.UseVisualStyleBackColor = true;
            this._btnSpecialCharSymbol.DataChanged += new System.EventHandler(this._btnSpecialCharSymbol_DataChanged);
            // 
            // _gboxTextPosition
            // 
            resources.ApplyResources(this._gboxTextPosition, "_gboxTextPosition");
            this._gboxTextPosition.Controls.Add(this._ucTextPosition);
            this._gboxTextPosition.Name = "_gboxTextPosition";
            this._gboxTextPosition.TabStop = false;
            // 
            // _ucTextPosition
            // 
            resources.ApplyResources(this._ucTextPosition, "_ucTextPosition");
            this._ucTextPosition.IsDirty = false;
            this._ucTextPosition.Name = "_ucTextPosition";
            this._ucTextPosition.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _cboxFlipText
            // 
            resources.ApplyResources(this._cboxFlipText, "_cboxFlipText");
            this._cboxFlipText.Name = "_cboxFlipText";
            this._cboxFlipText.UseVisualStyleBackColor = true;
            this._cboxFlipText.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCDimensionSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cboxFlipText);
            this.Controls.Add(this._gboxTextPosition);
            this.Controls.Add(this._btnSpecialCharSymbol);
            this.Controls.Add(this.checkboxRotateWithLine);
            this.Controls.Add(this._gboxMargin);
            this.Controls.Add(this.txtBoxDimension);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.gbWitnessLines);
            this.Name = "UCDimensionSettings";
            this.Load += new System.EventHandler(this.UCDimensionSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).EndInit();
            this.gbWitnessLines.ResumeLayout(false);
            this.gbWitnessLines.PerformLayout();
            this._gboxMargin.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).EndInit();
            this._gboxTextPosition.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.CheckBox checkboxRotateWithLine;
        private System.Windows.Forms.TextBox txtBoxDimension;
        private System.Windows.Forms.NumericUpDown _spinMarginRight;
        private System.Windows.Forms.NumericUpDown _spinMarginLeft;
        private System.Windows.Forms.Label lblMarginRight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkboxKeepSameLength;
        private System.Windows.Forms.GroupBox gbWitnessLines;
        private System.Windows.Forms.CheckBox checkboxKeepVertical;
        private System.Windows.Forms.GroupBox _gboxMargin;
        private System.Windows.Forms.NumericUpDown _spinMarginTop;
        private System.Windows.Forms.NumericUpDown _spinMarginBottom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private valsaVia.Utility.SpecialCharSymbolButton _btnSpecialCharSymbol;
        private System.Windows.Forms.CheckBox checkboxHasWitnessLine;
        private System.Windows.Forms.GroupBox _gboxTextPosition;
        private UCTextPosition _ucTextPosition;
        private System.Windows.Forms.CheckBox _cboxFlipText;
    }
}
