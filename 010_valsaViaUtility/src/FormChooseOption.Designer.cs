namespace valsaVia.Utility
{
    partial class FormChooseOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChooseOption));
            this._panelBottom = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._panelMain = new System.Windows.Forms.Panel();
            this._panelText = new System.Windows.Forms.Panel();
            this._lblText = new System.Windows.Forms.Label();
            this._panelBottom.SuspendLayout();
            this._panelText.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelBottom
            // 
            this._panelBottom.Controls.Add(this._btnCancel);
            this._panelBottom.Controls.Add(this._btnOK);
            resources.ApplyResources(this._panelBottom, "_panelBottom");
            this._panelBottom.Name = "_panelBottom";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.Name = "_btnOK";
            this._btnOK.UseVisualStyleBackColor = true;
            // 
            // _panelMain
            // 
            resources.ApplyResources(this._panelMain, "_panelMain");
            this._panelMain.Name = "_panelMain";
            // 
            // _panelText
            // 
            this._panelText.Controls.Add(this._lblText);
            resources.ApplyResources(this._panelText, "_panelText");
            this._panelText.Name = "_panelText";
            // 
            // _lblText
            // 
            resources.ApplyResources(this._lblText, "_lblText");
            this._lblText.Name = "_lblText";
            // 
            // FormChooseOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._panelMain);
            this.Controls.Add(this._panelText);
            this.Controls.Add(this._panelBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChooseOption";
            this.Load += new System.EventHandler(this.FormChooseOption_Load);
            this.SizeChanged += new System.EventHandler(this.FormChooseOption_SizeChanged);
            this._panelBottom.ResumeLayout(false);
            this._panelText.ResumeLayout(false);
            this._panelText.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel _panelBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.Panel _panelMain;
        private System.Windows.Forms.Panel _panelText;
        private System.Windows.Forms.Label _lblText;
    }
}
