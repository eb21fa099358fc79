namespace valsaVia.Controls
{
	partial class UCTextSettings
	{
		private System.ComponentModel.IContainer components;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTextSettings));
			valsaVia.Interface.BulletedListSettings bulletedListSettings1 = new valsaVia.Interface.BulletedListSettings();
			valsaVia.Interface.BasicImageData basicImageData1 = new valsaVia.Interface.BasicImageData();
			valsaVia.Interface.CustomFontSettings customFontSettings1 = new valsaVia.Interface.CustomFontSettings();
			valsaVia.Interface.SimpleColor simpleColor1 = new valsaVia.Interface.SimpleColor();
			valsaVia.Interface.NumberedListSettings numberedListSettings1 = new valsaVia.Interface.NumberedListSettings();
			valsaVia.Interface.CustomFontSettings customFontSettings2 = new valsaVia.Interface.CustomFontSettings();
			valsaVia.Interface.SimpleColor simpleColor2 = new valsaVia.Interface.SimpleColor();
			this.lblText = new System.Windows.Forms.Label();
			this._txtBox = new System.Windows.Forms.TextBox();
			this._gboxMargin = new System.Windows.Forms.GroupBox();
			this._spinMarginTop = new System.Windows.Forms.NumericUpDown();
			this._spinMarginBottom = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._spinMarginLeft = new System.Windows.Forms.NumericUpDown();
			this._spinMarginRight = new System.Windows.Forms.NumericUpDown();
			this.lblMarginRight = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._btnInsertTextFile = new valsaVia.Utility.RibbonMenuButton();
			this._menuVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._btnSpecialCharSymbol = new valsaVia.Utility.SpecialCharSymbolButton();
			this._btnLineSpacing = new valsaVia.Utility.DropDownButton();
			this._menuLineSpacing = new System.Windows.Forms.ContextMenuStrip(this.components);
			this._btnAlignRight = new valsaVia.Utility.RibbonMenuButton();
			this._btnAlignLeft = new valsaVia.Utility.RibbonMenuButton();
			this._btnAlignCenter = new valsaVia.Utility.RibbonMenuButton();
			this._btnVAlignBottom = new valsaVia.Utility.RibbonMenuButton();
			this._btnVAlignTop = new valsaVia.Utility.RibbonMenuButton();
			this._btnVAlignMiddle = new valsaVia.Utility.RibbonMenuButton();
			this._btnBulletedList = new BulletedListButton();
			this._btnNumberedList = new NumberedListButton();
			this._btnFirstLineIndent = new valsaVia.Utility.FirstLineIndentButton();
			this._pnlBottom = new System.Windows.Forms.Panel();
			this._pnlBottomMargin = new System.Windows.Forms.Panel();
			this._pnlBottomButtons = new System.Windows.Forms.Panel();
			this._pnlMain = new System.Windows.Forms.Panel();
			this._pnlMainInput = new System.Windows.Forms.Panel();
			this._pnlMainButton = new System.Windows.Forms.Panel();
			this._btnTextVariable = new valsaVia.Utility.RibbonMenuButton();
			this._pnlMainText = new System.Windows.Forms.Panel();
			this._gboxMargin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).BeginInit();
			this._pnlBottom.SuspendLayout();
			this._pnlBottomMargin.SuspendLayout();
			this._pnlBottomButtons.SuspendLayout();
			this._pnlMain.SuspendLayout();
			this._pnlMainInput.SuspendLayout();
			this._pnlMainButton.SuspendLayout();
			this._pnlMainText.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.Name = "lblText";
			// 
			// _txtBox
			// 
			this._txtBox.AllowDrop = true;
			resources.ApplyResources(this._txtBox, "_txtBox");
			this._txtBox.Name = "_txtBox";
			this._txtBox.TextChanged += new System.EventHandler(this.OnDataChanged);
			this._txtBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtBox_DragDrop);
			this._txtBox.DragOver += new System.Windows.Forms.DragEventHandler(this.txtBox_DragOver);
			this._txtBox.Enter += new System.EventHandler(this.txtBox_Enter);
			this._txtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
			// 
			// _gboxMargin
			// 
			this._gboxMargin.Controls.Add(this._spinMarginTop);
			this._gboxMargin.Controls.Add(this._spinMarginBottom);
			this._gboxMargin.Controls.Add(this.label2);
			this._gboxMargin.Controls.Add(this.label3);
			this._gboxMargin.Controls.Add(this._spinMarginLeft);
			this._gboxMargin.Controls.Add(this._spinMarginRight);
			this._gboxMargin.Controls.Add(this.lblMarginRight);
			this._gboxMargin.Controls.Add(this.label1);
			resources.ApplyResources(this._gboxMargin, "_gboxMargin");
			this._gboxMargin.Name = "_gboxMargin";
			this._gboxMargin.TabStop = false;
			// 
			// _spinMarginTop
			// 
			resources.ApplyResources(this._spinMarginTop, "_spinMarginTop");
			this._spinMarginTop.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this._spinMarginTop.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this._spinMarginTop.Name = "_spinMarginTop";
			this._spinMarginTop.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _spinMarginBottom
			// 
			resources.ApplyResources(this._spinMarginBottom, "_spinMarginBottom");
			this._spinMarginBottom.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._spinMarginBottom.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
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
			// _spinMarginLeft
			// 
			resources.ApplyResources(this._spinMarginLeft, "_spinMarginLeft");
			this._spinMarginLeft.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this._spinMarginLeft.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this._spinMarginLeft.Name = "_spinMarginLeft";
			this._spinMarginLeft.ValueChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _spinMarginRight
			// 
			resources.ApplyResources(this._spinMarginRight, "_spinMarginRight");
			this._spinMarginRight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this._spinMarginRight.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
			this._spinMarginRight.Name = "_spinMarginRight";
			this._spinMarginRight.ValueChanged += new System.EventHandler(this.OnDataChanged);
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
			// _btnInsertTextFile
			// 
			resources.ApplyResources(this._btnInsertTextFile, "_btnInsertTextFile");
			this._btnInsertTextFile.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnInsertTextFile.BackColor = System.Drawing.Color.Transparent;
			this._btnInsertTextFile.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnInsertTextFile.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnInsertTextFile.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnInsertTextFile.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnInsertTextFile.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnInsertTextFile.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnInsertTextFile.DropDownControl = this._menuVariables;
			this._btnInsertTextFile.FadingSpeed = 35;
			this._btnInsertTextFile.FlatAppearance.BorderSize = 0;
			this._btnInsertTextFile.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnInsertTextFile.Image = global::valsaVia.Controls.Properties.Resources.folder;
			this._btnInsertTextFile.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnInsertTextFile.ImageOffsetX = 4;
			this._btnInsertTextFile.ImageOffsetY = 0;
			this._btnInsertTextFile.IsPressed = false;
			this._btnInsertTextFile.KeepPress = false;
			this._btnInsertTextFile.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnInsertTextFile.MenuPos = new System.Drawing.Point(0, 0);
			this._btnInsertTextFile.Name = "_btnInsertTextFile";
			this._btnInsertTextFile.Radius = 6;
			this._btnInsertTextFile.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnInsertTextFile.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnInsertTextFile.SplitDistance = 0;
			this._btnInsertTextFile.Title = "";
			this._toolTip.SetToolTip(this._btnInsertTextFile, resources.GetString("_btnInsertTextFile.ToolTip"));
			this._btnInsertTextFile.UseVisualStyleBackColor = false;
			this._btnInsertTextFile.Click += new System.EventHandler(this._btnInsertTextFile_Click);
			// 
			// _menuVariables
			// 
			this._menuVariables.Name = "_menuVariables";
			resources.ApplyResources(this._menuVariables, "_menuVariables");
			// 
			// _btnSpecialCharSymbol
			// 
			resources.ApplyResources(this._btnSpecialCharSymbol, "_btnSpecialCharSymbol");
			this._btnSpecialCharSymbol.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnSpecialCharSymbol.BackColor = System.Drawing.Color.Transparent;
			this._btnSpecialCharSymbol.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnSpecialCharSymbol.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnSpecialCharSymbol.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnSpecialCharSymbol.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnSpecialCharSymbol.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnSpecialCharSymbol.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnSpecialCharSymbol.ContentBottomPadding = 5;
			this._btnSpecialCharSymbol.FadingSpeed = 35;
			this._btnSpecialCharSymbol.FlatAppearance.BorderSize = 0;
			this._btnSpecialCharSymbol.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnSpecialCharSymbol.Image = global::valsaVia.Controls.Properties.Resources.SpecialSymbol;
			this._btnSpecialCharSymbol.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnSpecialCharSymbol.ImageOffsetX = 5;
			this._btnSpecialCharSymbol.ImageOffsetY = 1;
			this._btnSpecialCharSymbol.IsPressed = false;
			this._btnSpecialCharSymbol.KeepPress = false;
			this._btnSpecialCharSymbol.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnSpecialCharSymbol.MenuPos = new System.Drawing.Point(0, 0);
			this._btnSpecialCharSymbol.Name = "_btnSpecialCharSymbol";
			this._btnSpecialCharSymbol.Radius = 6;
			this._btnSpecialCharSymbol.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnSpecialCharSymbol.ShowItemToolTip = false;
			this._btnSpecialCharSymbol.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnSpecialCharSymbol.SplitDistance = 13;
			this._btnSpecialCharSymbol.Title = "";
			this._toolTip.SetToolTip(this._btnSpecialCharSymbol, resources.GetString("_btnSpecialCharSymbol.ToolTip"));
			this._btnSpecialCharSymbol.UseVisualStyleBackColor = true;
			this._btnSpecialCharSymbol.DataChanged += new System.EventHandler(this._btnSpecialCharSymbol_DataChanged);
			// 
			// _btnLineSpacing
			// 
			this._btnLineSpacing.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnLineSpacing.BackColor = System.Drawing.Color.Transparent;
			this._btnLineSpacing.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnLineSpacing.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnLineSpacing.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnLineSpacing.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnLineSpacing.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnLineSpacing.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnLineSpacing.CurrentData = null;
			this._btnLineSpacing.DropDownControl = this._menuLineSpacing;
			this._btnLineSpacing.FadingSpeed = 35;
			this._btnLineSpacing.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnLineSpacing, "_btnLineSpacing");
			this._btnLineSpacing.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnLineSpacing.Image = global::valsaVia.Controls.Properties.Resources.text_line_spacing;
			this._btnLineSpacing.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnLineSpacing.ImageOffsetX = 3;
			this._btnLineSpacing.ImageOffsetY = 0;
			this._btnLineSpacing.IsPressed = false;
			this._btnLineSpacing.KeepPress = false;
			this._btnLineSpacing.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnLineSpacing.MenuPadding = new System.Windows.Forms.Padding(8, 2, 1, 2);
			this._btnLineSpacing.MenuPos = new System.Drawing.Point(0, 0);
			this._btnLineSpacing.Name = "_btnLineSpacing";
			this._btnLineSpacing.Radius = 6;
			this._btnLineSpacing.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnLineSpacing.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnLineSpacing.SplitDistance = 13;
			this._btnLineSpacing.Title = "";
			this._toolTip.SetToolTip(this._btnLineSpacing, resources.GetString("_btnLineSpacing.ToolTip"));
			this._btnLineSpacing.UseVisualStyleBackColor = true;
			// 
			// _menuLineSpacing
			// 
			this._menuLineSpacing.Name = "_contextMenuLineSpacing";
			resources.ApplyResources(this._menuLineSpacing, "_menuLineSpacing");
			// 
			// _btnAlignRight
			// 
			this._btnAlignRight.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnAlignRight.BackColor = System.Drawing.Color.Transparent;
			this._btnAlignRight.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnAlignRight.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnAlignRight.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignRight.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnAlignRight.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignRight.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnAlignRight.DropDownControl = null;
			this._btnAlignRight.FadingSpeed = 20;
			this._btnAlignRight.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnAlignRight, "_btnAlignRight");
			this._btnAlignRight.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnAlignRight.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.CENTERRIGHT;
			this._btnAlignRight.Image = global::valsaVia.Controls.Properties.Resources.text_align_right;
			this._btnAlignRight.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnAlignRight.ImageOffsetX = 2;
			this._btnAlignRight.ImageOffsetY = 3;
			this._btnAlignRight.IsPressed = false;
			this._btnAlignRight.KeepPress = true;
			this._btnAlignRight.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnAlignRight.MenuPos = new System.Drawing.Point(0, 0);
			this._btnAlignRight.Name = "_btnAlignRight";
			this._btnAlignRight.Radius = 8;
			this._btnAlignRight.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnAlignRight.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnAlignRight.SplitDistance = 0;
			this._btnAlignRight.Title = "";
			this._toolTip.SetToolTip(this._btnAlignRight, resources.GetString("_btnAlignRight.ToolTip"));
			this._btnAlignRight.UseVisualStyleBackColor = true;
			// 
			// _btnAlignLeft
			// 
			this._btnAlignLeft.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnAlignLeft.BackColor = System.Drawing.Color.Transparent;
			this._btnAlignLeft.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnAlignLeft.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnAlignLeft.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignLeft.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnAlignLeft.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignLeft.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnAlignLeft.DropDownControl = null;
			this._btnAlignLeft.FadingSpeed = 20;
			this._btnAlignLeft.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnAlignLeft, "_btnAlignLeft");
			this._btnAlignLeft.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnAlignLeft.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFTCENTER;
			this._btnAlignLeft.Image = global::valsaVia.Controls.Properties.Resources.text_align_left;
			this._btnAlignLeft.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnAlignLeft.ImageOffsetX = 2;
			this._btnAlignLeft.ImageOffsetY = 3;
			this._btnAlignLeft.IsPressed = false;
			this._btnAlignLeft.KeepPress = true;
			this._btnAlignLeft.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnAlignLeft.MenuPos = new System.Drawing.Point(0, 0);
			this._btnAlignLeft.Name = "_btnAlignLeft";
			this._btnAlignLeft.Radius = 8;
			this._btnAlignLeft.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnAlignLeft.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnAlignLeft.SplitDistance = 0;
			this._btnAlignLeft.Title = "";
			this._toolTip.SetToolTip(this._btnAlignLeft, resources.GetString("_btnAlignLeft.ToolTip"));
			this._btnAlignLeft.UseVisualStyleBackColor = true;
			// 
			// _btnAlignCenter
			// 
			this._btnAlignCenter.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnAlignCenter.BackColor = System.Drawing.Color.Transparent;
			this._btnAlignCenter.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnAlignCenter.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnAlignCenter.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignCenter.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnAlignCenter.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnAlignCenter.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnAlignCenter.DropDownControl = null;
			this._btnAlignCenter.FadingSpeed = 20;
			this._btnAlignCenter.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnAlignCenter, "_btnAlignCenter");
			this._btnAlignCenter.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnAlignCenter.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.RIGHTCENTER;
			this._btnAlignCenter.Image = global::valsaVia.Controls.Properties.Resources.text_align_center;
			this._btnAlignCenter.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnAlignCenter.ImageOffsetX = 2;
			this._btnAlignCenter.ImageOffsetY = 3;
			this._btnAlignCenter.IsPressed = false;
			this._btnAlignCenter.KeepPress = true;
			this._btnAlignCenter.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnAlignCenter.MenuPos = new System.Drawing.Point(0, 0);
			this._btnAlignCenter.Name = "_btnAlignCenter";
			this._btnAlignCenter.Radius = 8;
			this._btnAlignCenter.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnAlignCenter.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnAlignCenter.SplitDistance = 0;
			this._btnAlignCenter.Title = "";
			this._toolTip.SetToolTip(this._btnAlignCenter, resources.GetString("_btnAlignCenter.ToolTip"));
			this._btnAlignCenter.UseVisualStyleBackColor = true;
			// 
			// _btnVAlignBottom
			// 
			this._btnVAlignBottom.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnVAlignBottom.BackColor = System.Drawing.Color.Transparent;
			this._btnVAlignBottom.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnVAlignBottom.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnVAlignBottom.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignBottom.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnVAlignBottom.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignBottom.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnVAlignBottom.DropDownControl = null;
			this._btnVAlignBottom.FadingSpeed = 20;
			this._btnVAlignBottom.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnVAlignBottom, "_btnVAlignBottom");
			this._btnVAlignBottom.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnVAlignBottom.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.CENTERRIGHT;
			this._btnVAlignBottom.Image = global::valsaVia.Controls.Properties.Resources.align_bellow;
			this._btnVAlignBottom.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnVAlignBottom.ImageOffsetX = 2;
			this._btnVAlignBottom.ImageOffsetY = 3;
			this._btnVAlignBottom.IsPressed = false;
			this._btnVAlignBottom.KeepPress = true;
			this._btnVAlignBottom.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnVAlignBottom.MenuPos = new System.Drawing.Point(0, 0);
			this._btnVAlignBottom.Name = "_btnVAlignBottom";
			this._btnVAlignBottom.Radius = 8;
			this._btnVAlignBottom.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnVAlignBottom.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnVAlignBottom.SplitDistance = 0;
			this._btnVAlignBottom.Title = "";
			this._toolTip.SetToolTip(this._btnVAlignBottom, resources.GetString("_btnVAlignBottom.ToolTip"));
			this._btnVAlignBottom.UseVisualStyleBackColor = true;
			// 
			// _btnVAlignTop
			// 
			this._btnVAlignTop.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnVAlignTop.BackColor = System.Drawing.Color.Transparent;
			this._btnVAlignTop.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnVAlignTop.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnVAlignTop.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignTop.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnVAlignTop.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignTop.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnVAlignTop.DropDownControl = null;
			this._btnVAlignTop.FadingSpeed = 20;
			this._btnVAlignTop.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnVAlignTop, "_btnVAlignTop");
			this._btnVAlignTop.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnVAlignTop.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFTCENTER;
			this._btnVAlignTop.Image = global::valsaVia.Controls.Properties.Resources.align_above;
			this._btnVAlignTop.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnVAlignTop.ImageOffsetX = 2;
			this._btnVAlignTop.ImageOffsetY = 3;
			this._btnVAlignTop.IsPressed = false;
			this._btnVAlignTop.KeepPress = true;
			this._btnVAlignTop.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnVAlignTop.MenuPos = new System.Drawing.Point(0, 0);
			this._btnVAlignTop.Name = "_btnVAlignTop";
			this._btnVAlignTop.Radius = 8;
			this._btnVAlignTop.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnVAlignTop.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnVAlignTop.SplitDistance = 0;
			this._btnVAlignTop.Title = "";
			this._toolTip.SetToolTip(this._btnVAlignTop, resources.GetString("_btnVAlignTop.ToolTip"));
			this._btnVAlignTop.UseVisualStyleBackColor = true;
			// 
			// _btnVAlignMiddle
			// 
			this._btnVAlignMiddle.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.RIGHT;
			this._btnVAlignMiddle.BackColor = System.Drawing.Color.Transparent;
			this._btnVAlignMiddle.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnVAlignMiddle.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnVAlignMiddle.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignMiddle.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnVAlignMiddle.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnVAlignMiddle.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
			this._btnVAlignMiddle.DropDownControl = null;
			this._btnVAlignMiddle.FadingSpeed = 20;
			this._btnVAlignMiddle.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnVAlignMiddle, "_btnVAlignMiddle");
			this._btnVAlignMiddle.ForeColor = System.Drawing.Color.DarkBlue;
			this._btnVAlignMiddle.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.RIGHTCENTER;
			this._btnVAlignMiddle.Image = global::valsaVia.Controls.Properties.Resources.align_middle;
			this._btnVAlignMiddle.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.LEFTTOP;
			this._btnVAlignMiddle.ImageOffsetX = 2;
			this._btnVAlignMiddle.ImageOffsetY = 3;
			this._btnVAlignMiddle.IsPressed = false;
			this._btnVAlignMiddle.KeepPress = true;
			this._btnVAlignMiddle.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnVAlignMiddle.MenuPos = new System.Drawing.Point(0, 0);
			this._btnVAlignMiddle.Name = "_btnVAlignMiddle";
			this._btnVAlignMiddle.Radius = 8;
			this._btnVAlignMiddle.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnVAlignMiddle.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.NONE;
			this._btnVAlignMiddle.SplitDistance = 0;
			this._btnVAlignMiddle.Title = "";
			this._toolTip.SetToolTip(this._btnVAlignMiddle, resources.GetString("_btnVAlignMiddle.ToolTip"));
			this._btnVAlignMiddle.UseVisualStyleBackColor = true;
			// 
			// _btnBulletedList
			// 
			this._btnBulletedList.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnBulletedList.BackColor = System.Drawing.Color.Transparent;
			this._btnBulletedList.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnBulletedList.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnBulletedList.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnBulletedList.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnBulletedList.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnBulletedList.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			basicImageData1.Height = 0;
			basicImageData1.ImageData = null;
			basicImageData1.Width = 0;
			bulletedListSettings1.BulletImage = basicImageData1;
			bulletedListSettings1.BulletType = valsaVia.Interface.BulletType.SYMBOL;
			simpleColor1.Alpha = ((byte)(255));
			simpleColor1.B = ((byte)(0));
			simpleColor1.G = ((byte)(0));
			simpleColor1.R = ((byte)(0));
			customFontSettings1.Color = simpleColor1;
			customFontSettings1.FontName = "";
			customFontSettings1.FontStyle = System.Drawing.FontStyle.Regular;
			customFontSettings1.UseCustomSettings = false;
			bulletedListSettings1.CustomFontSettings = customFontSettings1;
			bulletedListSettings1.Id = new System.Guid("5890531b-49c8-4c48-9a7c-1fbf09a609b5");
			bulletedListSettings1.SizeFactor = 100D;
			bulletedListSettings1.Spacing = 5D;
			bulletedListSettings1.SymbolChar = 'l';
			bulletedListSettings1.SymbolFont = "Wingdings";
			bulletedListSettings1.VerticalPosAdjustment = 0D;
			this._btnBulletedList.CurrentData = bulletedListSettings1;
			this._btnBulletedList.FadingSpeed = 35;
			this._btnBulletedList.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnBulletedList, "_btnBulletedList");
			this._btnBulletedList.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnBulletedList.Image = global::valsaVia.Controls.Properties.Resources.BulletedList;
			this._btnBulletedList.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnBulletedList.ImageOffsetX = 3;
			this._btnBulletedList.ImageOffsetY = 0;
			this._btnBulletedList.IsPressed = false;
			this._btnBulletedList.KeepPress = false;
			this._btnBulletedList.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnBulletedList.MenuPadding = new System.Windows.Forms.Padding(8, 2, 1, 2);
			this._btnBulletedList.MenuPos = new System.Drawing.Point(0, 0);
			this._btnBulletedList.Name = "_btnBulletedList";
			this._btnBulletedList.Radius = 6;
			this._btnBulletedList.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnBulletedList.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnBulletedList.SplitDistance = 13;
			this._btnBulletedList.Title = "";
			this._toolTip.SetToolTip(this._btnBulletedList, resources.GetString("_btnBulletedList.ToolTip"));
			this._btnBulletedList.UseVisualStyleBackColor = true;
			// 
			// _btnNumberedList
			// 
			this._btnNumberedList.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnNumberedList.BackColor = System.Drawing.Color.Transparent;
			this._btnNumberedList.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnNumberedList.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnNumberedList.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnNumberedList.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnNumberedList.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnNumberedList.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			numberedListSettings1.Appendix = ".";
			simpleColor2.Alpha = ((byte)(255));
			simpleColor2.B = ((byte)(0));
			simpleColor2.G = ((byte)(0));
			simpleColor2.R = ((byte)(0));
			customFontSettings2.Color = simpleColor2;
			customFontSettings2.FontName = "";
			customFontSettings2.FontStyle = System.Drawing.FontStyle.Regular;
			customFontSettings2.UseCustomSettings = false;
			numberedListSettings1.CustomFontSettings = customFontSettings2;
			numberedListSettings1.Id = new System.Guid("a7f2cae5-8cfe-4494-8f96-1d77283da688");
			numberedListSettings1.IsUpperCase = false;
			numberedListSettings1.NumeralType = valsaVia.Interface.NumeralType.ARABIC;
			numberedListSettings1.Prefix = "";
			numberedListSettings1.SizeFactor = 100D;
			numberedListSettings1.Spacing = 5D;
			numberedListSettings1.StartingNumber = 1;
			numberedListSettings1.VerticalPosAdjustment = 0D;
			this._btnNumberedList.CurrentData = numberedListSettings1;
			this._btnNumberedList.FadingSpeed = 35;
			this._btnNumberedList.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnNumberedList, "_btnNumberedList");
			this._btnNumberedList.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnNumberedList.Image = global::valsaVia.Controls.Properties.Resources.NumberedList;
			this._btnNumberedList.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnNumberedList.ImageOffsetX = 3;
			this._btnNumberedList.ImageOffsetY = 0;
			this._btnNumberedList.IsPressed = false;
			this._btnNumberedList.KeepPress = false;
			this._btnNumberedList.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnNumberedList.MenuPadding = new System.Windows.Forms.Padding(8, 2, 1, 2);
			this._btnNumberedList.MenuPos = new System.Drawing.Point(0, 0);
			this._btnNumberedList.Name = "_btnNumberedList";
			this._btnNumberedList.Radius = 6;
			this._btnNumberedList.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnNumberedList.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnNumberedList.SplitDistance = 13;
			this._btnNumberedList.Title = "";
			this._toolTip.SetToolTip(this._btnNumberedList, resources.GetString("_btnNumberedList.ToolTip"));
			this._btnNumberedList.UseVisualStyleBackColor = true;
			// 
			// _btnFirstLineIndent
			// 
			this._btnFirstLineIndent.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnFirstLineIndent.BackColor = System.Drawing.Color.Transparent;
			this._btnFirstLineIndent.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnFirstLineIndent.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnFirstLineIndent.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnFirstLineIndent.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnFirstLineIndent.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnFirstLineIndent.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnFirstLineIndent.FadingSpeed = 35;
			this._btnFirstLineIndent.FlatAppearance.BorderSize = 0;
			resources.ApplyResources(this._btnFirstLineIndent, "_btnFirstLineIndent");
			this._btnFirstLineIndent.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnFirstLineIndent.Image = global::valsaVia.Controls.Properties.Resources.first_line_indent;
			this._btnFirstLineIndent.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnFirstLineIndent.ImageOffsetX = 3;
			this._btnFirstLineIndent.ImageOffsetY = 0;
			this._btnFirstLineIndent.IsPressed = false;
			this._btnFirstLineIndent.KeepPress = false;
			this._btnFirstLineIndent.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnFirstLineIndent.MenuPos = new System.Drawing.Point(0, 0);
			this._btnFirstLineIndent.Name = "_btnFirstLineIndent";
			this._btnFirstLineIndent.Radius = 6;
			this._btnFirstLineIndent.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnFirstLineIndent.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnFirstLineIndent.SplitDistance = 13;
			this._btnFirstLineIndent.Title = "";
			this._toolTip.SetToolTip(this._btnFirstLineIndent, resources.GetString("_btnFirstLineIndent.ToolTip"));
			this._btnFirstLineIndent.UseVisualStyleBackColor = true;
			// 
			// _pnlBottom
			// 
			this._pnlBottom.Controls.Add(this._pnlBottomMargin);
			this._pnlBottom.Controls.Add(this._pnlBottomButtons);
			resources.ApplyResources(this._pnlBottom, "_pnlBottom");
			this._pnlBottom.Name = "_pnlBottom";
			// 
			// _pnlBottomMargin
			// 
			this._pnlBottomMargin.Controls.Add(this._gboxMargin);
			resources.ApplyResources(this._pnlBottomMargin, "_pnlBottomMargin");
			this._pnlBottomMargin.Name = "_pnlBottomMargin";
			// 
			// _pnlBottomButtons
			// 
			this._pnlBottomButtons.Controls.Add(this._btnFirstLineIndent);
			this._pnlBottomButtons.Controls.Add(this._btnNumberedList);
			this._pnlBottomButtons.Controls.Add(this._btnBulletedList);
			this._pnlBottomButtons.Controls.Add(this._btnLineSpacing);
			this._pnlBottomButtons.Controls.Add(this._btnAlignRight);
			this._pnlBottomButtons.Controls.Add(this._btnAlignLeft);
			this._pnlBottomButtons.Controls.Add(this._btnAlignCenter);
			this._pnlBottomButtons.Controls.Add(this._btnVAlignBottom);
			this._pnlBottomButtons.Controls.Add(this._btnVAlignTop);
			this._pnlBottomButtons.Controls.Add(this._btnVAlignMiddle);
			resources.ApplyResources(this._pnlBottomButtons, "_pnlBottomButtons");
			this._pnlBottomButtons.Name = "_pnlBottomButtons";
			// 
			// _pnlMain
			// 
			this._pnlMain.Controls.Add(this._pnlMainInput);
			this._pnlMain.Controls.Add(this._pnlMainButton);
			this._pnlMain.Controls.Add(this._pnlMainText);
			resources.ApplyResources(this._pnlMain, "_pnlMain");
			this._pnlMain.Name = "_pnlMain";
			// 
			// _pnlMainInput
			// 
			this._pnlMainInput.Controls.Add(this._txtBox);
			resources.ApplyResources(this._pnlMainInput, "_pnlMainInput");
			this._pnlMainInput.Name = "_pnlMainInput";
			// 
			// _pnlMainButton
			// 
			this._pnlMainButton.Controls.Add(this._btnInsertTextFile);
			this._pnlMainButton.Controls.Add(this._btnTextVariable);
			this._pnlMainButton.Controls.Add(this._btnSpecialCharSymbol);
			resources.ApplyResources(this._pnlMainButton, "_pnlMainButton");
			this._pnlMainButton.Name = "_pnlMainButton";
			// 
			// _btnTextVariable
			// 
			resources.ApplyResources(this._btnTextVariable, "_btnTextVariable");
			this._btnTextVariable.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.CENTERRIGHT;
			this._btnTextVariable.BackColor = System.Drawing.Color.Transparent;
			this._btnTextVariable.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
			this._btnTextVariable.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
			this._btnTextVariable.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
			this._btnTextVariable.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
			this._btnTextVariable.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this._btnTextVariable.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
			this._btnTextVariable.DropDownControl = this._menuVariables;
			this._btnTextVariable.FadingSpeed = 35;
			this._btnTextVariable.FlatAppearance.BorderSize = 0;
			this._btnTextVariable.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.LEFT;
			this._btnTextVariable.Image = global::valsaVia.Controls.Properties.Resources.Variable;
			this._btnTextVariable.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.CENTER;
			this._btnTextVariable.ImageOffsetX = 4;
			this._btnTextVariable.ImageOffsetY = 0;
			this._btnTextVariable.IsPressed = false;
			this._btnTextVariable.KeepPress = false;
			this._btnTextVariable.MaxImageSize = new System.Drawing.Point(0, 0);
			this._btnTextVariable.MenuPos = new System.Drawing.Point(0, 0);
			this._btnTextVariable.Name = "_btnTextVariable";
			this._btnTextVariable.Radius = 6;
			this._btnTextVariable.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.ALL;
			this._btnTextVariable.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.LEFT;
			this._btnTextVariable.SplitDistance = 15;
			this._btnTextVariable.Title = "";
			this._btnTextVariable.UseVisualStyleBackColor = false;
			// 
			// _pnlMainText
			// 
			this._pnlMainText.Controls.Add(this.lblText);
			resources.ApplyResources(this._pnlMainText, "_pnlMainText");
			this._pnlMainText.Name = "_pnlMainText";
			// 
			// UCTextSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._pnlMain);
			this.Controls.Add(this._pnlBottom);
			this.Name = "UCTextSettings";
			this.Load += new System.EventHandler(this.UCTextSettings_Load);
			this._gboxMargin.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._spinMarginTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinMarginRight)).EndInit();
			this._pnlBottom.ResumeLayout(false);
			this._pnlBottomMargin.ResumeLayout(false);
			this._pnlBottomButtons.ResumeLayout(false);
			this._pnlMain.ResumeLayout(false);
			this._pnlMainInput.ResumeLayout(false);
			this._pnlMainInput.PerformLayout();
			this._pnlMainButton.ResumeLayout(false);
			this._pnlMainText.ResumeLayout(false);
			this._pnlMainText.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox _txtBox;
		private System.Windows.Forms.GroupBox _gboxMargin;
		private System.Windows.Forms.NumericUpDown _spinMarginTop;
		private System.Windows.Forms.NumericUpDown _spinMarginBottom;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown _spinMarginLeft;
		private System.Windows.Forms.NumericUpDown _spinMarginRight;
		private System.Windows.Forms.Label lblMarginRight;
		private System.Windows.Forms.Label label1;

		private valsaVia.Utility.RibbonMenuButton _btnAlignRight;
		private valsaVia.Utility.RibbonMenuButton _btnAlignCenter;
		private valsaVia.Utility.RibbonMenuButton _btnAlignLeft;
		private System.Windows.Forms.ToolTip _toolTip;
		private valsaVia.Utility.RibbonMenuButton _btnVAlignBottom;
		private valsaVia.Utility.RibbonMenuButton _btnVAlignMiddle;
		private valsaVia.Utility.RibbonMenuButton _btnVAlignTop;
		private valsaVia.Utility.SpecialCharSymbolButton _btnSpecialCharSymbol;
		private System.Windows.Forms.Panel _pnlBottom;
		private System.Windows.Forms.Panel _pnlBottomMargin;
		private System.Windows.Forms.Panel _pnlBottomButtons;
		private System.Windows.Forms.Panel _pnlMain;
		private System.Windows.Forms.Panel _pnlMainInput;
		private System.Windows.Forms.Panel _pnlMainButton;
		private System.Windows.Forms.Panel _pnlMainText;
		private valsaVia.Utility.RibbonMenuButton _btnTextVariable;
		private System.Windows.Forms.ContextMenuStrip _menuVariables;

		private System.Windows.Forms.ContextMenuStrip _menuLineSpacing;
		private valsaVia.Utility.DropDownButton _btnLineSpacing;
		
		private valsaVia.Utility.RibbonMenuButton _btnInsertTextFile;
		private BulletedListButton _btnBulletedList;
		private NumberedListButton _btnNumberedList;
		private valsaVia.Utility.FirstLineIndentButton _btnFirstLineIndent;
	}
}
