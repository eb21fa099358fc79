namespace valsaVia.Controls {
    partial class FormSetNumberingValue {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetNumberingValue));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._spinStartingNumber = new System.Windows.Forms.NumericUpDown();
            this._pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinStartingNumber)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnOK);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _spinStartingNumber
            // 
            resources.ApplyResources(this._spinStartingNumber, "_spinStartingNumber");
            this._spinStartingNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinStartingNumber.Name = "_spinStartingNumber";
            this._spinStartingNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinStartingNumber.ValueChanged += new System.EventHandler(this._spinStartingNumber_ValueChanged);
            // 
            // FormSetNumberingValue
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._spinStartingNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetNumberingValue";
            this.Load += new System.EventHandler(this.FormSetNumberingValue_Load);
            this._pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinStartingNumber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _spinStartingNumber;
    }
}
