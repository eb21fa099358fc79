namespace valsaVia.Controls
{
    partial class UCHighlightSettings
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _lblChooseColor;
        private System.Windows.Forms.CheckBox _cboxInvertColor;
        private System.Windows.Forms.Panel _pnlPredefinedColors;
        private valsaVia.Utility.SelectColorButton _btnCustomColor;
        private System.Windows.Forms.ToolTip _toolTip;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHighlightSettings));
            this._lblChooseColor = new System.Windows.Forms.Label();
            this._cboxInvertColor = new System.Windows.Forms.CheckBox();
            this._pnlPredefinedColors = new System.Windows.Forms.Panel();
            this._btnCustomColor = new valsaVia.Utility.SelectColorButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _lblChooseColor
            // 
            resources.ApplyResources(this._lblChooseColor, "_lblChooseColor");
            this._lblChooseColor.Name = "_lblChooseColor";
            this._toolTip.SetToolTip(this._lblChooseColor, resources.GetString("_lblChooseColor.ToolTip"));
            // 
            // _cboxInvertColor
            // 
            resources.ApplyResources(this._cboxInvertColor, "_cboxInvertColor");
            this._cboxInvertColor.Name = "_cboxInvertColor";
            this._toolTip.SetToolTip(this._cboxInvertColor, resources.GetString("_cboxInvertColor.ToolTip"));
            this._cboxInvertColor.UseVisualStyleBackColor = true;
            this._cboxInvertColor.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _pnlPredefinedColors
            // 
            resources.ApplyResources(this._pnlPredefinedColors, "_pnlPredefinedColors");
            this._pnlPredefinedColors.Name = "_pnlPredefinedColors";
            this._toolTip.SetToolTip(this._pnlPredefinedColors, resources.GetString("_pnlPredefinedColors.ToolTip"));
            // 
            // _btnCustomColor
            // 
            resources.ApplyResources(this._btnCustomColor, "_btnCustomColor");
            this._btnCustomColor.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.BottomRight;
            this._btnCustomColor.BackColor = System.Drawing.Color.Transparent;
            this._btnCustomColor.ColorBarHeight = 13;
            this._btnCustomColor.ColorBarLeft = 4;
            this._btnCustomColor.ColorBarTop = 4;
            this._btnCustomColor.ColorBarWidth = 15;
            this._btnCustomColor.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnCustomColor.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnCustomColor.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnCustomColor.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnCustomColor.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnCustomColor.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnCustomColor.CurrentColor = System.Drawing.Color.Yellow;
            this._btnCustomColor.FadingSpeed = 35;
            this._btnCustomColor.FlatAppearance.BorderSize = 0;
            this._btnCustomColor.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Left;
            this._btnCustomColor.HasColor = true;
            this._btnCustomColor.HasNoColorOption = false;
            this._btnCustomColor.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Middle;
            this._btnCustomColor.ImageOffsetX = 4;
            this._btnCustomColor.ImageOffsetY = -1;
            this._btnCustomColor.IsPressed = false;
            this._btnCustomColor.KeepPress = false;
            this._btnCustomColor.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnCustomColor.MenuPos = new System.Drawing.Point(0, 0);
            this._btnCustomColor.Name = "_btnCustomColor";
            this._btnCustomColor.NoColorOptionCaption = "No Color";
            this._btnCustomColor.Radius = 6;
            this._btnCustomColor.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Always;
            this._btnCustomColor.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.Right;
            this._btnCustomColor.SplitDistance = 13;
            this._btnCustomColor.Title = "";
            this._toolTip.SetToolTip(this._btnCustomColor, resources.GetString("_btnCustomColor.ToolTip"));
            this._btnCustomColor.UseVisualStyleBackColor = true;
            this._btnCustomColor.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCHighlightSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnCustomColor);
            this.Controls.Add(this._pnlPredefinedColors);
            this.Controls.Add(this._cboxInvertColor);
            this.Controls.Add(this._lblChooseColor);
            this.Name = "UCHighlightSettings";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCHighlightSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
