using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    partial class UCEditImageBullet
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
            if (disposing) 
            {
                if (_imgStorage != null)
                {
                    _imgStorage.Clear();
                    _imgStorage = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditImageBullet));
            this._gboxPosition = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this._spinSizeFactor = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this._spinSpacing = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._spinVerticalPosition = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this._btnFromClipboard = new valsaVia.Utility.RibbonMenuButton();
            this._btnLoadImage = new valsaVia.Utility.RibbonMenuButton();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabPageBasic = new System.Windows.Forms.TabPage();
            this._imagePreviewControl = new valsaVia.Controls.ImagePreviewControl();
            this._tabPageAdvanced = new System.Windows.Forms.TabPage();
            this._gboxPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSizeFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalPosition)).BeginInit();
            this._tabControl.SuspendLayout();
            this._tabPageBasic.SuspendLayout();
            this._tabPageAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // _gboxPosition
            // 
            resources.ApplyResources(this._gboxPosition, "_gboxPosition");
            this._gboxPosition.Controls.Add(this.label2);
            this._gboxPosition.Controls.Add(this._spinSizeFactor);
            this._gboxPosition.Controls.Add(this.label1);
            this._gboxPosition.Controls.Add(this._spinSpacing);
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
            // _spinSizeFactor
            // 
            resources.ApplyResources(this._spinSizeFactor, "_spinSizeFactor");
            this._spinSizeFactor.DecimalPlaces = 2;
            this._spinSizeFactor.Name = "_spinSizeFactor";
            this._toolTip.SetToolTip(this._spinSizeFactor, resources.GetString("_spinSizeFactor.ToolTip"));
            this._spinSizeFactor.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // _spinSpacing
            // 
            resources.ApplyResources(this._spinSpacing, "_spinSpacing");
            this._spinSpacing.DecimalPlaces = 2;
            this._spinSpacing.Name = "_spinSpacing";
            this._toolTip.SetToolTip(this._spinSpacing, resources.GetString("_spinSpacing.ToolTip"));
            this._spinSpacing.ValueChanged += new System.EventHandler(this.OnDataChanged);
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
            // _btnFromClipboard
            // 
            resources.ApplyResources(this._btnFromClipboard, "_btnFromClipboard");
            this._btnFromClipboard.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Bottom;
            this._btnFromClipboard.BackColor = System.Drawing.Color.Transparent;
            this._btnFromClipboard.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnFromClipboard.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnFromClipboard.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnFromClipboard.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnFromClipboard.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnFromClipboard.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnFromClipboard.DropDownControl = null;
            this._btnFromClipboard.FadingSpeed = 35;
            this._btnFromClipboard.FlatAppearance.BorderSize = 0;
            this._btnFromClipboard.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Middle;
            this._btnFromClipboard.Image = global::valsaVia.Controls.Properties.Resources.paste;
            this._btnFromClipboard.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Default;
            this._btnFromClipboard.ImageOffsetX = 0;
            this._btnFromClipboard.ImageOffsetY = 3;
            this._btnFromClipboard.IsPressed = false;
            this._btnFromClipboard.KeepPress = false;
            this._btnFromClipboard.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnFromClipboard.MenuPos = new System.Drawing.Point(0, 0);
            this._btnFromClipboard.Name = "_btnFromClipboard";
            this._btnFromClipboard.Radius = 6;
            this._btnFromClipboard.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Default;
            this._btnFromClipboard.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnFromClipboard.SplitDistance = 0;
            this._btnFromClipboard.Title = "";
            this._toolTip.SetToolTip(this._btnFromClipboard, resources.GetString("_btnFromClipboard.ToolTip"));
            this._btnFromClipboard.UseVisualStyleBackColor = true;
            this._btnFromClipboard.Click += new System.EventHandler(this._btnFromClipboard_Click);
            // 
            // _btnLoadImage
            // 
            resources.ApplyResources(this._btnLoadImage, "_btnLoadImage");
            this._btnLoadImage.Arrow = valsaVia.Utility.RibbonMenuButton.EArrow.Bottom;
            this._btnLoadImage.BackColor = System.Drawing.Color.Transparent;
            this._btnLoadImage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this._btnLoadImage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this._btnLoadImage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this._btnLoadImage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this._btnLoadImage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this._btnLoadImage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this._btnLoadImage.DropDownControl = null;
            this._btnLoadImage.FadingSpeed = 35;
            this._btnLoadImage.FlatAppearance.BorderSize = 0;
            this._btnLoadImage.GroupPos = valsaVia.Utility.RibbonMenuButton.EGroupPos.Middle;
            this._btnLoadImage.Image = global::valsaVia.Controls.Properties.Resources.folder;
            this._btnLoadImage.ImageLocation = valsaVia.Utility.RibbonMenuButton.EImageLocation.Default;
            this._btnLoadImage.ImageOffsetX = 0;
            this._btnLoadImage.ImageOffsetY = 3;
            this._btnLoadImage.IsPressed = false;
            this._btnLoadImage.KeepPress = false;
            this._btnLoadImage.MaxImageSize = new System.Drawing.Point(0, 0);
            this._btnLoadImage.MenuPos = new System.Drawing.Point(0, 0);
            this._btnLoadImage.Name = "_btnLoadImage";
            this._btnLoadImage.Radius = 6;
            this._btnLoadImage.ShowBase = valsaVia.Utility.RibbonMenuButton.EShowbase.Default;
            this._btnLoadImage.SplitButton = valsaVia.Utility.RibbonMenuButton.ESplitbutton.None;
            this._btnLoadImage.SplitDistance = 0;
            this._btnLoadImage.Title = "";
            this._toolTip.SetToolTip(this._btnLoadImage, resources.GetString("_btnLoadImage.ToolTip"));
            this._btnLoadImage.UseVisualStyleBackColor = true;
            this._btnLoadImage.Click += new System.EventHandler(this._btnLoadImage_Click);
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
            this._tabPageBasic.Controls.Add(this._btnFromClipboard);
            this._tabPageBasic.Controls.Add(this._btnLoadImage);
            this._tabPageBasic.Controls.Add(this._imagePreviewControl);
            this._tabPageBasic.Name = "_tabPageBasic";
            this._toolTip.SetToolTip(this._tabPageBasic, resources.GetString("_tabPageBasic.ToolTip"));
            this._tabPageBasic.UseVisualStyleBackColor = true;
            // 
            // _imagePreviewControl
            // 
            resources.ApplyResources(this._imagePreviewControl, "_imagePreviewControl");
            this._imagePreviewControl.BackColor = System.Drawing.Color.Transparent;
            this._imagePreviewControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._imagePreviewControl.ImageAlpha = 255;
            this._imagePreviewControl.ImageBGColor = System.Drawing.Color.White;
            this._imagePreviewControl.ImageRotation = 0;
            this._imagePreviewControl.Name = "_imagePreviewControl";
            this._imagePreviewControl.ShowImageBorder = false;
            this._toolTip.SetToolTip(this._imagePreviewControl, resources.GetString("_imagePreviewControl.ToolTip"));
            // 
            // _tabPageAdvanced
            // 
            resources.ApplyResources(this._tabPageAdvanced, "_tabPageAdvanced");
            this._tabPageAdvanced.Controls.Add(this._gboxPosition);
            this._tabPageAdvanced.Name = "_tabPageAdvanced";
            this._toolTip.SetToolTip(this._tabPageAdvanced, resources.GetString("_tabPageAdvanced.ToolTip"));
            this._tabPageAdvanced.UseVisualStyleBackColor = true;
            // 
            // UCEditImageBullet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabControl);
            this.Name = "UCEditImageBullet";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.UCEditImageBullet_Load);
            this._gboxPosition.ResumeLayout(false);
            this._gboxPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSizeFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinVerticalPosition)).EndInit();
            this._tabControl.ResumeLayout(false);
            this._tabPageBasic.ResumeLayout(false);
            this._tabPageAdvanced.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.GroupBox _gboxPosition;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown _spinSizeFactor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _spinSpacing;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _spinVerticalPosition;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private ImagePreviewControl _imagePreviewControl;
        private System.Windows.Forms.ToolTip _toolTip;
        private RibbonMenuButton _btnFromClipboard;
        private RibbonMenuButton _btnLoadImage;
        private TabControl _tabControl;
        private TabPage _tabPageBasic;
        private TabPage _tabPageAdvanced;
    }
}
