namespace valsaVia.Domain
{
    partial class NewFileSettingsControl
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFileSettingsControl));
			this._gboxFileSettings = new System.Windows.Forms.GroupBox();
			this._txtDefaultFolder = new System.Windows.Forms.TextBox();
			this._lblFolder = new System.Windows.Forms.Label();
			this._btnNewFileNameFormat = new System.Windows.Forms.Button();
			this._btnNewFileFolder = new System.Windows.Forms.Button();
			this._txtSampleFileName = new System.Windows.Forms.TextBox();
			this._lblSampleFileName = new System.Windows.Forms.Label();
			this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._gboxFileSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gboxFileSettings
			// 
			resources.ApplyResources(this._gboxFileSettings, "_gboxFileSettings");
			this._gboxFileSettings.Controls.Add(this._txtDefaultFolder);
			this._gboxFileSettings.Controls.Add(this._lblFolder);
			this._gboxFileSettings.Controls.Add(this._btnNewFileNameFormat);
			this._gboxFileSettings.Controls.Add(this._btnNewFileFolder);
			this._gboxFileSettings.Controls.Add(this._txtSampleFileName);
			this._gboxFileSettings.Controls.Add(this._lblSampleFileName);
			this._gboxFileSettings.Name = "_gboxFileSettings";
			this._gboxFileSettings.TabStop = false;
			this._toolTip.SetToolTip(this._gboxFileSettings, resources.GetString("_gboxFileSettings.ToolTip"));
			// 
			// _txtDefaultFolder
			// 
			resources.ApplyResources(this._txtDefaultFolder, "_txtDefaultFolder");
			this._txtDefaultFolder.Name = "_txtDefaultFolder";
			this._toolTip.SetToolTip(this._txtDefaultFolder, resources.GetString("_txtDefaultFolder.ToolTip"));
			this._txtDefaultFolder.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _lblFolder
			// 
			resources.ApplyResources(this._lblFolder, "_lblFolder");
			this._lblFolder.Name = "_lblFolder";
			this._toolTip.SetToolTip(this._lblFolder, resources.GetString("_lblFolder.ToolTip"));
			// 
			// _btnNewFileNameFormat
			// 
			resources.ApplyResources(this._btnNewFileNameFormat, "_btnNewFileNameFormat");
			this._btnNewFileNameFormat.Image = global::valsaVia.Domain.Properties.Resources.edit;
			this._btnNewFileNameFormat.Name = "_btnNewFileNameFormat";
			this._toolTip.SetToolTip(this._btnNewFileNameFormat, resources.GetString("_btnNewFileNameFormat.ToolTip"));
			this._btnNewFileNameFormat.UseVisualStyleBackColor = true;
			this._btnNewFileNameFormat.Click += new System.EventHandler(this._btnNewFileNameFormat_Click);
			// 
			// _btnNewFileFolder
			// 
			resources.ApplyResources(this._btnNewFileFolder, "_btnNewFileFolder");
			this._btnNewFileFolder.Image = global::valsaVia.Domain.Properties.Resources.folder;
			this._btnNewFileFolder.Name = "_btnNewFileFolder";
			this._toolTip.SetToolTip(this._btnNewFileFolder, resources.GetString("_btnNewFileFolder.ToolTip"));
			this._btnNewFileFolder.UseVisualStyleBackColor = true;
			this._btnNewFileFolder.Click += new System.EventHandler(this._btnNewFileFolder_Click);
			// 
			// _txtSampleFileName
			// 
			resources.ApplyResources(this._txtSampleFileName, "_txtSampleFileName");
			this._txtSampleFileName.Name = "_txtSampleFileName";
			this._txtSampleFileName.ReadOnly = true;
			this._toolTip.SetToolTip(this._txtSampleFileName, resources.GetString("_txtSampleFileName.ToolTip"));
			// 
			// _lblSampleFileName
			// 
			resources.ApplyResources(this._lblSampleFileName, "_lblSampleFileName");
			this._lblSampleFileName.Name = "_lblSampleFileName";
			this._toolTip.SetToolTip(this._lblSampleFileName, resources.GetString("_lblSampleFileName.ToolTip"));
			// 
			// _folderBrowserDialog
			// 
			resources.ApplyResources(this._folderBrowserDialog, "_folderBrowserDialog");
			// 
			// NewFileSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gboxFileSettings);
			this.Name = "NewFileSettingsControl";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this._gboxFileSettings.ResumeLayout(false);
			this._gboxFileSettings.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _gboxFileSettings;
        private System.Windows.Forms.TextBox _txtDefaultFolder;
        private System.Windows.Forms.Label _lblFolder;
        private System.Windows.Forms.Button _btnNewFileNameFormat;
        private System.Windows.Forms.Button _btnNewFileFolder;
        private System.Windows.Forms.TextBox _txtSampleFileName;
        private System.Windows.Forms.Label _lblSampleFileName;
        private System.Windows.Forms.FolderBrowserDialog _folderBrowserDialog;
        private System.Windows.Forms.ToolTip _toolTip;
    }
}
