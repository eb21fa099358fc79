namespace valsaVia.Domain
{
    partial class FormRestoreSnapshot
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestoreSnapshot));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._pnlNotes = new System.Windows.Forms.Panel();
            this._lblNotes = new System.Windows.Forms.Label();
            this._btnDelete = new System.Windows.Forms.Button();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnRestore = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this._grdSnapshots = new System.Windows.Forms.DataGridView();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._pnlBottom.SuspendLayout();
            this._pnlNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._grdSnapshots)).BeginInit();
            this._pnlTop.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._pnlNotes);
            this._pnlBottom.Controls.Add(this._btnDelete);
            this._pnlBottom.Controls.Add(this._btnClose);
            this._pnlBottom.Controls.Add(this._btnRestore);
            this._pnlBottom.Name = "_pnlBottom";
            // 
            // _pnlNotes
            // 
            resources.ApplyResources(this._pnlNotes, "_pnlNotes");
            this._pnlNotes.Controls.Add(this._lblNotes);
            this._pnlNotes.Name = "_pnlNotes";
            // 
            // _lblNotes
            // 
            resources.ApplyResources(this._lblNotes, "_lblNotes");
            this._lblNotes.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this._lblNotes.Name = "_lblNotes";
            // 
            // _btnDelete
            // 
            resources.ApplyResources(this._btnDelete, "_btnDelete");
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
            // 
            // _btnClose
            // 
            resources.ApplyResources(this._btnClose, "_btnClose");
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Name = "_btnClose";
            this._btnClose.UseVisualStyleBackColor = true;
            // 
            // _btnRestore
            // 
            resources.ApplyResources(this._btnRestore, "_btnRestore");
            this._btnRestore.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnRestore.Name = "_btnRestore";
            this._btnRestore.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _grdSnapshots
            // 
            resources.ApplyResources(this._grdSnapshots, "_grdSnapshots");
            this._grdSnapshots.AllowUserToAddRows = false;
            this._grdSnapshots.AllowUserToDeleteRows = false;
            this._grdSnapshots.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grdSnapshots.MultiSelect = false;
            this._grdSnapshots.Name = "_grdSnapshots";
            this._grdSnapshots.ReadOnly = true;
            this._grdSnapshots.RowHeadersVisible = false;
            this._grdSnapshots.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this.label1);
            this._pnlTop.Name = "_pnlTop";
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._grdSnapshots);
            this._pnlMain.Name = "_pnlMain";
            // 
            // FormRestoreSnapshot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FormRestoreSnapshot";
            this.Load += new System.EventHandler(this.FormRestoreSnapshot_Load);
            this.Resize += new System.EventHandler(this.FormRestoreSnapshot_Resize);
            this._pnlBottom.ResumeLayout(false);
            this._pnlNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._grdSnapshots)).EndInit();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnRestore;
        private System.Windows.Forms.Button _btnClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView _grdSnapshots;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.Button _btnDelete;
        private System.Windows.Forms.Panel _pnlNotes;
        private System.Windows.Forms.Label _lblNotes;
    }
}
