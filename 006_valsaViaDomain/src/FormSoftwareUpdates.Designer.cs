namespace valsaVia.Domain
{
    partial class FormSoftwareUpdates
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _pnlBottom;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnDownloadMSI;
        private System.Windows.Forms.Panel _pnlTop;
        private System.Windows.Forms.Label _lblUpdateInfo;
        private System.Windows.Forms.Panel _pnlMain;
        private System.Windows.Forms.TextBox _txtUpdates;
        private System.Windows.Forms.Button _btnDownloadZip;
        private System.Windows.Forms.TextBox _txtDownloadFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button _btnDownloadFolder;
        private System.Windows.Forms.FolderBrowserDialog _folderBrowserDialog;
        private System.Windows.Forms.ToolTip _toolTip;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSoftwareUpdates));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnDownloadFolder = new System.Windows.Forms.Button();
            this._txtDownloadFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._btnDownloadZip = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnDownloadMSI = new System.Windows.Forms.Button();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._lblUpdateInfo = new System.Windows.Forms.Label();
            this._pnlMain = new System.Windows.Forms.Panel();
            this._txtUpdates = new System.Windows.Forms.TextBox();
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._pnlBottom.SuspendLayout();
            this._pnlTop.SuspendLayout();
            this._pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlBottom
            // 
            resources.ApplyResources(this._pnlBottom, "_pnlBottom");
            this._pnlBottom.Controls.Add(this._btnDownloadFolder);
            this._pnlBottom.Controls.Add(this._txtDownloadFolder);
            this._pnlBottom.Controls.Add(this.label3);
            this._pnlBottom.Controls.Add(this._btnDownloadZip);
            this._pnlBottom.Controls.Add(this._btnCancel);
            this._pnlBottom.Controls.Add(this._btnDownloadMSI);
            this._pnlBottom.Name = "_pnlBottom";
            this._toolTip.SetToolTip(this._pnlBottom, resources.GetString("_pnlBottom.ToolTip"));
            // 
            // _btnDownloadFolder
            // 
            resources.ApplyResources(this._btnDownloadFolder, "_btnDownloadFolder");
            this._btnDownloadFolder.Image = global::valsaVia.Domain.Properties.Resources.folder;
            this._btnDownloadFolder.Name = "_btnDownloadFolder";
            this._toolTip.SetToolTip(this._btnDownloadFolder, resources.GetString("_btnDownloadFolder.ToolTip"));
            this._btnDownloadFolder.UseVisualStyleBackColor = true;
            this._btnDownloadFolder.Click += new System.EventHandler(this._btnDownloadFolder_Click);
            // 
            // _txtDownloadFolder
            // 
            resources.ApplyResources(this._txtDownloadFolder, "_txtDownloadFolder");
            this._txtDownloadFolder.Name = "_txtDownloadFolder";
            this._toolTip.SetToolTip(this._txtDownloadFolder, resources.GetString("_txtDownloadFolder.ToolTip"));
            this._txtDownloadFolder.TextChanged += new System.EventHandler(this._txtDownloadFolder_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this._toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // _btnDownloadZip
            // 
            resources.ApplyResources(this._btnDownloadZip, "_btnDownloadZip");
            this._btnDownloadZip.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnDownloadZip.Image = global::valsaVia.Domain.Properties.Resources.file_extension_zip;
            this._btnDownloadZip.Name = "_btnDownloadZip";
            this._toolTip.SetToolTip(this._btnDownloadZip, resources.GetString("_btnDownloadZip.ToolTip"));
            this._btnDownloadZip.UseVisualStyleBackColor = true;
            this._btnDownloadZip.Click += new System.EventHandler(this._btnDownloadZip_Click);
            // 
            // _btnCancel
            // 
            resources.ApplyResources(this._btnCancel, "_btnCancel");
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Name = "_btnCancel";
            this._toolTip.SetToolTip(this._btnCancel, resources.GetString("_btnCancel.ToolTip"));
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnDownloadMSI
            // 
            resources.ApplyResources(this._btnDownloadMSI, "_btnDownloadMSI");
            this._btnDownloadMSI.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnDownloadMSI.Image = global::valsaVia.Domain.Properties.Resources.file_extension_msi;
            this._btnDownloadMSI.Name = "_btnDownloadMSI";
            this._toolTip.SetToolTip(this._btnDownloadMSI, resources.GetString("_btnDownloadMSI.ToolTip"));
            this._btnDownloadMSI.UseVisualStyleBackColor = true;
            this._btnDownloadMSI.Click += new System.EventHandler(this._btnDownloadMSI_Click);
            // 
            // _pnlTop
            // 
            resources.ApplyResources(this._pnlTop, "_pnlTop");
            this._pnlTop.Controls.Add(this._lblUpdateInfo);
            this._pnlTop.Name = "_pnlTop";
            this._toolTip.SetToolTip(this._pnlTop, resources.GetString("_pnlTop.ToolTip"));
            // 
            // _lblUpdateInfo
            // 
            resources.ApplyResources(this._lblUpdateInfo, "_lblUpdateInfo");
            this._lblUpdateInfo.Name = "_lblUpdateInfo";
            this._toolTip.SetToolTip(this._lblUpdateInfo, resources.GetString("_lblUpdateInfo.ToolTip"));
            // 
            // _pnlMain
            // 
            resources.ApplyResources(this._pnlMain, "_pnlMain");
            this._pnlMain.Controls.Add(this._txtUpdates);
            this._pnlMain.Name = "_pnlMain";
            this._toolTip.SetToolTip(this._pnlMain, resources.GetString("_pnlMain.ToolTip"));
            // 
            // _txtUpdates
            // 
            resources.ApplyResources(this._txtUpdates, "_txtUpdates");
            this._txtUpdates.BackColor = System.Drawing.Color.White;
            this._txtUpdates.Name = "_txtUpdates";
            this._txtUpdates.ReadOnly = true;
            this._toolTip.SetToolTip(this._txtUpdates, resources.GetString("_txtUpdates.ToolTip"));
            // 
            // _folderBrowserDialog
            // 
            resources.ApplyResources(this._folderBrowserDialog, "_folderBrowserDialog");
            // 
            // FormSoftwareUpdates
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSoftwareUpdates";
            this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FormSoftwareUpdates_Load);
            this.Shown += new System.EventHandler(this.FormSoftwareUpdates_Shown);
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this._pnlTop.ResumeLayout(false);
            this._pnlTop.PerformLayout();
            this._pnlMain.ResumeLayout(false);
            this._pnlMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
