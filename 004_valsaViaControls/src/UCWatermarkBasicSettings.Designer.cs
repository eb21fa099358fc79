using System.Windows.Forms;

namespace valsaVia.Controls
{
    partial class UCWatermarkBasicSettings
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCWatermarkBasicSettings));
            this._btnFile = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this._spinRotation = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._spinScaleFactor = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._btnEdit = new System.Windows.Forms.Button();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnChooseShape = new System.Windows.Forms.Button();
            this._angleControl = new valsaVia.Utility.AngleControl();
            this._alphaControl = new valsaVia.Utility.AlphaControl();
            this._gboxSource = new System.Windows.Forms.GroupBox();
            this._btnText = new System.Windows.Forms.Button();
            this._rbShape = new System.Windows.Forms.RadioButton();
            this._rbText = new System.Windows.Forms.RadioButton();
            this._rbImage = new System.Windows.Forms.RadioButton();
            this._gbSettings = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this._sliderScaleFactor = new valsaVia.Utility.CustomSlider();
            ((System.ComponentModel.ISupportInitialize)(this._spinRotation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinScaleFactor)).BeginInit();
            this._gboxSource.SuspendLayout();
            this._gbSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnFile
            // 
            this._btnFile.Image = global::valsaVia.Controls.Properties.Resources.folder;
            resources.ApplyResources(this._btnFile, "_btnFile");
            this._btnFile.Name = "_btnFile";
            this._toolTip.SetToolTip(this._btnFile, resources.GetString("_btnFile.ToolTip"));
            this._btnFile.UseVisualStyleBackColor = true;
            this._btnFile.Click += new System.EventHandler(this._btnFile_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // _spinRotation
            // 
            resources.ApplyResources(this._spinRotation, "_spinRotation");
            this._spinRotation.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this._spinRotation.Name = "_spinRotation";
            this._spinRotation.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _spinScaleFactor
            // 
            this._spinScaleFactor.DecimalPlaces = 1;
            resources.ApplyResources(this._spinScaleFactor, "_spinScaleFactor");
            this._spinScaleFactor.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._spinScaleFactor.Name = "_spinScaleFactor";
            this._spinScaleFactor.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spinScaleFactor.ValueChanged += new System.EventHandler(this.OnDataChanged);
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
            // _btnEdit
            // 
            this._btnEdit.Image = global::valsaVia.Controls.Properties.Resources.edit;
            resources.ApplyResources(this._btnEdit, "_btnEdit");
            this._btnEdit.Name = "_btnEdit";
            this._toolTip.SetToolTip(this._btnEdit, resources.GetString("_btnEdit.ToolTip"));
            this._btnEdit.UseVisualStyleBackColor = true;
            this._btnEdit.Click += new System.EventHandler(this._btnEdit_Click);
            // 
            // _btnChooseShape
            // 
            this._btnChooseShape.Image = global::valsaVia.Controls.Properties.Resources.Search;
            resources.ApplyResources(this._btnChooseShape, "_btnChooseShape");
            this._btnChooseShape.Name = "_btnChooseShape";
            this._btnChooseShape.UseVisualStyleBackColor = true;
            this._btnChooseShape.Click += new System.EventHandler(this._btnChoose_Click);
            // 
            // _angleControl
            // 
            this._angleControl.Angle = 0D;
            this._angleControl.LineColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this._angleControl, "_angleControl");
            this._angleControl.Name = "_angleControl";
            this._angleControl.PointerColor = System.Drawing.Color.Red;
            this._angleControl.UseIntegerAngleOnly = true;
            this._angleControl.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _alphaControl
            // 
            this._alphaControl.CaptionVisible = false;
            this._alphaControl.Color = System.Drawing.Color.Black;
            this._alphaControl.ContentPadding = new System.Windows.Forms.Padding(0);
            resources.ApplyResources(this._alphaControl, "_alphaControl");
            this._alphaControl.Name = "_alphaControl";
            this._alphaControl.Value = 255;
            this._alphaControl.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _gboxSource
            // 
            this._gboxSource.Controls.Add(this._btnText);
            this._gboxSource.Controls.Add(this._rbShape);
            this._gboxSource.Controls.Add(this._btnChooseShape);
            this._gboxSource.Controls.Add(this._rbText);
            this._gboxSource.Controls.Add(this._rbImage);
            this._gboxSource.Controls.Add(this._btnFile);
            resources.ApplyResources(this._gboxSource, "_gboxSource");
            this._gboxSource.Name = "_gboxSource";
            this._gboxSource.TabStop = false;
            // 
            // _btnText
            // 
            this._btnText.Image = global::valsaVia.Controls.Properties.Resources.Text;
            resources.ApplyResources(this._btnText, "_btnText");
            this._btnText.Name = "_btnText";
            this._btnText.UseVisualStyleBackColor = true;
            this._btnText.Click += new System.EventHandler(this._btnText_Click);
            // 
            // _rbShape
            // 
            resources.ApplyResources(this._rbShape, "_rbShape");
            this._rbShape.Name = "_rbShape";
            this._rbShape.UseVisualStyleBackColor = true;
            this._rbShape.CheckedChanged += new System.EventHandler(this.OnWatermarkSource_CheckedChanged);
            // 
            // _rbText
            // 
            resources.ApplyResources(this._rbText, "_rbText");
            this._rbText.Name = "_rbText";
            this._rbText.UseVisualStyleBackColor = true;
            this._rbText.CheckedChanged += new System.EventHandler(this.OnWatermarkSource_CheckedChanged);
            // 
            // _rbImage
            // 
            resources.ApplyResources(this._rbImage, "_rbImage");
            this._rbImage.Checked = true;
            this._rbImage.Name = "_rbImage";
            this._rbImage.TabStop = true;
            this._rbImage.UseVisualStyleBackColor = true;
            this._rbImage.CheckedChanged += new System.EventHandler(this.OnWatermarkSource_CheckedChanged);
            // 
            // _gbSettings
            // 
            this._gbSettings.Controls.Add(this.label4);
            this._gbSettings.Controls.Add(this.label6);
            this._gbSettings.Controls.Add(this._btnEdit);
            this._gbSettings.Controls.Add(this._spinRotation);
            this._gbSettings.Controls.Add(this.label3);
            this._gbSettings.Controls.Add(this.label9);
            this._gbSettings.Controls.Add(this.label2);
            this._gbSettings.Controls.Add(this._angleControl);
            this._gbSettings.Controls.Add(this._spinScaleFactor);
            this._gbSettings.Controls.Add(this.label1);
            this._gbSettings.Controls.Add(this._alphaControl);
            this._gbSettings.Controls.Add(this._sliderScaleFactor);
            resources.ApplyResources(this._gbSettings, "_gbSettings");
            this._gbSettings.Name = "_gbSettings";
            this._gbSettings.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // _sliderScaleFactor
            // 
            this._sliderScaleFactor.AdjustPointerPosition = -12;
            this._sliderScaleFactor.ContentPainter = null;
            this._sliderScaleFactor.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(this._sliderScaleFactor, "_sliderScaleFactor");
            this._sliderScaleFactor.MaxValue = 100;
            this._sliderScaleFactor.MinValue = -100;
            this._sliderScaleFactor.Name = "_sliderScaleFactor";
            this._sliderScaleFactor.SlideBarPadding = new System.Windows.Forms.Padding(6, 12, 6, 12);
            this._sliderScaleFactor.Value = 0;
            this._sliderScaleFactor.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // UCWatermarkBasicSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._gbSettings);
            this.Controls.Add(this._gboxSource);
            this.Name = "UCWatermarkBasicSettings";
            this.Load += new System.EventHandler(this.UCWatermarkBasicSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinRotation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinScaleFactor)).EndInit();
            this._gboxSource.ResumeLayout(false);
            this._gboxSource.PerformLayout();
            this._gbSettings.ResumeLayout(false);
            this._gbSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _btnFile;
        private valsaVia.Utility.AngleControl _angleControl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown _spinRotation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _spinScaleFactor;
        private System.Windows.Forms.Label label2;
        private valsaVia.Utility.AlphaControl _alphaControl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _btnEdit;
        private System.Windows.Forms.ToolTip _toolTip;
        private System.Windows.Forms.Button _btnChooseShape;
        private System.Windows.Forms.GroupBox _gboxSource;
        private System.Windows.Forms.RadioButton _rbShape;
        private System.Windows.Forms.RadioButton _rbText;
        private System.Windows.Forms.RadioButton _rbImage;
        private System.Windows.Forms.Button _btnText;
        private System.Windows.Forms.GroupBox _gbSettings;
        private System.Windows.Forms.Label label4;
        private valsaVia.Utility.CustomSlider _sliderScaleFactor;
        }
}
