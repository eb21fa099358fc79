namespace valsaVia.Controls
{
    partial class UCFillSettings
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改 
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFillSettings));
			this._rbColor = new System.Windows.Forms.RadioButton();
			this._rbNoFill = new System.Windows.Forms.RadioButton();
			this._rbPicture = new System.Windows.Forms.RadioButton();
			this._gbColor = new System.Windows.Forms.GroupBox();
			this._btnColor = new valsaVia.Utility.SelectColorButton();
			this._lblFillOpacity = new System.Windows.Forms.Label();
			this.lblColor = new System.Windows.Forms.Label();
			this._btnAlphaColor = new valsaVia.Utility.SelectAlphaButton();
			this._gboxFillType = new System.Windows.Forms.GroupBox();
			this._rbCurrentImage = new System.Windows.Forms.RadioButton();
			this._rbGradient = new System.Windows.Forms.RadioButton();
			this._gbImage = new System.Windows.Forms.GroupBox();
			this._ucConfigPicFill = new valsaVia.Controls.UCConfigPicFill();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._ucGradient = new valsaVia.Controls.UCGradientColor();
			this._gbGradient = new System.Windows.Forms.GroupBox();
			this._gbCurrentImage = new System.Windows.Forms.GroupBox();
			this._ucConfigFillCurImage = new valsaVia.Controls.UCConfigFillCurImage();
			this._gbColor.SuspendLayout();
			this._gboxFillType.SuspendLayout();
			this._gbImage.SuspendLayout();
			this._gbGradient.SuspendLayout();
			this._gbCurrentImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// _rbColor
			// 
			resources.ApplyResources(this._rbColor, "_rbColor");
			this._rbColor.Name = "_rbColor";
			this._rbColor.TabStop = true;
			this._toolTip.SetToolTip(this._rbColor, resources.GetString("_rbColor.ToolTip"));
			this._rbColor.UseVisualStyleBackColor = true;
			this._rbColor.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _rbNoFill
			// 
			resources.ApplyResources(this._rbNoFill, "_rbNoFill");
			this._rbNoFill.Name = "_rbNoFill";
			this._rbNoFill.TabStop = true;
			this._toolTip.SetToolTip(this._rbNoFill, resources.GetString("_rbNoFill.ToolTip"));
			this._rbNoFill.UseVisualStyleBackColor = true;
			this._rbNoFill.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _rbPicture
			// 
			resources.ApplyResources(this._rbPicture, "_rbPicture");
			this._rbPicture.Name = "_rbPicture";
			this._rbPicture.TabStop = true;
			this._toolTip.SetToolTip(this._rbPicture, resources.GetString("_rbPicture.ToolTip"));
			this._rbPicture.UseVisualStyleBackColor = true;
			this._rbPicture.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _gbColor
			// 
			resources.ApplyResources(this._gbColor, "_gbColor");
			this._gbColor.Controls.Add(this._btnColor);
			this._gbColor.Controls.Add(this._lblFillOpacity);
			this._gbColor.Controls.Add(this.lblColor);
			this._gbColor.Controls.Add(this._btnAlphaColor);
			this._gbColor.Name = "_gbColor";
			this._gbColor.TabStop = false;
			this._toolTip.SetToolTip(this._gbColor, resources.GetString("_gbColor.ToolTip"));
			// 
			// _btnColor
			// 
			resources.ApplyResources(this._btnColor, "_btnColor");
			this._btnColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.UpTriangular;
			this._btnColor.BackColor = System.Drawing.Color.Transparent;
			this._btnColor.ColorBarHeight = 3;
			this._btnColor.ColorBarLeft = 4;
			this._btnColor.ColorBarTop = 15;
			this._btnColor.ColorBarWidth = 14;
			this._btnColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnColor.CurrentColor = System.Drawing.Color.Black;
			this._btnColor.FadingSpeed = 35;
			this._btnColor.FlatAppearance.BorderSize = 0;
			this._btnColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.DropDownList;
			this._btnColor.HasColor = true;
			this._btnColor.HasNoColorOption = false;
			this._btnColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Custom;
			this._btnColor.ImageOffsetX = 4;
			this._btnColor.ImageOffsetY = -2;
			this._btnColor.IsPressed = false;
			this._btnColor.KeepPress = false;
			this._btnColor.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnColor.MenuPos = new System.Drawing.Point(0, 0);
			this._btnColor.Name = "_btnColor";
			this._btnColor.NoColorOptionCaption = "No Color";
			this._btnColor.Radius = 6;
			this._btnColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ShowAll;
			this._btnColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.BottomLeft;
			this._btnColor.SplitDistance = 13;
			this._btnColor.Title = "";
			this._toolTip.SetToolTip(this._btnColor, resources.GetString("_btnColor.ToolTip"));
			this._btnColor.UseVisualStyleBackColor = true;
			// 
			// _lblFillOpacity
			// 
			resources.ApplyResources(this._lblFillOpacity, "_lblFillOpacity");
			this._lblFillOpacity.Name = "_lblFillOpacity";
			this._toolTip.SetToolTip(this._lblFillOpacity, resources.GetString("_lblFillOpacity.ToolTip"));
			// 
			// lblColor
			// 
			resources.ApplyResources(this.lblColor, "lblColor");
			this.lblColor.Name = "lblColor";
			this._toolTip.SetToolTip(this.lblColor, resources.GetString("lblColor.ToolTip"));
			// 
			// _btnAlphaColor
			// 
			resources.ApplyResources(this._btnAlphaColor, "_btnAlphaColor");
			this._btnAlphaColor.AlphaValue = 255;
			this._btnAlphaColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.UpTriangular;
			this._btnAlphaColor.BackColor = System.Drawing.Color.Transparent;
			this._btnAlphaColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnAlphaColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnAlphaColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlphaColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnAlphaColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnAlphaColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnAlphaColor.FadingSpeed = 35;
			this._btnAlphaColor.FlatAppearance.BorderSize = 0;
			this._btnAlphaColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.DropDownList;
			this._btnAlphaColor.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
			this._btnAlphaColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Custom;
			this._btnAlphaColor.ImageOffsetX = 3;
			this._btnAlphaColor.ImageOffsetY = 0;
			this._btnAlphaColor.IsPressed = false;
			this._btnAlphaColor.KeepPress = false;
			this._btnAlphaColor.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnAlphaColor.MenuPos = new System.Drawing.Point(0, 0);
			this._btnAlphaColor.Name = "_btnAlphaColor";
			this._btnAlphaColor.Radius = 6;
			this._btnAlphaColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ShowAll;
			this._btnAlphaColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.BottomLeft;
			this._btnAlphaColor.SplitDistance = 13;
			this._btnAlphaColor.Title = "";
			this._toolTip.SetToolTip(this._btnAlphaColor, resources.GetString("_btnAlphaColor.ToolTip"));
			this._btnAlphaColor.UseVisualStyleBackColor = true;
			// 
			// _gboxFillType
			// 
			resources.ApplyResources(this._gboxFillType, "_gboxFillType");
			this._gboxFillType.Controls.Add(this._rbCurrentImage);
			this._gboxFillType.Controls.Add(this._rbGradient);
			this._gboxFillType.Controls.Add(this._rbNoFill);
			this._gboxFillType.Controls.Add(this._rbColor);
			this._gboxFillType.Controls.Add(this._rbPicture);
			this._gboxFillType.Name = "_gboxFillType";
			this._gboxFillType.TabStop = false;
			this._toolTip.SetToolTip(this._gboxFillType, resources.GetString("_gboxFillType.ToolTip"));
			// 
			// _rbCurrentImage
			// 
			resources.ApplyResources(this._rbCurrentImage, "_rbCurrentImage");
			this._rbCurrentImage.Name = "_rbCurrentImage";
			this._rbCurrentImage.TabStop = true;
			this._toolTip.SetToolTip(this._rbCurrentImage, resources.GetString("_rbCurrentImage.ToolTip"));
			this._rbCurrentImage.UseVisualStyleBackColor = true;
			this._rbCurrentImage.CheckedChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _rbGradient
			// 
			resources.ApplyResources(this._rbGradient, "_rbGradient");
			this._rbGradient.Name = "_rbGradient";
			this._rbGradient.TabStop = true;
			this._toolTip.SetToolTip(this._rbGradient, resources.GetString("_rbGradient.ToolTip"));
			this._rbGradient.UseVisualStyleBackColor = true;
			// 
			// _gbImage
			// 
			resources.ApplyResources(this._gbImage, "_gbImage");
			this._gbImage.Controls.Add(this._ucConfigPicFill);
			this._gbImage.Name = "_gbImage";
			this._gbImage.TabStop = false;
			this._toolTip.SetToolTip(this._gbImage, resources.GetString("_gbImage.ToolTip"));
			// 
			// _ucConfigPicFill
			// 
			resources.ApplyResources(this._ucConfigPicFill, "_ucConfigPicFill");
			this._ucConfigPicFill.Name = "_ucConfigPicFill";
			this._toolTip.SetToolTip(this._ucConfigPicFill, resources.GetString("_ucConfigPicFill.ToolTip"));
			// 
			// _ucGradient
			// 
			resources.ApplyResources(this._ucGradient, "_ucGradient");
			this._ucGradient.AllowChooseGradients = true;
			this._ucGradient.Name = "_ucGradient";
			this._toolTip.SetToolTip(this._ucGradient, resources.GetString("_ucGradient.ToolTip"));
			// 
			// _gbGradient
			// 
			resources.ApplyResources(this._gbGradient, "_gbGradient");
			this._gbGradient.Controls.Add(this._ucGradient);
			this._gbGradient.Name = "_gbGradient";
			this._gbGradient.TabStop = false;
			this._toolTip.SetToolTip(this._gbGradient, resources.GetString("_gbGradient.ToolTip"));
			// 
			// _gbCurrentImage
			// 
			resources.ApplyResources(this._gbCurrentImage, "_gbCurrentImage");
			this._gbCurrentImage.Controls.Add(this._ucConfigFillCurImage);
			this._gbCurrentImage.Name = "_gbCurrentImage";
			this._gbCurrentImage.TabStop = false;
			this._toolTip.SetToolTip(this._gbCurrentImage, resources.GetString("_gbCurrentImage.ToolTip"));
			// 
			// _ucConfigFillCurImage
			// 
			resources.ApplyResources(this._ucConfigFillCurImage, "_ucConfigFillCurImage");
			this._ucConfigFillCurImage.Name = "_ucConfigFillCurImage";
			this._toolTip.SetToolTip(this._ucConfigFillCurImage, resources.GetString("_ucConfigFillCurImage.ToolTip"));
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gbCurrentImage);
			this.Controls.Add(this._gbGradient);
			this.Controls.Add(this._gbImage);
			this.Controls.Add(this._gbColor);
			this.Controls.Add(this._gboxFillType);
			this.Name = "UCFillSettings";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this._gbColor.ResumeLayout(false);
			this._gboxFillType.ResumeLayout(false);
			this._gboxFillType.PerformLayout();
			this._gbImage.ResumeLayout(false);
			this._gbGradient.ResumeLayout(false);
			this._gbCurrentImage.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.RadioButton _rbColor;
		private System.Windows.Forms.RadioButton _rbNoFill;
		private System.Windows.Forms.RadioButton _rbPicture;
		private System.Windows.Forms.GroupBox _gbColor;
		private System.Windows.Forms.Label _lblFillOpacity;
		private System.Windows.Forms.Label lblColor;
		private valsaVia.Utility.SelectAlphaButton _btnAlphaColor;
		private valsaVia.Utility.SelectColorButton _btnColor;
		private System.Windows.Forms.GroupBox _gboxFillType;
		private System.Windows.Forms.GroupBox _gbImage;
		private System.Windows.Forms.ToolTip _toolTip;
		private System.Windows.Forms.RadioButton _rbGradient;
		private UCGradientColor _ucGradient;
		private System.Windows.Forms.GroupBox _gbGradient;
		private UCConfigPicFill _ucConfigPicFill;
		private System.Windows.Forms.RadioButton _rbCurrentImage;
		private System.Windows.Forms.GroupBox _gbCurrentImage;
		private UCConfigFillCurImage _ucConfigFillCurImage;
    }
}
