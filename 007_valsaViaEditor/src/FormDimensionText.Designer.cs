using System.Drawing;
using System.Windows.Forms;

using valsaVia.Utility;

namespace valsaVia.Editor
{
    partial class FormDimensionText
    {
        /// <summary>
        /// 窗口组件容器.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label label1;
        private TextBox txtBoxDimension;
        private Button btnOK;
        private Button btnCancel;
        private ToolTip _toolTip;
        private SpecialCharSymbolButton _btnSpecialCharSymbol;

        /// <summary>
        /// 初始化窗口控件.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDimensionText));
            this.label1 = new Label();
            this.txtBoxDimension = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this._toolTip = new ToolTip(this.components);
            this._btnSpecialCharSymbol = new SpecialCharSymbolButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtBoxDimension
            // 
            resources.ApplyResources(this.txtBoxDimension, "txtBoxDimension");
            this.txtBoxDimension.Name = "txtBoxDimension";
            this.txtBoxDimension.Enter += new System.EventHandler(this.txtBoxDimension_Enter);
            this.txtBoxDimension.KeyDown += new KeyEventHandler(this.txtBoxDimension_KeyDown);
            this.txtBoxDimension.KeyPress += new KeyPressEventHandler(this.txtBoxDimension_KeyPress);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnSpecialCharSymbol
            // 
            this._btnSpecialCharSymbol.Arrow = RibbonMenuButton.EArrow.None;
            this._btnSpecialCharSymbol.BackColor = Color.Transparent;
            this._btnSpecialCharSymbol.ColorBase = Color.FromArgb(186, 209, 240);
            this._btnSpecialCharSymbol.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this._btnSpecialCharSymbol.ColorOn = Color.FromArgb(255, 214, 78);
            this._btnSpecialCharSymbol.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this._btnSpecialCharSymbol.ColorPress = Color.FromArgb(255, 128, 0);
            this._btnSpecialCharSymbol.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this._btnSpecialCharSymbol.ContentBottomPadding = 5;
            this._btnSpecialCharSymbol.FadingSpeed = 35;
            this._btnSpecialCharSymbol.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this._btnSpecialCharSymbol, "_btnSpecialCharSymbol");
            this._btnSpecialCharSymbol.GroupPos = RibbonMenuButton.EGroupPos.None;
            this._btnSpecialCharSymbol.Image = global::valsaVia.Editor.Properties.Resources.SpecialSymbol;
            this._btnSpecialCharSymbol.ImageLocation = RibbonMenuButton.EImageLocation.Left;
            this._btnSpecialCharSymbol.ImageOffsetX = 5;
            this._btnSpecialCharSymbol.ImageOffsetY = 1;
            this._btnSpecialCharSymbol.IsPressed = false;
            this._btnSpecialCharSymbol.KeepPress = false;
            this._btnSpecialCharSymbol.MaxImageSize = new Point(0, 0);
            this._btnSpecialCharSymbol.MenuPos = new Point(0, 0);
            this._btnSpecialCharSymbol.Name = "_btnSpecialCharSymbol";
            this._btnSpecialCharSymbol.Radius = 6;
            this._btnSpecialCharSymbol.ShowBase = RibbonMenuButton.EShowbase.Yes;
            this._btnSpecialCharSymbol.ShowItemToolTip = false;
            this._btnSpecialCharSymbol.SplitButton = RibbonMenuButton.ESplitbutton.Yes;
            this._btnSpecialCharSymbol.SplitDistance = 13;
            this._btnSpecialCharSymbol.Title = "";
            this._toolTip.SetToolTip(this._btnSpecialCharSymbol, resources.GetString("_btnSpecialCharSymbol.ToolTip"));
            this._btnSpecialCharSymbol.UseVisualStyleBackColor = true;
            this._btnSpecialCharSymbol.DataChanged += new System.EventHandler(this._btnSpecialCharSymbol_DataChanged);
            // 
            // FormDimensionText
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this._btnSpecialCharSymbol);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtBoxDimension);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDimensionText";
            this.Load += new System.EventHandler(this.FormDimensionText_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
