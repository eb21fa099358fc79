namespace valsaVia.Domain
{
	partial class FormBatchImageConversion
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBatchImageConversion));
			this._statusStrip = new System.Windows.Forms.StatusStrip();
			this._toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this._toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this._pnlBottom = new System.Windows.Forms.Panel();
			this._btnClose = new System.Windows.Forms.Button();
			this._pnlTop = new System.Windows.Forms.Panel();
			this._lblTitle = new System.Windows.Forms.Label();
			this._pnlControl = new System.Windows.Forms.Panel();
			this._pnlSettings = new System.Windows.Forms.Panel();
			this._lblTotalValue = new System.Windows.Forms.Label();
			this._lblTotal = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._btnOptions = new System.Windows.Forms.Button();
			this.lblDestinationFolder = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this._btnOutputFolder = new System.Windows.Forms.Button();
			this._cboxOutputFormat = new System.Windows.Forms.ComboBox();
			this._txtOutputFolder = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblSourceFolder = new System.Windows.Forms.Label();
			this._cboxSourceFormat = new System.Windows.Forms.ComboBox();
			this._btnSourceFolder = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this._txtSourceFolder = new System.Windows.Forms.TextBox();
			this._pnlOperation = new System.Windows.Forms.Panel();
			this._toolStripButtons = new System.Windows.Forms.ToolStrip();
			this._toolButtonPrevious = new System.Windows.Forms.ToolStripButton();
			this._toolButtonNext = new System.Windows.Forms.ToolStripButton();
			this._toolButtonStart = new System.Windows.Forms.ToolStripButton();
			this._toolButtonCancel = new System.Windows.Forms.ToolStripButton();
			this._toolButtonOpenFolder = new System.Windows.Forms.ToolStripButton();
			this._pnlMain = new System.Windows.Forms.Panel();
			this._tabControlMain = new System.Windows.Forms.TabControl();
			this._tabPagePreview = new System.Windows.Forms.TabPage();
			this._picBox = new valsaVia.ImageViewer.PicBoxControl();
			this._tabPageLog = new System.Windows.Forms.TabPage();
			this._pnlLog = new System.Windows.Forms.Panel();
			this._txtLog = new System.Windows.Forms.TextBox();
			this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this._statusStrip.SuspendLayout();
			this._pnlBottom.SuspendLayout();
			this._pnlTop.SuspendLayout();
			this._pnlControl.SuspendLayout();
			this._pnlSettings.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this._pnlOperation.SuspendLayout();
			this._toolStripButtons.SuspendLayout();
			this._pnlMain.SuspendLayout();
			this._tabControlMain.SuspendLayout();
			this._tabPagePreview.SuspendLayout();
			this._tabPageLog.SuspendLayout();
			this._pnlLog.SuspendLayout();
			this.SuspendLayout();
			// 
			// _statusStrip
			// 
			this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._toolStripStatusLabel,
			this._toolStripProgressBar});
			resources.ApplyResources(this._statusStrip, "_statusStrip");
			this._statusStrip.Name = "_statusStrip";
			// 
			// _toolStripStatusLabel
			// 
			resources.ApplyResources(this._toolStripStatusLabel, "_toolStripStatusLabel");
			this._toolStripStatusLabel.Name = "_toolStripStatusLabel";
			this._toolStripStatusLabel.Spring = true;
			// 
			// _toolStripProgressBar
			// 
			this._toolStripProgressBar.Margin = new System.Windows.Forms.Padding(4, 3, 1, 3);
			this._toolStripProgressBar.Name = "_toolStripProgressBar";
			resources.ApplyResources(this._toolStripProgressBar, "_toolStripProgressBar");
			this._toolStripProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// _pnlBottom
			// 
			this._pnlBottom.Controls.Add(this._btnClose);
			resources.ApplyResources(this._pnlBottom, "_pnlBottom");
			this._pnlBottom.Name = "_pnlBottom";
			// 
			// _btnClose
			// 
			this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._btnClose, "_btnClose");
			this._btnClose.Name = "_btnClose";
			this._btnClose.UseVisualStyleBackColor = true;
			// 
			// _pnlTop
			// 
			this._pnlTop.Controls.Add(this._lblTitle);
			resources.ApplyResources(this._pnlTop, "_pnlTop");
			this._pnlTop.Name = "_pnlTop";
			// 
			// _lblTitle
			// 
			resources.ApplyResources(this._lblTitle, "_lblTitle");
			this._lblTitle.Name = "_lblTitle";
			// 
			// _pnlControl
			// 
			this._pnlControl.Controls.Add(this._pnlSettings);
			this._pnlControl.Controls.Add(this._pnlOperation);
			resources.ApplyResources(this._pnlControl, "_pnlControl");
			this._pnlControl.Name = "_pnlControl";
			// 
			// _pnlSettings
			// 
			this._pnlSettings.Controls.Add(this._lblTotalValue);
			this._pnlSettings.Controls.Add(this._lblTotal);
			this._pnlSettings.Controls.Add(this.groupBox2);
			this._pnlSettings.Controls.Add(this.groupBox1);
			resources.ApplyResources(this._pnlSettings, "_pnlSettings");
			this._pnlSettings.Name = "_pnlSettings";
			// 
			// _lblTotalValue
			// 
			resources.ApplyResources(this._lblTotalValue, "_lblTotalValue");
			this._lblTotalValue.Name = "_lblTotalValue";
			// 
			// _lblTotal
			// 
			resources.ApplyResources(this._lblTotal, "_lblTotal");
			this._lblTotal.Name = "_lblTotal";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._btnOptions);
			this.groupBox2.Controls.Add(this.lblDestinationFolder);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this._btnOutputFolder);
			this.groupBox2.Controls.Add(this._cboxOutputFormat);
			this.groupBox2.Controls.Add(this._txtOutputFolder);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// _btnOptions
			// 
			this._btnOptions.Image = global::valsaVia.Domain.Properties.Resources.gear;
			resources.ApplyResources(this._btnOptions, "_btnOptions");
			this._btnOptions.Name = "_btnOptions";
			this._btnOptions.UseVisualStyleBackColor = true;
			this._btnOptions.Click += new System.EventHandler(this._btnOptions_Click);
			// 
			// lblDestinationFolder
			// 
			resources.ApplyResources(this.lblDestinationFolder, "lblDestinationFolder");
			this.lblDestinationFolder.Name = "lblDestinationFolder";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// _btnOutputFolder
			// 
			this._btnOutputFolder.Image = global::valsaVia.Domain.Properties.Resources.folder;
			resources.ApplyResources(this._btnOutputFolder, "_btnOutputFolder");
			this._btnOutputFolder.Name = "_btnOutputFolder";
			this._btnOutputFolder.UseVisualStyleBackColor = true;
			this._btnOutputFolder.Click += new System.EventHandler(this._btnOutputFolder_Click);
			// 
			// _cboxOutputFormat
			// 
			this._cboxOutputFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cboxOutputFormat.FormattingEnabled = true;
			resources.ApplyResources(this._cboxOutputFormat, "_cboxOutputFormat");
			this._cboxOutputFormat.Name = "_cboxOutputFormat";
			this._cboxOutputFormat.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _txtOutputFolder
			// 
			resources.ApplyResources(this._txtOutputFolder, "_txtOutputFolder");
			this._txtOutputFolder.Name = "_txtOutputFolder";
			this._txtOutputFolder.Leave += new System.EventHandler(this._txtOutputFolder_Leave);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblSourceFolder);
			this.groupBox1.Controls.Add(this._cboxSourceFormat);
			this.groupBox1.Controls.Add(this._btnSourceFolder);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this._txtSourceFolder);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lblSourceFolder
			// 
			resources.ApplyResources(this.lblSourceFolder, "lblSourceFolder");
			this.lblSourceFolder.Name = "lblSourceFolder";
			// 
			// _cboxSourceFormat
			// 
			this._cboxSourceFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cboxSourceFormat.FormattingEnabled = true;
			resources.ApplyResources(this._cboxSourceFormat, "_cboxSourceFormat");
			this._cboxSourceFormat.Name = "_cboxSourceFormat";
			this._cboxSourceFormat.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _btnSourceFolder
			// 
			this._btnSourceFolder.Image = global::valsaVia.Domain.Properties.Resources.folder;
			resources.ApplyResources(this._btnSourceFolder, "_btnSourceFolder");
			this._btnSourceFolder.Name = "_btnSourceFolder";
			this._btnSourceFolder.UseVisualStyleBackColor = true;
			this._btnSourceFolder.Click += new System.EventHandler(this._btnSourceFolder_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// _txtSourceFolder
			// 
			resources.ApplyResources(this._txtSourceFolder, "_txtSourceFolder");
			this._txtSourceFolder.Name = "_txtSourceFolder";
			this._txtSourceFolder.TextChanged += new System.EventHandler(this.OnDataChanged);
			this._txtSourceFolder.Leave += new System.EventHandler(this._txtSourceFolder_Leave);
			// 
			// _pnlOperation
			// 
			this._pnlOperation.Controls.Add(this._toolStripButtons);
			resources.ApplyResources(this._pnlOperation, "_pnlOperation");
			this._pnlOperation.Name = "_pnlOperation";
			// 
			// _toolStripButtons
			// 
			resources.ApplyResources(this._toolStripButtons, "_toolStripButtons");
			this._toolStripButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStripButtons.ImageScalingSize = new System.Drawing.Size(24, 24);
			this._toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._toolButtonPrevious,
			this._toolButtonNext,
			this._toolButtonStart,
			this._toolButtonCancel,
			this._toolButtonOpenFolder});
			this._toolStripButtons.Name = "_toolStripButtons";
			// 
			// _toolButtonPrevious
			// 
			this._toolButtonPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._toolButtonPrevious.Image = global::valsaVia.Domain.Properties.Resources.nav_left_green_big;
			resources.ApplyResources(this._toolButtonPrevious, "_toolButtonPrevious");
			this._toolButtonPrevious.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
			this._toolButtonPrevious.Name = "_toolButtonPrevious";
			this._toolButtonPrevious.Click += new System.EventHandler(this._toolButtonPrevious_Click);
			// 
			// _toolButtonNext
			// 
			this._toolButtonNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._toolButtonNext.Image = global::valsaVia.Domain.Properties.Resources.nav_right_green_big;
			resources.ApplyResources(this._toolButtonNext, "_toolButtonNext");
			this._toolButtonNext.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
			this._toolButtonNext.Name = "_toolButtonNext";
			this._toolButtonNext.Click += new System.EventHandler(this._toolButtonNext_Click);
			// 
			// _toolButtonStart
			// 
			this._toolButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._toolButtonStart.Image = global::valsaVia.Domain.Properties.Resources.flash_yellow_big;
			resources.ApplyResources(this._toolButtonStart, "_toolButtonStart");
			this._toolButtonStart.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
			this._toolButtonStart.Name = "_toolButtonStart";
			this._toolButtonStart.Click += new System.EventHandler(this._toolButtonStart_Click);
			// 
			// _toolButtonCancel
			// 
			this._toolButtonCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._toolButtonCancel.Image = global::valsaVia.Domain.Properties.Resources.sign_stop_big;
			resources.ApplyResources(this._toolButtonCancel, "_toolButtonCancel");
			this._toolButtonCancel.Margin = new System.Windows.Forms.Padding(0, 1, 4, 2);
			this._toolButtonCancel.Name = "_toolButtonCancel";
			this._toolButtonCancel.Click += new System.EventHandler(this._toolButtonCancel_Click);
			// 
			// _toolButtonOpenFolder
			// 
			this._toolButtonOpenFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._toolButtonOpenFolder.Image = global::valsaVia.Domain.Properties.Resources.folder_view_big;
			resources.ApplyResources(this._toolButtonOpenFolder, "_toolButtonOpenFolder");
			this._toolButtonOpenFolder.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
			this._toolButtonOpenFolder.Name = "_toolButtonOpenFolder";
			this._toolButtonOpenFolder.Click += new System.EventHandler(this._toolButtonOpenFolder_Click);
			// 
			// _pnlMain
			// 
			this._pnlMain.Controls.Add(this._tabControlMain);
			resources.ApplyResources(this._pnlMain, "_pnlMain");
			this._pnlMain.Name = "_pnlMain";
			// 
			// _tabControlMain
			// 
			this._tabControlMain.Controls.Add(this._tabPagePreview);
			this._tabControlMain.Controls.Add(this._tabPageLog);
			resources.ApplyResources(this._tabControlMain, "_tabControlMain");
			this._tabControlMain.Name = "_tabControlMain";
			this._tabControlMain.SelectedIndex = 0;
			// 
			// _tabPagePreview
			// 
			this._tabPagePreview.Controls.Add(this._picBox);
			resources.ApplyResources(this._tabPagePreview, "_tabPagePreview");
			this._tabPagePreview.Name = "_tabPagePreview";
			this._tabPagePreview.UseVisualStyleBackColor = true;
			// 
			// _picBox
			// 
			this._picBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this._picBox.BackGroundColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this._picBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._picBox.CurrentCursor = System.Windows.Forms.Cursors.Default;
			this._picBox.CurrentExtent = ((System.Drawing.RectangleF)(resources.GetObject("_picBox.CurrentExtent")));
			resources.ApplyResources(this._picBox, "_picBox");
			this._picBox.Name = "_picBox";
			// 
			// _tabPageLog
			// 
			this._tabPageLog.Controls.Add(this._pnlLog);
			resources.ApplyResources(this._tabPageLog, "_tabPageLog");
			this._tabPageLog.Name = "_tabPageLog";
			this._tabPageLog.UseVisualStyleBackColor = true;
			// 
			// _pnlLog
			// 
			this._pnlLog.Controls.Add(this._txtLog);
			resources.ApplyResources(this._pnlLog, "_pnlLog");
			this._pnlLog.Name = "_pnlLog";
			// 
			// _txtLog
			// 
			resources.ApplyResources(this._txtLog, "_txtLog");
			this._txtLog.Name = "_txtLog";
			// 
			// FormBatchImageConversion
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnClose;
			this.Controls.Add(this._pnlMain);
			this.Controls.Add(this._pnlControl);
			this.Controls.Add(this._pnlTop);
			this.Controls.Add(this._pnlBottom);
			this.Controls.Add(this._statusStrip);
			this.Name = "FormBatchImageConversion";
			this.Load += new System.EventHandler(this.FormBatchImageConversion_Load);
			this.Resize += new System.EventHandler(this.FormBatchImageConversion_Resize);
			this._statusStrip.ResumeLayout(false);
			this._statusStrip.PerformLayout();
			this._pnlBottom.ResumeLayout(false);
			this._pnlTop.ResumeLayout(false);
			this._pnlTop.PerformLayout();
			this._pnlControl.ResumeLayout(false);
			this._pnlSettings.ResumeLayout(false);
			this._pnlSettings.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this._pnlOperation.ResumeLayout(false);
			this._toolStripButtons.ResumeLayout(false);
			this._toolStripButtons.PerformLayout();
			this._pnlMain.ResumeLayout(false);
			this._tabControlMain.ResumeLayout(false);
			this._tabPagePreview.ResumeLayout(false);
			this._tabPageLog.ResumeLayout(false);
			this._pnlLog.ResumeLayout(false);
			this._pnlLog.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip _statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel _toolStripStatusLabel;
		private System.Windows.Forms.ToolStripProgressBar _toolStripProgressBar;
		private System.Windows.Forms.Panel _pnlBottom;
		private System.Windows.Forms.Button _btnClose;
		private System.Windows.Forms.Panel _pnlTop;
		private System.Windows.Forms.Label _lblTitle;
		private System.Windows.Forms.Panel _pnlControl;
		private System.Windows.Forms.Panel _pnlSettings;
		private System.Windows.Forms.Label _lblTotalValue;
		private System.Windows.Forms.Label _lblTotal;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblDestinationFolder;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button _btnOutputFolder;
		private System.Windows.Forms.ComboBox _cboxOutputFormat;
		private System.Windows.Forms.TextBox _txtOutputFolder;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblSourceFolder;
		private System.Windows.Forms.ComboBox _cboxSourceFormat;
		private System.Windows.Forms.Button _btnSourceFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox _txtSourceFolder;
		private System.Windows.Forms.Panel _pnlOperation;
		private System.Windows.Forms.ToolStrip _toolStripButtons;
		private System.Windows.Forms.ToolStripButton _toolButtonPrevious;
		private System.Windows.Forms.ToolStripButton _toolButtonNext;
		private System.Windows.Forms.ToolStripButton _toolButtonStart;
		private System.Windows.Forms.ToolStripButton _toolButtonCancel;
		private System.Windows.Forms.Panel _pnlMain;
		private System.Windows.Forms.TabControl _tabControlMain;
		private System.Windows.Forms.TabPage _tabPagePreview;
		private valsaVia.ImageViewer.PicBoxControl _picBox;
		private System.Windows.Forms.TabPage _tabPageLog;
		private System.Windows.Forms.Panel _pnlLog;
		private System.Windows.Forms.TextBox _txtLog;
		private System.Windows.Forms.Button _btnOptions;
		private System.Windows.Forms.FolderBrowserDialog _folderBrowserDialog;
		private System.Windows.Forms.ToolStripButton _toolButtonOpenFolder;
	}
}
