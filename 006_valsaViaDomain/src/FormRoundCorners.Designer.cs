namespace valsaVia.Domain
{
    partial class FormRoundCorners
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRoundCorners));
            this._pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblCornerRadius = new System.Windows.Forms.Label();
            this._spinCornerRadius = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this._pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinCornerRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // _pnlButtons
            // 
            this._pnlButtons.Controls.Add(this.btnCancel);
            this._pnlButtons.Controls.Add(this.btnOK);
            resources.ApplyResources(this._pnlButtons, "_pnlButtons");
            this._pnlButtons.Name = "_pnlButtons";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // lblCornerRadius
            // 
            resources.ApplyResources(this.lblCornerRadius, "lblCornerRadius");
            this.lblCornerRadius.Name = "lblCornerRadius";
            // 
            // _spinCornerRadius
            // 
            this._spinCornerRadius.DecimalPlaces = 2;
            resources.ApplyResources(this._spinCornerRadius, "_spinCornerRadius");
            this._spinCornerRadius.Name = "_spinCornerRadius";
            this._spinCornerRadius.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FormRoundCorners
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.label2);
            this.Controls.Add(this._spinCornerRadius);
            this.Controls.Add(this.lblCornerRadius);
            this.Controls.Add(this._pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRoundCorners";
            this.Load += new System.EventHandler(this.FormRoundCorners_Load);
            this.Resize += new System.EventHandler(this.FormRoundCorners_Resize);
            this._pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinCornerRadius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel _pnlButtons;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblCornerRadius;
        private System.Windows.Forms.NumericUpDown _spinCornerRadius;
        private System.Windows.Forms.Label label2;
    }
}
