namespace valsaVia.Controls
{
    partial class UCTextEffectSettings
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
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTextEffectSettings));
            this._tabControlTextEffect = new System.Windows.Forms.TabControl();
            this.tabPageOutline = new System.Windows.Forms.TabPage();
            this._rbOutlineNoLine = new System.Windows.Forms.RadioButton();
            this._rbOutlineSolidLine = new System.Windows.Forms.RadioButton();
            this._panelSolidOutline = new System.Windows.Forms.Panel();
            this._btnOutlineDash = new valsaVia.Utility.SelectListItemButton();
            this.lblDash = new System.Windows.Forms.Label();
            this.lblPixel = new System.Windows.Forms.Label();
            this.lblThickness = new System.Windows.Forms.Label();
            this.gbColor = new System.Windows.Forms.GroupBox();
            this._lblOpacity = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this._btnOutlineAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._btnOutlineColor = new valsaVia.Utility.SelectColorButton();
            this.lblJoin = new System.Windows.Forms.Label();
            this._spinOutlineThickness = new System.Windows.Forms.NumericUpDown();
            this.cboxOutlineJoin = new valsaVia.Utility.CustomComboBox();
            this.picBoxOutlineJoinPreview = new System.Windows.Forms.PictureBox();
            this.tabPageFill = new System.Windows.Forms.TabPage();
            this._gbGradient = new System.Windows.Forms.GroupBox();
            this._ucGradient = new valsaVia.Controls.UCGradientColor();
            this._gboxTextFillType = new System.Windows.Forms.GroupBox();
            this._rbTextFillNoFill = new System.Windows.Forms.RadioButton();
            this._rbTextFillColor = new System.Windows.Forms.RadioButton();
            this._rbTextFillGradient = new System.Windows.Forms.RadioButton();
            this._rbTextFillPicture = new System.Windows.Forms.RadioButton();
            this._gbTextFillImage = new System.Windows.Forms.GroupBox();
            this._btnTextFillTileConfig = new System.Windows.Forms.Button();
            this._btnTextFillStretchConfig = new System.Windows.Forms.Button();
            this._rbTextFillImageTile = new System.Windows.Forms.RadioButton();
            this._rbTextFillImageStretch = new System.Windows.Forms.RadioButton();
            this._lblPicOpacity = new System.Windows.Forms.Label();
            this._btnTextFillPicture = new System.Windows.Forms.Button();
            this._btnTextFillAlphaImage = new valsaVia.Utility.SelectAlphaButton();
            this._gbTextFillColor = new System.Windows.Forms.GroupBox();
            this._btnTextFillColor = new valsaVia.Utility.SelectColorButton();
            this._lblFillOpacity = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._btnTextFillAlphaColor = new valsaVia.Utility.SelectAlphaButton();
            this.tabPageShadow = new System.Windows.Forms.TabPage();
            this._ucShadowSettings = new valsaVia.Controls.UCShadowSettings();
            this.tabPageGlow = new System.Windows.Forms.TabPage();
            this._ucGlowSettings = new valsaVia.Controls.UCGlowSettings();
            this._menuLineStyles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._cboxUseTextEffect = new System.Windows.Forms.CheckBox();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this._tabControlTextEffect.SuspendLayout();
            this.tabPageOutline.SuspendLayout();
            this._panelSolidOutline.SuspendLayout();
            this.gbColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinOutlineThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOutlineJoinPreview)).BeginInit();
            this.tabPageFill.SuspendLayout();
            this._gbGradient.SuspendLayout();
            this._gboxTextFillType.SuspendLayout();
            this._gbTextFillImage.SuspendLayout();
            this._gbTextFillColor.SuspendLayout();
            this.tabPageShadow.SuspendLayout();
            this.tabPageGlow.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControlTextEffect
            // 
            this._tabControlTextEffect.Controls.Add(this.tabPageOutline);
            this._tabControlTextEffect.Controls.Add(this.tabPageFill);
            this._tabControlTextEffect.Controls.Add(this.tabPageShadow);
            this._tabControlTextEffect.Controls.Add(this.tabPageGlow);
            resources.ApplyResources(this._tabControlTextEffect, "_tabControlTextEffect");
            this._tabControlTextEffect.Name = "_tabControlTextEffect";
            this._tabControlTextEffect.SelectedIndex = 0;
            // 
            // tabPageOutline
            // 
            this.tabPageOutline.Controls.Add(this._rbOutlineNoLine);
            this.tabPageOutline.Controls.Add(this._rbOutlineSolidLine);
            this.tabPageOutline.Controls.Add(this._panelSolidOutline);
            resources.ApplyResources(this.tabPageOutline, "tabPageOutline");
            this.tabPageOutline.Name = "tabPageOutline";
            this.tabPageOutline.UseVisualStyleBackColor = true;
            // 
            // _rbOutlineNoLine
            // 
            resources.ApplyResources(this._rbOutlineNoLine, "_rbOutlineNoLine");
            this._rbOutlineNoLine.Name = "_rbOutlineNoLine";
            this._rbOutlineNoLine.UseVisualStyleBackColor = true;
            this._rbOutlineNoLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbOutlineSolidLine
            // 
            resources.ApplyResources(this._rbOutlineSolidLine, "_rbOutlineSolidLine");
            this._rbOutlineSolidLine.Checked = true;
            this._rbOutlineSolidLine.Name = "_rbOutlineSolidLine";
            this._rbOutlineSolidLine.TabStop = true;
            this._rbOutlineSolidLine.UseVisualStyleBackColor = true;
            this._rbOutlineSolidLine.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _panelSolidOutline
            // 
            this._panelSolidOutline.Controls.Add(this._btnOutlineDash);
            this._panelSolidOutline.Controls.Add(this.lblDash);
            this._panelSolidOutline.Controls.Add(this.lblPixel);
            this._panelSolidOutline.Controls.Add(this.lblThickness);
            this._panelSolidOutline.Controls.Add(this.gbColor);
            this._panelSolidOutline.Controls.Add(this.lblJoin);
            this._panelSolidOutline.Controls.Add(this._spinOutlineThickness);
            this._panelSolidOutline.Controls.Add(this.cboxOutlineJoin);
            this._panelSolidOutline.Controls.Add(this.picBoxOutlineJoinPreview);
            resources.ApplyResources(this._panelSolidOutline, "_panelSolidOutline");
            this._panelSolidOutline.Name = "_panelSolidOutline";
            // 
            // _btnOutlineDash
            // 
            this._btnOutlineDash.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnOutlineDash.BackColor = System.Drawing.Color.Transparent;
            this._btnOutlineDash.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnOutlineDash.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnOutlineDash.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnOutlineDash.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnOutlineDash.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnOutlineDash.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnOutlineDash.FadingSpeed = 35;
            this._btnOutlineDash.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnOutlineDash, "_btnOutlineDash");
            this._btnOutlineDash.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnOutlineDash.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnOutlineDash.ImageOffsetX = 2;
            this._btnOutlineDash.ImageOffsetY = 0;
            this._btnOutlineDash.IsPressed = false;
            this._btnOutlineDash.KeepPress = false;
            this._btnOutlineDash.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnOutlineDash.MenuPos = new System.Drawing.Point(0, 0);
            this._btnOutlineDash.Name = "_btnOutlineDash";
            this._btnOutlineDash.Radius = 6;
            this._btnOutlineDash.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnOutlineDash.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnOutlineDash.SplitDistance = 15;
            this._btnOutlineDash.Title = "";
            this._toolTip.SetToolTip(this._btnOutlineDash, resources.GetString("_btnOutlineDash.ToolTip"));
            this._btnOutlineDash.UseVisualStyleBackColor = true;
            // 
            // lblDash
            // 
            resources.ApplyResources(this.lblDash, "lblDash");
            this.lblDash.Name = "lblDash";
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            // 
            // lblThickness
            // 
            resources.ApplyResources(this.lblThickness, "lblThickness");
            this.lblThickness.Name = "lblThickness";
            // 
            // gbColor
            // 
            this.gbColor.Controls.Add(this._lblOpacity);
            this.gbColor.Controls.Add(this.lblColor);
            this.gbColor.Controls.Add(this._btnOutlineAlpha);
            this.gbColor.Controls.Add(this._btnOutlineColor);
            resources.ApplyResources(this.gbColor, "gbColor");
            this.gbColor.Name = "gbColor";
            this.gbColor.TabStop = false;
            // 
            // _lblOpacity
            // 
            resources.ApplyResources(this._lblOpacity, "_lblOpacity");
            this._lblOpacity.Name = "_lblOpacity";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // _btnOutlineAlpha
            // 
            this._btnOutlineAlpha.AlphaValue = 255;
            this._btnOutlineAlpha.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnOutlineAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnOutlineAlpha.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnOutlineAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnOutlineAlpha.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnOutlineAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnOutlineAlpha.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnOutlineAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnOutlineAlpha.FadingSpeed = 35;
            this._btnOutlineAlpha.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnOutlineAlpha, "_btnOutlineAlpha");
            this._btnOutlineAlpha.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnOutlineAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnOutlineAlpha.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnOutlineAlpha.ImageOffsetX = 3;
            this._btnOutlineAlpha.ImageOffsetY = 0;
            this._btnOutlineAlpha.IsPressed = false;
            this._btnOutlineAlpha.KeepPress = false;
            this._btnOutlineAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnOutlineAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnOutlineAlpha.Name = "_btnOutlineAlpha";
            this._btnOutlineAlpha.Radius = 6;
            this._btnOutlineAlpha.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnOutlineAlpha.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnOutlineAlpha.SplitDistance = 13;
            this._btnOutlineAlpha.Title = "";
            this._toolTip.SetToolTip(this._btnOutlineAlpha, resources.GetString("_btnOutlineAlpha.ToolTip"));
            this._btnOutlineAlpha.UseVisualStyleBackColor = true;
            this._btnOutlineAlpha.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnOutlineColor
            // 
            this._btnOutlineColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnOutlineColor.BackColor = System.Drawing.Color.Transparent;
            this._btnOutlineColor.ColorBarHeight = 3;
            this._btnOutlineColor.ColorBarLeft = 4;
            this._btnOutlineColor.ColorBarTop = 15;
            this._btnOutlineColor.ColorBarWidth = 14;
            this._btnOutlineColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnOutlineColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnOutlineColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnOutlineColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnOutlineColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnOutlineColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnOutlineColor.CurrentColor = System.Drawing.Color.Black;
            this._btnOutlineColor.FadingSpeed = 35;
            this._btnOutlineColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnOutlineColor, "_btnOutlineColor");
            this._btnOutlineColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnOutlineColor.HasColor = true;
            this._btnOutlineColor.HasNoColorOption = false;
            this._btnOutlineColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnOutlineColor.ImageOffsetX = 4;
            this._btnOutlineColor.ImageOffsetY = -1;
            this._btnOutlineColor.IsPressed = false;
            this._btnOutlineColor.KeepPress = false;
            this._btnOutlineColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnOutlineColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnOutlineColor.Name = "_btnOutlineColor";
            this._btnOutlineColor.NoColorOptionCaption = "No Color";
            this._btnOutlineColor.Radius = 6;
            this._btnOutlineColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnOutlineColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnOutlineColor.SplitDistance = 13;
            this._btnOutlineColor.Title = "";
            this._btnOutlineColor.UseVisualStyleBackColor = true;
            // 
            // lblJoin
            // 
            resources.ApplyResources(this.lblJoin, "lblJoin");
            this.lblJoin.Name = "lblJoin";
            // 
            // _spinOutlineThickness
            // 
            resources.ApplyResources(this._spinOutlineThickness, "_spinOutlineThickness");
            this._spinOutlineThickness.Name = "_spinOutlineThickness";
            this._spinOutlineThickness.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // cboxOutlineJoin
            // 
            this.cboxOutlineJoin.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboxOutlineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxOutlineJoin.FormattingEnabled = true;
            resources.ApplyResources(this.cboxOutlineJoin, "cboxOutlineJoin");
            this.cboxOutlineJoin.Name = "cboxOutlineJoin";
            // 
            // picBoxOutlineJoinPreview
            // 
            this.picBoxOutlineJoinPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picBoxOutlineJoinPreview, "picBoxOutlineJoinPreview");
            this.picBoxOutlineJoinPreview.Name = "picBoxOutlineJoinPreview";
            this.picBoxOutlineJoinPreview.TabStop = false;
            // 
            // tabPageFill
            // 
            this.tabPageFill.Controls.Add(this._gbGradient);
            this.tabPageFill.Controls.Add(this._gboxTextFillType);
            this.tabPageFill.Controls.Add(this._gbTextFillImage);
            this.tabPageFill.Controls.Add(this._gbTextFillColor);
            resources.ApplyResources(this.tabPageFill, "tabPageFill");
            this.tabPageFill.Name = "tabPageFill";
            this.tabPageFill.UseVisualStyleBackColor = true;
            // 
            // _gbGradient
            // 
            this._gbGradient.Controls.Add(this._ucGradient);
            resources.ApplyResources(this._gbGradient, "_gbGradient");
            this._gbGradient.Name = "_gbGradient";
            this._gbGradient.TabStop = false;
            // 
            // _ucGradient
            // 
            this._ucGradient.AllowChooseGradients = true;
            resources.ApplyResources(this._ucGradient, "_ucGradient");
            this._ucGradient.Name = "_ucGradient";
            // 
            // _gboxTextFillType
            // 
            this._gboxTextFillType.Controls.Add(this._rbTextFillNoFill);
            this._gboxTextFillType.Controls.Add(this._rbTextFillColor);
            this._gboxTextFillType.Controls.Add(this._rbTextFillGradient);
            this._gboxTextFillType.Controls.Add(this._rbTextFillPicture);
            resources.ApplyResources(this._gboxTextFillType, "_gboxTextFillType");
            this._gboxTextFillType.Name = "_gboxTextFillType";
            this._gboxTextFillType.TabStop = false;
            // 
            // _rbTextFillNoFill
            // 
            resources.ApplyResources(this._rbTextFillNoFill, "_rbTextFillNoFill");
            this._rbTextFillNoFill.Name = "_rbTextFillNoFill";
            this._rbTextFillNoFill.UseVisualStyleBackColor = true;
            this._rbTextFillNoFill.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbTextFillColor
            // 
            resources.ApplyResources(this._rbTextFillColor, "_rbTextFillColor");
            this._rbTextFillColor.Checked = true;
            this._rbTextFillColor.Name = "_rbTextFillColor";
            this._rbTextFillColor.TabStop = true;
            this._rbTextFillColor.UseVisualStyleBackColor = true;
            this._rbTextFillColor.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbTextFillGradient
            // 
            resources.ApplyResources(this._rbTextFillGradient, "_rbTextFillGradient");
            this._rbTextFillGradient.Name = "_rbTextFillGradient";
            this._rbTextFillGradient.UseVisualStyleBackColor = true;
            // 
            // _rbTextFillPicture
            // 
            resources.ApplyResources(this._rbTextFillPicture, "_rbTextFillPicture");
            this._rbTextFillPicture.Name = "_rbTextFillPicture";
            this._rbTextFillPicture.UseVisualStyleBackColor = true;
            this._rbTextFillPicture.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gbTextFillImage
            // 
            this._gbTextFillImage.Controls.Add(this._btnTextFillTileConfig);
            this._gbTextFillImage.Controls.Add(this._btnTextFillStretchConfig);
            this._gbTextFillImage.Controls.Add(this._rbTextFillImageTile);
            this._gbTextFillImage.Controls.Add(this._rbTextFillImageStretch);
            this._gbTextFillImage.Controls.Add(this._lblPicOpacity);
            this._gbTextFillImage.Controls.Add(this._btnTextFillPicture);
            this._gbTextFillImage.Controls.Add(this._btnTextFillAlphaImage);
            resources.ApplyResources(this._gbTextFillImage, "_gbTextFillImage");
            this._gbTextFillImage.Name = "_gbTextFillImage";
            this._gbTextFillImage.TabStop = false;
            // 
            // _btnTextFillTileConfig
            // 
            resources.ApplyResources(this._btnTextFillTileConfig, "_btnTextFillTileConfig");
            this._btnTextFillTileConfig.Name = "_btnTextFillTileConfig";
            this._btnTextFillTileConfig.UseVisualStyleBackColor = true;
            this._btnTextFillTileConfig.Click += new System.EventHandler(this._btnTextFillTileConfig_Click);
            // 
            // _btnTextFillStretchConfig
            // 
            resources.ApplyResources(this._btnTextFillStretchConfig, "_btnTextFillStretchConfig");
            this._btnTextFillStretchConfig.Name = "_btnTextFillStretchConfig";
            this._btnTextFillStretchConfig.UseVisualStyleBackColor = true;
            this._btnTextFillStretchConfig.Click += new System.EventHandler(this._btnTextFillStretchConfig_Click);
            // 
            // _rbTextFillImageTile
            // 
            resources.ApplyResources(this._rbTextFillImageTile, "_rbTextFillImageTile");
            this._rbTextFillImageTile.Name = "_rbTextFillImageTile";
            this._rbTextFillImageTile.UseVisualStyleBackColor = true;
            this._rbTextFillImageTile.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbTextFillImageStretch
            // 
            resources.ApplyResources(this._rbTextFillImageStretch, "_rbTextFillImageStretch");
            this._rbTextFillImageStretch.Checked = true;
            this._rbTextFillImageStretch.Name = "_rbTextFillImageStretch";
            this._rbTextFillImageStretch.TabStop = true;
            this._rbTextFillImageStretch.UseVisualStyleBackColor = true;
            this._rbTextFillImageStretch.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblPicOpacity
            // 
            resources.ApplyResources(this._lblPicOpacity, "_lblPicOpacity");
            this._lblPicOpacity.Name = "_lblPicOpacity";
            // 
            // _btnTextFillPicture
            // 
            resources.ApplyResources(this._btnTextFillPicture, "_btnTextFillPicture");
            this._btnTextFillPicture.Name = "_btnTextFillPicture";
            this._btnTextFillPicture.UseVisualStyleBackColor = true;
            this._btnTextFillPicture.Click += new System.EventHandler(this._btnTextFillPicture_Click);
            // 
            // _btnTextFillAlphaImage
            // 
            this._btnTextFillAlphaImage.AlphaValue = 255;
            this._btnTextFillAlphaImage.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnTextFillAlphaImage.BackColor = System.Drawing.Color.Transparent;
            this._btnTextFillAlphaImage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnTextFillAlphaImage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnTextFillAlphaImage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnTextFillAlphaImage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnTextFillAlphaImage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnTextFillAlphaImage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnTextFillAlphaImage.FadingSpeed = 35;
            this._btnTextFillAlphaImage.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnTextFillAlphaImage, "_btnTextFillAlphaImage");
            this._btnTextFillAlphaImage.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnTextFillAlphaImage.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnTextFillAlphaImage.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnTextFillAlphaImage.ImageOffsetX = 3;
            this._btnTextFillAlphaImage.ImageOffsetY = 0;
            this._btnTextFillAlphaImage.IsPressed = false;
            this._btnTextFillAlphaImage.KeepPress = false;
            this._btnTextFillAlphaImage.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnTextFillAlphaImage.MenuPos = new System.Drawing.Point(0, 0);
            this._btnTextFillAlphaImage.Name = "_btnTextFillAlphaImage";
            this._btnTextFillAlphaImage.Radius = 6;
            this._btnTextFillAlphaImage.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnTextFillAlphaImage.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnTextFillAlphaImage.SplitDistance = 13;
            this._btnTextFillAlphaImage.Title = "";
            this._toolTip.SetToolTip(this._btnTextFillAlphaImage, resources.GetString("_btnTextFillAlphaImage.ToolTip"));
            this._btnTextFillAlphaImage.UseVisualStyleBackColor = true;
            // 
            // _gbTextFillColor
            // 
            this._gbTextFillColor.Controls.Add(this._btnTextFillColor);
            this._gbTextFillColor.Controls.Add(this._lblFillOpacity);
            this._gbTextFillColor.Controls.Add(this.label1);
            this._gbTextFillColor.Controls.Add(this._btnTextFillAlphaColor);
            resources.ApplyResources(this._gbTextFillColor, "_gbTextFillColor");
            this._gbTextFillColor.Name = "_gbTextFillColor";
            this._gbTextFillColor.TabStop = false;
            // 
            // _btnTextFillColor
            //  
            this._btnTextFillColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnTextFillColor.BackColor = System.Drawing.Color.Transparent;
            this._btnTextFillColor.ColorBarHeight = 3;
            this._btnTextFillColor.ColorBarLeft = 4;
            this._btnTextFillColor.ColorBarTop = 15;
            this._btnTextFillColor.ColorBarWidth = 14;
            this._btnTextFillColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnTextFillColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnTextFillColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnTextFillColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnTextFillColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnTextFillColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnTextFillColor.CurrentColor = System.Drawing.Color.Black;
            this._btnTextFillColor.FadingSpeed = 35;
            this._btnTextFillColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnTextFillColor, "_btnTextFillColor");
            this._btnTextFillColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnTextFillColor.HasColor = true;
            this._btnTextFillColor.HasNoColorOption = false;
            this._btnTextFillColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnTextFillColor.ImageOffsetX = 4;
            this._btnTextFillColor.ImageOffsetY = -2;
            this._btnTextFillColor.IsPressed = false;
            this._btnTextFillColor.KeepPress = false;
            this._btnTextFillColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnTextFillColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnTextFillColor.Name = "_btnTextFillColor";
            this._btnTextFillColor.NoColorOptionCaption = "No Color";
            this._btnTextFillColor.Radius = 6;
            this._btnTextFillColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnTextFillColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnTextFillColor.SplitDistance = 13;
            this._btnTextFillColor.Title = "";
            this._btnTextFillColor.UseVisualStyleBackColor = true;
            // 
            // _lblFillOpacity
            // 
            resources.ApplyResources(this._lblFillOpacity, "_lblFillOpacity");
            this._lblFillOpacity.Name = "_lblFillOpacity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _btnTextFillAlphaColor
            // 
            this._btnTextFillAlphaColor.AlphaValue = 255;
            this._btnTextFillAlphaColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Right;
            this._btnTextFillAlphaColor.BackColor = System.Drawing.Color.Transparent;
            this._btnTextFillAlphaColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnTextFillAlphaColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnTextFillAlphaColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnTextFillAlphaColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnTextFillAlphaColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnTextFillAlphaColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnTextFillAlphaColor.FadingSpeed = 35;
            this._btnTextFillAlphaColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnTextFillAlphaColor, "_btnTextFillAlphaColor");
            this._btnTextFillAlphaColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnTextFillAlphaColor.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnTextFillAlphaColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnTextFillAlphaColor.ImageOffsetX = 3;
            this._btnTextFillAlphaColor.ImageOffsetY = 0;
            this._btnTextFillAlphaColor.IsPressed = false;
            this._btnTextFillAlphaColor.KeepPress = false;
            this._btnTextFillAlphaColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnTextFillAlphaColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnTextFillAlphaColor.Name = "_btnTextFillAlphaColor";
            this._btnTextFillAlphaColor.Radius = 6;
            this._btnTextFillAlphaColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnTextFillAlphaColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.SplitNone;
            this._btnTextFillAlphaColor.SplitDistance = 13;
            this._btnTextFillAlphaColor.Title = "";
            this._btnTextFillAlphaColor.UseVisualStyleBackColor = true;
            // 
            // tabPageShadow
            // 
            this.tabPageShadow.Controls.Add(this._ucShadowSettings);
            resources.ApplyResources(this.tabPageShadow, "tabPageShadow");
            this.tabPageShadow.Name = "tabPageShadow";
            this.tabPageShadow.UseVisualStyleBackColor = true;
            // 
            // _ucShadowSettings
            // 
            resources.ApplyResources(this._ucShadowSettings, "_ucShadowSettings");
            this._ucShadowSettings.Name = "_ucShadowSettings";
            // 
            // tabPageGlow
            // 
            this.tabPageGlow.Controls.Add(this._ucGlowSettings);
            resources.ApplyResources(this.tabPageGlow, "tabPageGlow");
            this.tabPageGlow.Name = "tabPageGlow";
            this.tabPageGlow.UseVisualStyleBackColor = true;
            // 
            // _ucGlowSettings
            // 
            resources.ApplyResources(this._ucGlowSettings, "_ucGlowSettings");
            this._ucGlowSettings.Name = "_ucGlowSettings";
            // 
            // _menuLineStyles
            // 
            resources.ApplyResources(this._menuLineStyles, "_menuLineStyles");
            this._menuLineStyles.Name = "_menuLineStyles";
            this._menuLineStyles.ShowImageMargin = false;
            // 
            // _cboxUseTextEffect
            // 
            resources.ApplyResources(this._cboxUseTextEffect, "_cboxUseTextEffect");
            this._cboxUseTextEffect.Name = "_cboxUseTextEffect";
            this._cboxUseTextEffect.UseVisualStyleBackColor = true;
            this._cboxUseTextEffect.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this._cboxUseTextEffect);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this._tabControlTextEffect);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // UCTextEffectSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelTop);
            this.Name = "UCTextEffectSettings";
            this.Load += new System.EventHandler(this.UCTextEffectSettings_Load);
            this._tabControlTextEffect.ResumeLayout(false);
            this.tabPageOutline.ResumeLayout(false);
            this.tabPageOutline.PerformLayout();
            this._panelSolidOutline.ResumeLayout(false);
            this._panelSolidOutline.PerformLayout();
            this.gbColor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinOutlineThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxOutlineJoinPreview)).EndInit();
            this.tabPageFill.ResumeLayout(false);
            this._gbGradient.ResumeLayout(false);
            this._gboxTextFillType.ResumeLayout(false);
            this._gboxTextFillType.PerformLayout();
            this._gbTextFillImage.ResumeLayout(false);
            this._gbTextFillImage.PerformLayout();
            this._gbTextFillColor.ResumeLayout(false);
            this.tabPageShadow.ResumeLayout(false);
            this.tabPageGlow.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl _tabControlTextEffect;
        private System.Windows.Forms.TabPage tabPageOutline;
        private System.Windows.Forms.TabPage tabPageFill;
        private System.Windows.Forms.TabPage tabPageShadow;
        private valsaVia.Utility.CustomComboDropList _dropListJoin;
        private LineJoinPreviewer _lineJoinPreviewer;
        private DashItemsController _dashController;
        private System.Windows.Forms.Label lblPixel;
        private System.Windows.Forms.GroupBox gbColor;
        private System.Windows.Forms.Label _lblOpacity;
        private System.Windows.Forms.Label lblColor;
        private valsaVia.Utility.SelectAlphaButton _btnOutlineAlpha;
        private valsaVia.Utility.SelectColorButton _btnOutlineColor;
        private System.Windows.Forms.NumericUpDown _spinOutlineThickness;
        private System.Windows.Forms.PictureBox picBoxOutlineJoinPreview;
        private valsaVia.Utility.CustomComboBox cboxOutlineJoin;
        private System.Windows.Forms.Label lblJoin;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.Label lblDash;
        private valsaVia.Utility.RadioButtonGroup _rbGroupOutlineType;
        private valsaVia.Utility.RadioButtonGroup _rbGroupTextFillType;
        private valsaVia.Utility.RadioButtonGroup _rbGroupTextFillImageFillType;
        private System.Windows.Forms.GroupBox _gbTextFillColor;
        private valsaVia.Utility.SelectColorButton _btnTextFillColor;
        private System.Windows.Forms.Label _lblFillOpacity;
        private System.Windows.Forms.Label label1;
        private valsaVia.Utility.SelectAlphaButton _btnTextFillAlphaColor;
        private System.Windows.Forms.RadioButton _rbTextFillNoFill;
        private System.Windows.Forms.RadioButton _rbTextFillColor;
        private System.Windows.Forms.RadioButton _rbTextFillPicture;
        private System.Windows.Forms.CheckBox _cboxUseTextEffect;
        private System.Windows.Forms.Panel _panelSolidOutline;
        private System.Windows.Forms.RadioButton _rbOutlineNoLine;
        private System.Windows.Forms.RadioButton _rbOutlineSolidLine;
        private System.Windows.Forms.ContextMenuStrip _menuLineStyles;
        private System.Windows.Forms.ToolTip _toolTip;
        private FormStretchSettings _frmStretchSettings;
        private FormTilingOptions _frmTiling;
        private System.Windows.Forms.GroupBox _gbTextFillImage;
        private System.Windows.Forms.Button _btnTextFillTileConfig;
        private System.Windows.Forms.Button _btnTextFillStretchConfig;
        private System.Windows.Forms.RadioButton _rbTextFillImageTile;
        private System.Windows.Forms.RadioButton _rbTextFillImageStretch;
        private System.Windows.Forms.Label _lblPicOpacity;
        private System.Windows.Forms.Button _btnTextFillPicture;
        private valsaVia.Utility.SelectAlphaButton _btnTextFillAlphaImage;
        private System.Windows.Forms.RadioButton _rbTextFillGradient;
        private System.Windows.Forms.GroupBox _gboxTextFillType;
        private System.Windows.Forms.GroupBox _gbGradient;
        private UCGradientColor _ucGradient;
        private valsaVia.Utility.SelectListItemButton _btnOutlineDash;
        private System.Windows.Forms.TabPage tabPageGlow;
        private UCGlowSettings _ucGlowSettings;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelMain;
        private UCShadowSettings _ucShadowSettings;
    }
}
