namespace valsaVia.Controls
{
    partial class UCSimpleLineSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSimpleLineSettings));
            this._btnLineWidth = new valsaVia.Utility.RibbonMenuButton();
            this._menuLineWidth = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._btnAlpha = new valsaVia.Utility.SelectAlphaButton();
            this._btnDash = new valsaVia.Utility.SelectListItemButton();
            this._btnColor = new valsaVia.Utility.SelectColorButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _btnLineWidth
            // 
            this._btnLineWidth.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnLineWidth.AutoSize = true;
            this._btnLineWidth.BackColor = System.Drawing.Color.Transparent;
            this._btnLineWidth.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnLineWidth.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnLineWidth.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnLineWidth.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnLineWidth.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnLineWidth.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnLineWidth.DropDownControl = this._menuLineWidth;
            this._btnLineWidth.FadingSpeed = 35;
            this._btnLineWidth.FlatAppearance.BorderSize = 0;
            this._btnLineWidth.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnLineWidth.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnLineWidth.Image = ((System.Drawing.Image)(resources.GetObject("_btnLineWidth.Image")));
            this._btnLineWidth.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnLineWidth.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnLineWidth.ImageOffsetX = 4;
            this._btnLineWidth.ImageOffsetY = 0;
            this._btnLineWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._btnLineWidth.IsPressed = false;
            this._btnLineWidth.KeepPress = false;
            this._btnLineWidth.Location = new System.Drawing.Point(15, 37);
            this._btnLineWidth.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnLineWidth.MenuPos = new System.Drawing.Point(0, 0);
            this._btnLineWidth.Name = "_btnLineWidth";
            this._btnLineWidth.Radius = 6;
            this._btnLineWidth.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnLineWidth.Size = new System.Drawing.Size(36, 22);
            this._btnLineWidth.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnLineWidth.SplitDistance = 15;
            this._btnLineWidth.TabIndex = 6;
            this._btnLineWidth.Title = "";
            this._toolTip.SetToolTip(this._btnLineWidth, "Thickness");
            this._btnLineWidth.UseVisualStyleBackColor = true;
            // 
            // _menuLineWidth
            // 
            this._menuLineWidth.AutoSize = false;
            this._menuLineWidth.Name = "_menuLineStyles";
            this._menuLineWidth.ShowImageMargin = false;
            this._menuLineWidth.Size = new System.Drawing.Size(128, 26);
            // 
            // _btnAlpha
            // 
            this._btnAlpha.AlphaValue = 255;
            this._btnAlpha.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnAlpha.BackColor = System.Drawing.Color.Transparent;
            this._btnAlpha.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnAlpha.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnAlpha.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnAlpha.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnAlpha.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnAlpha.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnAlpha.FadingSpeed = 35;
            this._btnAlpha.FlatAppearance.BorderSize = 0;
            this._btnAlpha.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnAlpha.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnAlpha.Image = global::valsaVia.Controls.Properties.Resources.table_cell;
            this._btnAlpha.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnAlpha.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnAlpha.ImageOffsetX = 3;
            this._btnAlpha.ImageOffsetY = 0;
            this._btnAlpha.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._btnAlpha.IsPressed = false;
            this._btnAlpha.KeepPress = false;
            this._btnAlpha.Location = new System.Drawing.Point(102, 37);
            this._btnAlpha.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnAlpha.MenuPos = new System.Drawing.Point(0, 0);
            this._btnAlpha.Name = "_btnAlpha";
            this._btnAlpha.Radius = 6;
            this._btnAlpha.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnAlpha.Size = new System.Drawing.Size(36, 22);
            this._btnAlpha.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnAlpha.SplitDistance = 13;
            this._btnAlpha.TabIndex = 8;
            this._btnAlpha.Title = "";
            this._toolTip.SetToolTip(this._btnAlpha, "Opacity");
            this._btnAlpha.UseVisualStyleBackColor = true;
            // 
            // _btnDash
            // 
            this._btnDash.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnDash.BackColor = System.Drawing.Color.Transparent;
            this._btnDash.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnDash.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnDash.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnDash.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnDash.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnDash.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnDash.FadingSpeed = 35;
            this._btnDash.FlatAppearance.BorderSize = 0;
            this._btnDash.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnDash.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnDash.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnDash.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnDash.ImageOffsetX = 2;
            this._btnDash.ImageOffsetY = 0;
            this._btnDash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._btnDash.IsPressed = false;
            this._btnDash.KeepPress = false;
            this._btnDash.Location = new System.Drawing.Point(15, 9);
            this._btnDash.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnDash.MenuPos = new System.Drawing.Point(0, 0);
            this._btnDash.Name = "_btnDash";
            this._btnDash.Radius = 6;
            this._btnDash.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnDash.Size = new System.Drawing.Size(123, 21);
            this._btnDash.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnDash.SplitDistance = 15;
            this._btnDash.TabIndex = 5;
            this._btnDash.Title = "";
            this._toolTip.SetToolTip(this._btnDash, "Dash");
            this._btnDash.UseVisualStyleBackColor = true;
            // 
            // _btnColor
            // 
            this._btnColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.ToDown;
            this._btnColor.BackColor = System.Drawing.Color.Transparent;
            this._btnColor.ColorBarHeight = 3;
            this._btnColor.ColorBarLeft = 4;
            this._btnColor.ColorBarTop = 15;
            this._btnColor.ColorBarWidth = 14;
            this._btnColor.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this._btnColor.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this._btnColor.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this._btnColor.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this._btnColor.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this._btnColor.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this._btnColor.CurrentColor = System.Drawing.Color.Black;
            this._btnColor.FadingSpeed = 35;
            this._btnColor.FlatAppearance.BorderSize = 0;
            this._btnColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.None;
            this._btnColor.HasColor = true;
            this._btnColor.HasNoColorOption = false;
            this._btnColor.Image = ((System.Drawing.Image)(resources.GetObject("_btnColor.Image")));
            this._btnColor.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._btnColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Left;
            this._btnColor.ImageOffsetX = 4;
            this._btnColor.ImageOffsetY = -2;
            this._btnColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._btnColor.IsPressed = false;
            this._btnColor.KeepPress = false;
            this._btnColor.Location = new System.Drawing.Point(59, 37);
            this._btnColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnColor.Name = "_btnColor";
            this._btnColor.NoColorOptionCaption = "No Color";
            this._btnColor.Radius = 6;
            this._btnColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Yes;
            this._btnColor.Size = new System.Drawing.Size(36, 22);
            this._btnColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.No;
            this._btnColor.SplitDistance = 13;
            this._btnColor.TabIndex = 7;
            this._btnColor.Title = "";
            this._toolTip.SetToolTip(this._btnColor, "Line Color");
            this._btnColor.UseVisualStyleBackColor = true;
            // 
            // UCSimpleLineSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnLineWidth);
            this.Controls.Add(this._btnAlpha);
            this.Controls.Add(this._btnDash);
            this.Controls.Add(this._btnColor);
            this.Name = "UCSimpleLineSettings";
            this.Size = new System.Drawing.Size(151, 68);
            this.Load += new System.EventHandler(this.UCSimpleLineSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private valsaVia.Utility.RibbonMenuButton _btnLineWidth;
        private valsaVia.Utility.SelectAlphaButton _btnAlpha;
        private valsaVia.Utility.SelectListItemButton _btnDash;
        private valsaVia.Utility.SelectColorButton _btnColor;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.ContextMenuStrip _menuLineWidth;
    }
}
