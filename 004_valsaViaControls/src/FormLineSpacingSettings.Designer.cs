namespace valsaVia.Controls {
    partial class FormLineSpacingSettings {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLineSpacingSettings));
            this._panelBottom = new System.Windows.Forms.Panel();
            this._btnSaveAsDefault = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._gboxLineSpacing = new System.Windows.Forms.GroupBox();
            this._spinLineSpacingFactor = new System.Windows.Forms.NumericUpDown();
            this._rbLineSpacingManual = new System.Windows.Forms.RadioButton();
            this._rbLineSpacingStandard = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._spinSpacingAfterParagraph = new System.Windows.Forms.NumericUpDown();
            this._spinSpacingBeforeParagraph = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._panelBottom.SuspendLayout();
            this._gboxLineSpacing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinLineSpacingFactor)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacingAfterParagraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacingBeforeParagraph)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelBottom
            // 
            resources.ApplyResources(this._panelBottom, "_panelBottom");
            this._panelBottom.Controls.Add(this._btnSaveAsDefault);
            this._panelBottom.Controls.Add(this._btnCancel);
            this._panelBottom.Controls.Add(this._btnOK);
            this._panelBottom.Name = "_panelBottom";
            this._toolTip.SetToolTip(this._panelBottom, resources.GetString("_panelBottom.ToolTip"));
            // 
            // _btnSaveAsDefault
            // 
            resources.ApplyResources(this._btnSaveAsDefault, "_btnSaveAsDefault");
            this._btnSaveAsDefault.Image = global::valsaVia.Controls.Properties.Resources.floppy_disk2;
            this._btnSaveAsDefault.Name = "_btnSaveAsDefault";
            this._toolTip.SetToolTip(this._btnSaveAsDefault, resources.GetString("_btnSaveAsDefault.ToolTip"));
            this._btnSaveAsDefault.UseVisualStyleBackColor = true;
            this._btnSaveAsDefault.Click += new System.EventHandler(this._btnSaveAsDefault_Click);
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._toolTip.SetToolTip(this._btnCancel, resources.GetString("_btnCancel.ToolTip"));
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._toolTip.SetToolTip(this._btnOK, resources.GetString("_btnOK.ToolTip"));
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _gboxLineSpacing
            // 
            resources.ApplyResources(this._gboxLineSpacing, "_gboxLineSpacing");
            this._gboxLineSpacing.Controls.Add(this._spinLineSpacingFactor);
            this._gboxLineSpacing.Controls.Add(this._rbLineSpacingManual);
            this._gboxLineSpacing.Controls.Add(this._rbLineSpacingStandard);
            this._gboxLineSpacing.Name = "_gboxLineSpacing";
            this._gboxLineSpacing.TabStop = false;
            this._toolTip.SetToolTip(this._gboxLineSpacing, resources.GetString("_gboxLineSpacing.ToolTip"));
            // 
            // _spinLineSpacingFactor
            // 
            resources.ApplyResources(this._spinLineSpacingFactor, "_spinLineSpacingFactor");
            this._spinLineSpacingFactor.DecimalPlaces = 1;
            this._spinLineSpacingFactor.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._spinLineSpacingFactor.Name = "_spinLineSpacingFactor";
            this._toolTip.SetToolTip(this._spinLineSpacingFactor, resources.GetString("_spinLineSpacingFactor.ToolTip"));
            this._spinLineSpacingFactor.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbLineSpacingManual
            // 
            resources.ApplyResources(this._rbLineSpacingManual, "_rbLineSpacingManual");
            this._rbLineSpacingManual.Name = "_rbLineSpacingManual";
            this._rbLineSpacingManual.TabStop = true;
            this._toolTip.SetToolTip(this._rbLineSpacingManual, resources.GetString("_rbLineSpacingManual.ToolTip"));
            this._rbLineSpacingManual.UseVisualStyleBackColor = true;
            this._rbLineSpacingManual.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbLineSpacingStandard
            // 
            resources.ApplyResources(this._rbLineSpacingStandard, "_rbLineSpacingStandard");
            this._rbLineSpacingStandard.Name = "_rbLineSpacingStandard";
            this._rbLineSpacingStandard.TabStop = true;
            this._toolTip.SetToolTip(this._rbLineSpacingStandard, resources.GetString("_rbLineSpacingStandard.ToolTip"));
            this._rbLineSpacingStandard.UseVisualStyleBackColor = true;
            this._rbLineSpacingStandard.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this._spinSpacingAfterParagraph);
            this.groupBox1.Controls.Add(this._spinSpacingBeforeParagraph);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this._toolTip.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this._toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // _spinSpacingAfterParagraph
            // 
            resources.ApplyResources(this._spinSpacingAfterParagraph, "_spinSpacingAfterParagraph");
            this._spinSpacingAfterParagraph.DecimalPlaces = 2;
            this._spinSpacingAfterParagraph.Name = "_spinSpacingAfterParagraph";
            this._toolTip.SetToolTip(this._spinSpacingAfterParagraph, resources.GetString("_spinSpacingAfterParagraph.ToolTip"));
            this._spinSpacingAfterParagraph.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinSpacingBeforeParagraph
            // 
            resources.ApplyResources(this._spinSpacingBeforeParagraph, "_spinSpacingBeforeParagraph");
            this._spinSpacingBeforeParagraph.DecimalPlaces = 2;
            this._spinSpacingBeforeParagraph.Name = "_spinSpacingBeforeParagraph";
            this._toolTip.SetToolTip(this._spinSpacingBeforeParagraph, resources.GetString("_spinSpacingBeforeParagraph.ToolTip"));
            this._spinSpacingBeforeParagraph.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this._toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this._toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // FormLineSpacingSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._gboxLineSpacing);
            this.Controls.Add(this._panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLineSpacingSettings";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormLineSpacingSettings_Load);
            this._panelBottom.ResumeLayout(false);
            this._gboxLineSpacing.ResumeLayout(false);
            this._gboxLineSpacing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinLineSpacingFactor)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacingAfterParagraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinSpacingBeforeParagraph)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel _panelBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.GroupBox _gboxLineSpacing;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown _spinSpacingAfterParagraph;
        private System.Windows.Forms.NumericUpDown _spinSpacingBeforeParagraph;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _spinLineSpacingFactor;
        private System.Windows.Forms.RadioButton _rbLineSpacingManual;
        private System.Windows.Forms.RadioButton _rbLineSpacingStandard;
        private System.Windows.Forms.Button _btnSaveAsDefault;
        private System.Windows.Forms.ToolTip _toolTip;
    }
}
