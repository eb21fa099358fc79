namespace valsaVia.Controls
{
    partial class UCAngularDimensionSettings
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAngularDimensionSettings));
            this._gboxTextPosition = new System.Windows.Forms.GroupBox();
            this._ucTextPosition = new valsaVia.Controls.UCTextPosition();
            this._btnSpecialCharSymbol = new valsaVia.Utility.SpecialCharSymbolButton();
            this.checkboxRotateWithLine = new System.Windows.Forms.CheckBox();
            this.txtBoxDimension = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.gbExtensionLines = new System.Windows.Forms.GroupBox();
            this._cboxHasExtensionLine = new System.Windows.Forms.CheckBox();
            this._cboxKeepSameLength = new System.Windows.Forms.CheckBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnSwapAngles = new System.Windows.Forms.Button();
            this._cboxFlipText = new System.Windows.Forms.CheckBox();
            this._gboxTextPosition.SuspendLayout();
            this.gbExtensionLines.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gboxTextPosition
            // 
            resources.ApplyResources(this._gboxTextPosition, "_gboxTextPosition");
            this._gboxTextPosition.Controls.Add(this._ucTextPosition);
            this._gboxTextPosition.Name = "_gboxTextPosition";
            this._gboxTextPosition.TabStop = false;
            this._toolTip.SetToolTip(this._gboxTextPosition, resources.GetString("_gboxTextPosition.ToolTip"));
            // 
            // _ucTextPosition
            // 
            resources.ApplyResources(this._ucTextPosition, "_ucTextPosition");
            this._ucTextPosition.IsDirty = false;
            this._ucTextPosition.Name = "_ucTextPosition";
            this._toolTip.SetToolTip(this._ucTextPosition, resources.GetString("_ucTextPosition.ToolTip"));
            this._ucTextPosition.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnSpecialCharSymbol
            // 
            resources.ApplyResources(this._btnSpecialCharSymbol, "_btnSpecialCharSymbol");
            this._btnSpecialCharSymbol.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.None;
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
            this._btnSpecialCharSymbol.Image = valsaVia.Controls.Properties.Resources.SpecialSymbol;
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
            this._btnSpecialCharSymbol.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnSpecialCharSymbol.SplitDistance = 13;
            this._btnSpecialCharSymbol.Title = "";
            this._toolTip.SetToolTip(this._btnSpecialCharSymbol, resources.GetString("_btnSpecialCharSymbol.ToolTip"));
            this._btnSpecialCharSymbol.UseVisualStyleBackColor = true;
            this._btnSpecialCharSymbol.DataChanged += new System.EventHandler(this._btnSpecialCharSymbol_DataChanged);
            // 
            // checkboxRotateWithLine
            // 
            resources.ApplyResources(this.checkboxRotateWithLine, "checkboxRotateWithLine");
            this.checkboxRotateWithLine.Name = "checkboxRotateWithLine";
            this._toolTip.SetToolTip(this.checkboxRotateWithLine, resources.GetString("checkboxRotateWithLine.ToolTip"));
            this.checkboxRotateWithLine.UseVisualStyleBackColor = true;
            this.checkboxRotateWithLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // txtBoxDimension
            // 
            resources.ApplyResources(this.txtBoxDimension, "txtBoxDimension");
            this.txtBoxDimension.Name = "txtBoxDimension";
            this._toolTip.SetToolTip(this.txtBoxDimension, resources.GetString("txtBoxDimension.ToolTip"));
            this.txtBoxDimension.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            this._toolTip.SetToolTip(this.lblText, resources.GetString("lblText.ToolTip"));
            // 
            // gbExtensionLines
            // 
            resources.ApplyResources(this.gbExtensionLines, "gbExtensionLines");
            this.gbExtensionLines.Controls.Add(this._cboxHasExtensionLine);
            this.gbExtensionLines.Controls.Add(this._cboxKeepSameLength);
            this.gbExtensionLines.Name = "gbExtensionLines";
            this.gbExtensionLines.TabStop = false;
            this._toolTip.SetToolTip(this.gbExtensionLines, resources.GetString("gbExtensionLines.ToolTip"));
            // 
            // _cboxHasExtensionLine
            // 
            resources.ApplyResources(this._cboxHasExtensionLine, "_cboxHasExtensionLine");
            this._cboxHasExtensionLine.Name = "_cboxHasExtensionLine";
            this._toolTip.SetToolTip(this._cboxHasExtensionLine, resources.GetString("_cboxHasExtensionLine.ToolTip"));
            this._cboxHasExtensionLine.UseVisualStyleBackColor = true;
            this._cboxHasExtensionLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _cboxKeepSameLength
            // 
            resources.ApplyResources(this._cboxKeepSameLength, "_cboxKeepSameLength");
            this._cboxKeepSameLength.Name = "_cboxKeepSameLength";
            this._toolTip.SetToolTip(this._cboxKeepSameLength, resources.GetString("_cboxKeepSameLength.ToolTip"));
            this._cboxKeepSameLength.UseVisualStyleBackColor = true;
            this._cboxKeepSameLength.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnSwapAngles
            // 
            resources.ApplyResources(this._btnSwapAngles, "_btnSwapAngles");
            this._btnSwapAngles.Image = valsaVia.Controls.Properties.Resources.SwapAngle;
            this._btnSwapAngles.Name = "_btnSwapAngles";
            this._toolTip.SetToolTip(this._btnSwapAngles, resources.GetString("_btnSwapAngles.ToolTip"));
            this._btnSwapAngles.UseVisualStyleBackColor = true;
            this._btnSwapAngles.Click += new System.EventHandler(this._btnSwapAngles_Click);
            // 
            // _cboxFlipText
            // 
            resources.ApplyResources(this._cboxFlipText, "_cboxFlipText");
            this._cboxFlipText.Name = "_cboxFlipText";
            this._toolTip.SetToolTip(this._cboxFlipText, resources.GetString("_cboxFlipText.ToolTip"));
            this._cboxFlipText.UseVisualStyleBackColor = true;
            this._cboxFlipText.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCAngularDimensionSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._cboxFlipText);
            this.Controls.Add(this._btnSwapAngles);
            this.Controls.Add(this.gbExtensionLines);
            this.Controls.Add(this._gboxTextPosition);
            this.Controls.Add(this._btnSpecialCharSymbol);
            this.Controls.Add(this.checkboxRotateWithLine);
            this.Controls.Add(this.txtBoxDimension);
            this.Controls.Add(this.lblText);
            this.Name = "UCAngularDimensionSettings";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCAngularDimensionSettings_Load);
            this._gboxTextPosition.ResumeLayout(false);
            this.gbExtensionLines.ResumeLayout(false);
            this.gbExtensionLines.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox _gboxTextPosition;
        private UCTextPosition _ucTextPosition;
        private valsaVia.Utility.SpecialCharSymbolButton _btnSpecialCharSymbol;
        private System.Windows.Forms.CheckBox checkboxRotateWithLine;
        private System.Windows.Forms.TextBox txtBoxDimension;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.GroupBox gbExtensionLines;
        private System.Windows.Forms.CheckBox _cboxHasExtensionLine;
        private System.Windows.Forms.CheckBox _cboxKeepSameLength;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Button _btnSwapAngles;
        private System.Windows.Forms.CheckBox _cboxFlipText;
    }
}
