namespace valsaVia.Controls
{
    partial class UCConfigPic
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCConfigPic));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._btnFlip = new valsaVia.Utility.RibbonMenuButton();
            this._btnAlphaImage = new valsaVia.Utility.SelectAlphaButton();
            this._btnReplaceColors = new valsaVia.Utility.RibbonMenuButton();
            this._btnInvertColors = new valsaVia.Utility.RibbonMenuButton();
            this._menuFlip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._menuItemHorizontalFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemVerticalFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuItemNoFlip = new System.Windows.Forms.ToolStripMenuItem();
            this._menuFlip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnFlip
            // 
            this._btnFlip.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnFlip.BackColor = System.Drawing.Color.Transparent;
            this._btnFlip.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnFlip.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnFlip.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnFlip.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnFlip.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnFlip.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnFlip.DropDownControl = null;
            this._btnFlip.FadingSpeed = 35;
            this._btnFlip.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnFlip, "_btnFlip");
            this._btnFlip.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnFlip.Image = global::valsaVia.Controls.Properties.Resources.shape_flip_horizontal;
            this._btnFlip.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnFlip.ImageOffsetX = 3;
            this._btnFlip.ImageOffsetY = 0;
            this._btnFlip.IsPressed = false;
            this._btnFlip.KeepPress = false;
            this._btnFlip.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnFlip.MenuPos = new System.Drawing.Point(0, 0);
            this._btnFlip.Name = "_btnFlip";
            this._btnFlip.Radius = 6;
            this._btnFlip.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnFlip.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnFlip.SplitDistance = 13;
            this._btnFlip.Title = "";
            this.toolTip1.SetToolTip(this._btnFlip, resources.GetString("_btnFlip.ToolTip"));
            this._btnFlip.UseVisualStyleBackColor = true;
            // 
            // _btnAlphaImage
            // 
            this._btnAlphaImage.AlphaValue = 255;
            this._btnAlphaImage.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnAlphaImage.BackColor = System.Drawing.Color.Transparent;
            this._btnAlphaImage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnAlphaImage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnAlphaImage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnAlphaImage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnAlphaImage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnAlphaImage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnAlphaImage.FadingSpeed = 35;
            this._btnAlphaImage.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnAlphaImage, "_btnAlphaImage");
            this._btnAlphaImage.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnAlphaImage.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnAlphaImage.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnAlphaImage.ImageOffsetX = 3;
            this._btnAlphaImage.ImageOffsetY = 0;
            this._btnAlphaImage.IsPressed = false;
            this._btnAlphaImage.KeepPress = false;
            this._btnAlphaImage.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnAlphaImage.MenuPos = new System.Drawing.Point(0, 0);
            this._btnAlphaImage.Name = "_btnAlphaImage";
            this._btnAlphaImage.Radius = 6;
            this._btnAlphaImage.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnAlphaImage.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Yes;
            this._btnAlphaImage.SplitDistance = 13;
            this._btnAlphaImage.Title = "";
            this.toolTip1.SetToolTip(this._btnAlphaImage, resources.GetString("_btnAlphaImage.ToolTip"));
            this._btnAlphaImage.UseVisualStyleBackColor = true;
            // 
            // _btnReplaceColors
            // 
            this._btnReplaceColors.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.None;
            this._btnReplaceColors.BackColor = System.Drawing.Color.Transparent;
            this._btnReplaceColors.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnReplaceColors.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnReplaceColors.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnReplaceColors.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnReplaceColors.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnReplaceColors.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnReplaceColors.DropDownControl = null;
            this._btnReplaceColors.FadingSpeed = 35;
            this._btnReplaceColors.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnReplaceColors, "_btnReplaceColors");
            this._btnReplaceColors.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnReplaceColors.Image = global::valsaVia.Controls.Properties.Resources.ReplaceColors;
            this._btnReplaceColors.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Top;
            this._btnReplaceColors.ImageOffsetX = 0;
            this._btnReplaceColors.ImageOffsetY = 3;
            this._btnReplaceColors.IsPressed = false;
            this._btnReplaceColors.KeepPress = false;
            this._btnReplaceColors.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnReplaceColors.MenuPos = new System.Drawing.Point(0, 0);
            this._btnReplaceColors.Name = "_btnReplaceColors";
            this._btnReplaceColors.Radius = 6;
            this._btnReplaceColors.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnReplaceColors.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnReplaceColors.SplitDistance = 0;
            this._btnReplaceColors.Title = "";
            this.toolTip1.SetToolTip(this._btnReplaceColors, resources.GetString("_btnReplaceColors.ToolTip"));
            this._btnReplaceColors.UseVisualStyleBackColor = true;
            this._btnReplaceColors.Click += new System.EventHandler(this._btnReplaceColors_Click);
            // 
            // _btnInvertColors
            // 
            this._btnInvertColors.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.None;
            this._btnInvertColors.BackColor = System.Drawing.Color.Transparent;
            this._btnInvertColors.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnInvertColors.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnInvertColors.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnInvertColors.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnInvertColors.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnInvertColors.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnInvertColors.DropDownControl = null;
            this._btnInvertColors.FadingSpeed = 35;
            this._btnInvertColors.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnInvertColors, "_btnInvertColors");
            this._btnInvertColors.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnInvertColors.Image = global::valsaVia.Controls.Properties.Resources.InvertColor;
            this._btnInvertColors.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Top;
            this._btnInvertColors.ImageOffsetX = 0;
            this._btnInvertColors.ImageOffsetY = 3;
            this._btnInvertColors.IsPressed = false;
            this._btnInvertColors.KeepPress = false;
            this._btnInvertColors.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnInvertColors.MenuPos = new System.Drawing.Point(0, 0);
            this._btnInvertColors.Name = "_btnInvertColors";
            this._btnInvertColors.Radius = 6;
            this._btnInvertColors.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnInvertColors.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnInvertColors.SplitDistance = 0;
            this._btnInvertColors.Title = "";
            this.toolTip1.SetToolTip(this._btnInvertColors, resources.GetString("_btnInvertColors.ToolTip"));
            this._btnInvertColors.UseVisualStyleBackColor = true;
            this._btnInvertColors.Click += new System.EventHandler(this._btnInvertColors_Click);
            // 
            // _menuFlip
            // 
            this._menuFlip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._menuItemHorizontalFlip,
            this._menuItemVerticalFlip,
            this._menuItemNoFlip});
            this._menuFlip.Name = "_menuFlip";
            resources.ApplyResources(this._menuFlip, "_menuFlip");
            // 
            // _menuItemHorizontalFlip
            // 
            this._menuItemHorizontalFlip.Image = global::valsaVia.Controls.Properties.Resources.shape_flip_horizontal;
            this._menuItemHorizontalFlip.Name = "_menuItemHorizontalFlip";
            resources.ApplyResources(this._menuItemHorizontalFlip, "_menuItemHorizontalFlip");
            this._menuItemHorizontalFlip.Click += new System.EventHandler(this._menuItemHorizontalFlip_Click);
            // 
            // _menuItemVerticalFlip
            // 
            this._menuItemVerticalFlip.Image = global::valsaVia.Controls.Properties.Resources.shape_flip_vertical;
            this._menuItemVerticalFlip.Name = "_menuItemVerticalFlip";
            resources.ApplyResources(this._menuItemVerticalFlip, "_menuItemVerticalFlip");
            this._menuItemVerticalFlip.Click += new System.EventHandler(this._menuItemVerticalFlip_Click);
            // 
            // _menuItemNoFlip
            // 
            this._menuItemNoFlip.Name = "_menuItemNoFlip";
            resources.ApplyResources(this._menuItemNoFlip, "_menuItemNoFlip");
            this._menuItemNoFlip.Click += new System.EventHandler(this._menuItemNoFlip_Click);
            // 
            // UCConfigPic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnInvertColors);
            this.Controls.Add(this._btnReplaceColors);
            this.Controls.Add(this._btnFlip);
            this.Controls.Add(this._btnAlphaImage);
            this.Name = "UCConfigPic";
            this._menuFlip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private valsaVia.Utility.RibbonMenuButton _btnFlip;
        private valsaVia.Utility.SelectAlphaButton _btnAlphaImage;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip _menuFlip;
        private System.Windows.Forms.ToolStripMenuItem _menuItemHorizontalFlip;
        private System.Windows.Forms.ToolStripMenuItem _menuItemVerticalFlip;
        private System.Windows.Forms.ToolStripMenuItem _menuItemNoFlip;
        private valsaVia.Utility.RibbonMenuButton _btnReplaceColors;
        private valsaVia.Utility.RibbonMenuButton _btnInvertColors;
    }
}
