#pragma warning disable 1591, 1587
namespace valsaVia.Controls
{
    partial class UCEditSymbolBullet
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
            if( disposing )
            {
                if( _styleControl != null )
                {
                    _styleControl.DataChanged -= new System.EventHandler(OnDataChanged);
                }

                if( _displayer != null )
                {
                    _displayer.Dispose();
                    _displayer = null;
                }
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditSymbolBullet));
            this._lblFontName = new System.Windows.Forms.Label();
            this._cboxFontList = new System.Windows.Forms.ComboBox();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._cboxCodeFormat = new System.Windows.Forms.ComboBox();
            this._lblCharCode = new System.Windows.Forms.Label();
            this._txtCharCode = new System.Windows.Forms.TextBox();
            this._lblCodeFormat = new System.Windows.Forms.Label();
            this._gboxPosition = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this._spinSpacing = new System.Windows.Forms.NumericUpDown();
            this._spinFontFactor = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._spinVerticalPosition = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._cboxCustomFontSettings = new System.Windows.Forms.CheckBox();
            this._gboxFontSettings = new System.Windows.Forms.GroupBox();
            this._btnStyleStrikeout = new Utility.RibbonMenuButton();
            this._btnStyleUnderline = new Utility.RibbonMenuButton();
            this._btnStyleItalic = new Utility.RibbonMenuButton();
            this._btnStyleBold = new Utility.RibbonMenuButton();
            this._btnAlpha = new Utility.SelectAlphaButton();
            this._btnColor = new Utility.SelectColorButton();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._ucGalleryItemList = new Utility.UCGalleryItemList();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageBasic = new System.Windows.Forms.TabPage();
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._tabPageAdvanced = new System.Windows.Forms.TabPage();
            this._pnlTop.SuspendLayout();
            this._gboxPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFontFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalPosition)).BeginInit();
            this._gboxFontSettings.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._tabPageBasic.SuspendLayout();
            this._pnlBottom.SuspendLayout();
            this._tabPageAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblFontName
            // 
            resources.ApplyResources(this._lblFontName, "_lblFontName");
            this._lblFontName.Name = "_lblFontName";
            this._toolTip.SetToolTip(this._lblFontName, resources.GetString("_lblFontName.ToolTip"));
            // 
            // _cboxFontList
            // 
            resources.ApplyResources(this._cboxFontList, "_cboxFontList");
            this._cboxFontList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxFontList.DropDownWidth = 280;
            this._cboxFontList.FormattingEnabled = true;
            this._cboxFontList.Name = "_cboxFontList";
            this._toolTip.SetToolTip(this._cboxFontList, resources.GetString("_cboxFontList.ToolTip"));
            this._cboxFontList.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this._cboxFontList);
            this._pnlTop.Controls.Add(this._lblFontName);
            this._pnlTop.Name = "_pnlTop";
            this._toolTip.SetToolTip(this._pnlTop, resources.GetString("_pnlTop.ToolTip"));
            // 
            // _cboxCodeFormat
            // 
            resources.ApplyResources(this._cboxCodeFormat, "_cboxCodeFormat");
            this._cboxCodeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxCodeFormat.DropDownWidth = 120;
            this._cboxCodeFormat.FormattingEnabled = true;
            this._cboxCodeFormat.Name = "_cboxCodeFormat";
            this._toolTip.SetToolTip(this._cboxCodeFormat, resources.GetString("_cboxCodeFormat.ToolTip"));
            this._cboxCodeFormat.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblCharCode
            // 
            resources.ApplyResources(this._lblCharCode, "_lblCharCode");
            this._lblCharCode.Name = "_lblCharCode";
            this._toolTip.SetToolTip(this._lblCharCode, resources.GetString("_lblCharCode.ToolTip"));
            // 
            // _txtCharCode
            // 
            resources.ApplyResources(this._txtCharCode, "_txtCharCode");
            this._txtCharCode.Name = "_txtCharCode";
            this._toolTip.SetToolTip(this._txtCharCode, resources.GetString("_txtCharCode.ToolTip"));
            this._txtCharCode.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblCodeFormat
            // 
            resources.ApplyResources(this._lblCodeFormat, "_lblCodeFormat");
            this._lblCodeFormat.Name = "_lblCodeFormat";
            this._toolTip.SetToolTip(this._lblCodeFormat, resources.GetString("_lblCodeFormat.ToolTip"));
            // 
            // _gboxPosition
            // 
            resources.ApplyResources(this._gboxPosition, "_gboxPosition");
            this._gboxPosition.Controls.Add(this.label2);
            this._gboxPosition.Controls.Add(this._spinSpacing);
            this._gboxPosition.Controls.Add(this._spinFontFactor);
            this._gboxPosition.Controls.Add(this.label1);
            this._gboxPosition.Controls.Add(this.label5);
            this._gboxPosition.Controls.Add(this.label3);
            this._gboxPosition.Controls.Add(this._spinVerticalPosition);
            this._gboxPosition.Controls.Add(this.label6);
            this._gboxPosition.Controls.Add(this.label4);
            this._gboxPosition.Name = "_gboxPosition";
            this._gboxPosition.TabStop = false;
            this._toolTip.SetToolTip(this._gboxPosition, resources.GetString("_gboxPosition.ToolTip"));
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // _spinSpacing
            // 
            resources.ApplyResources(this._spinSpacing, "_spinSpacing");
            this._spinSpacing.DecimalPlaces = 2;
            this._spinSpacing.Name = "_spinSpacing";
            this._toolTip.SetToolTip(this._spinSpacing, resources.GetString("_spinSpacing.ToolTip"));
            this._spinSpacing.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinFontFactor
            // 
            resources.ApplyResources(this._spinFontFactor, "_spinFontFactor");
            this._spinFontFactor.DecimalPlaces = 2;
            this._spinFontFactor.Name = "_spinFontFactor";
            this._toolTip.SetToolTip(this._spinFontFactor, resources.GetString("_spinFontFactor.ToolTip"));
            this._spinFontFactor.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this._toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // _spinVerticalPosition
            // 
            resources.ApplyResources(this._spinVerticalPosition, "_spinVerticalPosition");
            this._spinVerticalPosition.DecimalPlaces = 2;
            this._spinVerticalPosition.Name = "_spinVerticalPosition";
            this._toolTip.SetToolTip(this._spinVerticalPosition, resources.GetString("_spinVerticalPosition.ToolTip"));
            this._spinVerticalPosition.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this._toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this._toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // _cboxCustomFontSettings
            // 
            resources.ApplyResources(this._cboxCustomFontSettings, "_cboxCustomFontSettings");
            this._cboxCustomFontSettings.Name = "_cboxCustomFontSettings";
            this._toolTip.SetToolTip(this._cboxCustomFontSettings, resources.GetString("_cboxCustomFontSettings.ToolTip"));
            this._cboxCustomFontSettings.UseVisualStyleBackColor = true;
            this._cboxCustomFontSettings.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxFontSettings
            // 
            resources.ApplyResources(this._gboxFontSettings, "_gboxFontSettings");
            this._gboxFontSettings.Controls.Add(this._btnStyleStrikeout);
            this._gboxFontSettings.Controls.Add(this._btnStyleUnderline);
            this._gboxFontSettings.Controls.Add(this._btnStyleItalic);
            this._gboxFontSettings.Controls.Add(this._btnStyleBold);
            this._gboxFontSettings.Controls.Add(this._btnAlpha);
            this._gboxFontSettings.Controls.Add(this._btnColor);
            this._gboxFontSettings.Name = "_gboxFontSettings";
            this._gboxFontSettings.TabStop = false;
            this._toolTip.SetToolTip(this._gboxFontSettings, resources.GetString("_gboxFontSettings.ToolTip"));
            // 
            // _btnStyleStrikeout
            // 
            resources.ApplyResources(this._btnStyleStrikeout, "_btnStyleStrikeout");
            this._btnStyleStrikeout.Arrow = Utility.RibbonMenuButton.EArrow.None;
            this._btnStyleStrikeout.BackColor = System.Drawing.Color.Transparent;
            this._btnStyleStrikeout.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnStyleStrikeout.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnStyleStrikeout.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleStrikeout.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnStyleStrikeout.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleStrikeout.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
            this._btnStyleStrikeout.DropDownControl = null;
            this._btnStyleStrikeout.FadingSpeed = 20;
            this._btnStyleStrikeout.FlatAppearance.BorderSize = 0;
            this._btnStyleStrikeout.ForeColor = System.Drawing.Color.DarkBlue;
            this._btnStyleStrikeout.GroupPos = Utility.RibbonMenuButton.EGroupPos.Last;
            this._btnStyleStrikeout.ImageLocation = Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnStyleStrikeout.ImageOffsetX = 2;
            this._btnStyleStrikeout.ImageOffsetY = 3;
            this._btnStyleStrikeout.IsPressed = false;
            this._btnStyleStrikeout.KeepPress = true;
            this._btnStyleStrikeout.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnStyleStrikeout.MenuPos = new System.Drawing.Point(0, 0);
            this._btnStyleStrikeout.Name = "_btnStyleStrikeout";
            this._btnStyleStrikeout.Radius = 8;
            this._btnStyleStrikeout.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnStyleStrikeout.SplitButton = Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnStyleStrikeout.SplitDistance = 0;
            this._btnStyleStrikeout.Title = "";
            this._toolTip.SetToolTip(this._btnStyleStrikeout, resources.GetString("_btnStyleStrikeout.ToolTip"));
            this._btnStyleStrikeout.UseVisualStyleBackColor = true;
            // 
            // _btnStyleUnderline
            // 
            resources.ApplyResources(this._btnStyleUnderline, "_btnStyleUnderline");
            this._btnStyleUnderline.Arrow = Utility.RibbonMenuButton.EArrow.None;
            this._btnStyleUnderline.BackColor = System.Drawing.Color.Transparent;
            this._btnStyleUnderline.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnStyleUnderline.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnStyleUnderline.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleUnderline.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnStyleUnderline.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleUnderline.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
            this._btnStyleUnderline.DropDownControl = null;
            this._btnStyleUnderline.FadingSpeed = 20;
            this._btnStyleUnderline.FlatAppearance.BorderSize = 0;
            this._btnStyleUnderline.ForeColor = System.Drawing.Color.DarkBlue;
            this._btnStyleUnderline.GroupPos = Utility.RibbonMenuButton.EGroupPos.Middle;
            this._btnStyleUnderline.ImageLocation = Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnStyleUnderline.ImageOffsetX = 2;
            this._btnStyleUnderline.ImageOffsetY = 3;
            this._btnStyleUnderline.IsPressed = false;
            this._btnStyleUnderline.KeepPress = true;
            this._btnStyleUnderline.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnStyleUnderline.MenuPos = new System.Drawing.Point(0, 0);
            this._btnStyleUnderline.Name = "_btnStyleUnderline";
            this._btnStyleUnderline.Radius = 8;
            this._btnStyleUnderline.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnStyleUnderline.SplitButton = Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnStyleUnderline.SplitDistance = 0;
            this._btnStyleUnderline.Title = "";
            this._toolTip.SetToolTip(this._btnStyleUnderline, resources.GetString("_btnStyleUnderline.ToolTip"));
            this._btnStyleUnderline.UseVisualStyleBackColor = true;
            // 
            // _btnStyleItalic
            // 
            resources.ApplyResources(this._btnStyleItalic, "_btnStyleItalic");
            this._btnStyleItalic.Arrow = Utility.RibbonMenuButton.EArrow.None;
            this._btnStyleItalic.BackColor = System.Drawing.Color.Transparent;
            this._btnStyleItalic.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnStyleItalic.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnStyleItalic.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleItalic.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnStyleItalic.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleItalic.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
            this._btnStyleItalic.DropDownControl = null;
            this._btnStyleItalic.FadingSpeed = 20;
            this._btnStyleItalic.FlatAppearance.BorderSize = 0;
            this._btnStyleItalic.ForeColor = System.Drawing.Color.DarkBlue;
            this._btnStyleItalic.GroupPos = Utility.RibbonMenuButton.EGroupPos.Middle;
            this._btnStyleItalic.ImageLocation = Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnStyleItalic.ImageOffsetX = 2;
            this._btnStyleItalic.ImageOffsetY = 3;
            this._btnStyleItalic.IsPressed = false;
            this._btnStyleItalic.KeepPress = true;
            this._btnStyleItalic.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnStyleItalic.MenuPos = new System.Drawing.Point(0, 0);
            this._btnStyleItalic.Name = "_btnStyleItalic";
            this._btnStyleItalic.Radius = 8;
            this._btnStyleItalic.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnStyleItalic.SplitButton = Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnStyleItalic.SplitDistance = 0;
            this._btnStyleItalic.Title = "";
            this._toolTip.SetToolTip(this._btnStyleItalic, resources.GetString("_btnStyleItalic.ToolTip"));
            this._btnStyleItalic.UseVisualStyleBackColor = true;
            // 
            // _btnStyleBold
            // 
            resources.ApplyResources(this._btnStyleBold, "_btnStyleBold");
            this._btnStyleBold.Arrow = Utility.RibbonMenuButton.EArrow.None;
            this._btnStyleBold.BackColor = System.Drawing.Color.Transparent;
            this._btnStyleBold.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnStyleBold.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnStyleBold.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleBold.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnStyleBold.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnStyleBold.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(76)))), ((int)(((byte)(64)))), ((int)(((byte)(23)))));
            this._btnStyleBold.DropDownControl = null;
            this._btnStyleBold.FadingSpeed = 20;
            this._btnStyleBold.FlatAppearance.BorderSize = 0;
            this._btnStyleBold.ForeColor = System.Drawing.Color.DarkBlue;
            this._btnStyleBold.GroupPos = Utility.RibbonMenuButton.EGroupPos.First;
            this._btnStyleBold.ImageLocation = Utility.RibbonMenuButton.EImageLocation.MiddleCenter;
            this._btnStyleBold.ImageOffsetX = 2;
            this._btnStyleBold.ImageOffsetY = 3;
            this._btnStyleBold.IsPressed = false;
            this._btnStyleBold.KeepPress = true;
            this._btnStyleBold.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnStyleBold.MenuPos = new System.Drawing.Point(0, 0);
            this._btnStyleBold.Name = "_btnStyleBold";
            this._btnStyleBold.Radius = 8;
            this._btnStyleBold.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnStyleBold.SplitButton = Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnStyleBold.SplitDistance = 0;
            this._btnStyleBold.Title = "";
            this._toolTip.SetToolTip(this._btnStyleBold, resources.GetString("_btnStyleBold.ToolTip"));
            this._btnStyleBold.UseVisualStyleBackColor = true;
            // 
            // _btnAlpha
            // 
            resources.ApplyResources(this._btnAlpha, "_btnAlpha");
            this._btnAlpha.AlphaValue = 255;
            this._btnAlpha.Arrow = Utility.RibbonMenuButton.EArrow.Down;
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnAlpha.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnAlpha.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnAlpha.FadingSpeed = 35;
            this._btnAlpha.FlatAppearance.BorderSize = 0;
            this._btnAlpha.GroupPos = Utility.RibbonMenuButton.EGroupPos.None;
            this._btnAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnAlpha.ImageLocation = Utility.RibbonMenuButton.EImageLocation.BottomCenter;
            this._btnAlpha.ImageOffsetX = 3;
            this._btnAlpha.ImageOffsetY = 0;
            this._btnAlpha.IsPressed = false;
            this._btnAlpha.KeepPress = false;
            this._btnAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Radius = 6;
            this._btnAlpha.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnAlpha.SplitButton = Utility.RibbonMenuButton.ESplitbutton.Auto;
            this._btnAlpha.SplitDistance = 13;
            this._btnAlpha.Title = "";
            this._toolTip.SetToolTip(this._btnAlpha, resources.GetString("_btnAlpha.ToolTip"));
            this._btnAlpha.UseVisualStyleBackColor = true;
            this._btnAlpha.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _btnColor
            // 
            resources.ApplyResources(this._btnColor, "_btnColor");
            this._btnColor.Arrow = Utility.RibbonMenuButton.EArrow.Down;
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
            this._btnColor.GroupPos = Utility.RibbonMenuButton.EGroupPos.None;
            this._btnColor.HasColor = true;
            this._btnColor.HasNoColorOption = false;
            this._btnColor.ImageLocation = Utility.RibbonMenuButton.EImageLocation.BottomCenter;
            this._btnColor.ImageOffsetX = 4;
            this._btnColor.ImageOffsetY = -2;
            this._btnColor.IsPressed = false;
            this._btnColor.KeepPress = false;
            this._btnColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnColor.Name = "_btnColor";
            this._btnColor.NoColorOptionCaption = "No Color";
            this._btnColor.Radius = 6;
            this._btnColor.ShowBase = Utility.RibbonMenuButton.EShowbase.Show;
            this._btnColor.SplitButton = Utility.RibbonMenuButton.ESplitbutton.Auto;
            this._btnColor.SplitDistance = 13;
            this._btnColor.Title = "";
            this._toolTip.SetToolTip(this._btnColor, resources.GetString("_btnColor.ToolTip"));
            this._btnColor.UseVisualStyleBackColor = true;
            this._btnColor.TransientDataChanged += new System.EventHandler(this.OnTransientDataChanged);
            this._btnColor.DataChanged += new System.EventHandler(this.OnDataChanged);
            this._btnColor.DataUnchanged += new System.EventHandler(this.OnDataUnchanged);
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._ucGalleryItemList);
            this._pnlMain.Name = "_pnlMain";
            this._toolTip.SetToolTip(this._pnlMain, resources.GetString("_pnlMain.ToolTip"));
            // 
            // _ucGalleryItemList
            // 
            resources.ApplyResources(this._ucGalleryItemList, "_ucGalleryItemList");
            this._ucGalleryItemList.BackColor = System.Drawing.Color.White;
            this._ucGalleryItemList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._ucGalleryItemList.CurrentItemIndex = -1;
            this._ucGalleryItemList.HasGridLines = true;
            this._ucGalleryItemList.ItemGap = 2;
            this._ucGalleryItemList.ItemHeight = 45;
            this._ucGalleryItemList.ItemWidth = 45;
            this._ucGalleryItemList.Name = "_ucGalleryItemList";
            this._toolTip.SetToolTip(this._ucGalleryItemList, resources.GetString("_ucGalleryItemList.ToolTip"));
            this._ucGalleryItemList.CurrentItemChanged += new System.EventHandler(this._ucGalleryItemList_CurrentItemChanged);
            // 
            // _tabControl
            // 
            resources.ApplyResources(this._tabControl, "_tabControl");
            this._tabControl.Controls.Add(this._tabPageBasic);
            this._tabControl.Controls.Add(this._tabPageAdvanced);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._toolTip.SetToolTip(this._tabControl, resources.GetString("_tabControl.ToolTip"));
            // 
            // _tabPageBasic
            // 
            resources.ApplyResources(this._tabPageBasic, "_tabPageBasic");
            this._tabPageBasic.Controls.Add(this._pnlMain);
            this._tabPageBasic.Controls.Add(this._pnlBottom);
            this._tabPageBasic.Controls.Add(this._pnlTop);
            this._tabPageBasic.Name = "_tabPageBasic";
            this._toolTip.SetToolTip(this._tabPageBasic, resources.GetString("_tabPageBasic.ToolTip"));
            this._tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._lblCharCode);
            this._pnlBottom.Controls.Add(this._txtCharCode);
            this._pnlBottom.Controls.Add(this._cboxCodeFormat);
            this._pnlBottom.Controls.Add(this._lblCodeFormat);
            this._pnlBottom.Name = "_pnlBottom";
            this._toolTip.SetToolTip(this._pnlBottom, resources.GetString("_pnlBottom.ToolTip"));
            // 
            // _tabPageAdvanced
            // 
            resources.ApplyResources(this._tabPageAdvanced, "_tabPageAdvanced");
            this._tabPageAdvanced.Controls.Add(this._cboxCustomFontSettings);
            this._tabPageAdvanced.Controls.Add(this._gboxFontSettings);
            this._tabPageAdvanced.Controls.Add(this._gboxPosition);
            this._tabPageAdvanced.Name = "_tabPageAdvanced";
            this._toolTip.SetToolTip(this._tabPageAdvanced, resources.GetString("_tabPageAdvanced.ToolTip"));
            this._tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // UCEditSymbolBullet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControl);
            this.Name = "UCEditSymbolBullet";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCEditSymbolBullet_Load);
            this._pnlTop.ResumeLayout(false);
            this._gboxPosition.ResumeLayout(false);
            this._gboxPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinFontFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalPosition)).EndInit();
            this._gboxFontSettings.ResumeLayout(false);
            this._pnlMain.ResumeLayout(false);
            this._tabControl.ResumeLayout(false);
            this._tabPageBasic.ResumeLayout(false);
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this._tabPageAdvanced.ResumeLayout(false);
            this._tabPageAdvanced.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label _lblFontName;
        private System.Windows.Forms.ComboBox _cboxFontList;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.ComboBox _cboxCodeFormat;
        private System.Windows.Forms.Label _lblCodeFormat;
        private System.Windows.Forms.TextBox _txtCharCode;
        private System.Windows.Forms.Label _lblCharCode;
        private System.Windows.Forms.GroupBox _gboxFontSettings;
        private Utility.SelectAlphaButton _btnAlpha;
        private Utility.SelectColorButton _btnColor;
        private System.Windows.Forms.Panel _pnlMain;
        private Utility.UCGalleryItemList _ucGalleryItemList;
        private Utility.RibbonMenuButton _btnStyleStrikeout;
        private Utility.RibbonMenuButton _btnStyleUnderline;
        private Utility.RibbonMenuButton _btnStyleItalic;
        private Utility.RibbonMenuButton _btnStyleBold;
        private System.Windows.Forms.CheckBox _cboxCustomFontSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _spinFontFactor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown _spinSpacing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown _spinVerticalPosition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox _gboxPosition;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tabPageBasic;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.TabPage _tabPageAdvanced;
    }
}
