/*
 * Edits a private copy of an image-export settings object through a WinForms panel. SetData copies
 * values in, and UpdateUI writes them to the controls while _changedByCode is set, so the control
 * events this causes are ignored. Every editing control routes its change events to OnDataChanged.
 * It reads the controls back into the copy, re-syncs them, enables or disables the percentage
 * spinner and raises DataChanged. Callers read the result with GetData, which copies out.
 */
#region Using Directives

using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Controls;

#endregion

namespace valsaVia.Domain
{
	public class ExportImageSettingsControl : UserControl
	{
		#region Private Member

		/// <summary>
		/// True while code writes to the controls, so OnDataChanged ignores the change events this
		/// causes.
		/// </summary>
		private bool _changedByCode = false;

		/// <summary>
		/// Owned by this control and never handed out; SetData and GetData only copy values in and
		/// out of it.
		/// </summary>
		private CommonExportImageSettings _data;
		private RadioButtonGroup _rgImageSize;
		private ComboDropList _cbListImageType;

		#endregion

		#region Public Event

		public event EventHandler DataChanged;

		#endregion

		#region UI

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button _btnFolder;
		private System.Windows.Forms.TextBox _txtBoxExportFolder;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox _cboxImageFormat;
		private System.Windows.Forms.RadioButton _rbOriginalSize;
		private System.Windows.Forms.RadioButton _rbResize;
		private System.Windows.Forms.Label lblNote;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.NumericUpDown _spinPercentage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.FolderBrowserDialog _folderBrowserDialog;
		private valsaVia.Utility.UISeparator _separatorJpeg;
		private System.Windows.Forms.Label label3;
		private valsaVia.Utility.UISeparator _seporatorImageSize;
		private System.Windows.Forms.ToolTip _toolTip;
		private valsaVia.Controls.UCJpegQuality _ucJpegQuality;
		private Label _lblFileNameAppendix;
		private TextBox _txtFileNameAppendix;

		#endregion

		public ExportImageSettingsControl()
		{
			this.InitializeComponent();
			this.InitMembers();
		}

		#region Init

		private void InitMembers()
		{
			_data = new CommonExportImageSettings();

			// The handlers are wired in InitializeComponent. Filling the combo could therefore
			// call OnDataChanged before _rgImageSize exists, and the flag stops that.
			_changedByCode = true;
			try
			{
				_seporatorImageSize.Title = Properties.Resources.ExportImageSettingsControl_ImageSize;
				_separatorJpeg.Title = Properties.Resources.ExportImageSettingsControl_JpgQuality;

				_cbListImageType = new ComboDropList();
				_cbListImageType.Init(_cboxImageFormat);
				_cbListImageType.AddItem((int)ImageType.Unspecified, Properties.Resources.ExportImageSettingsControl_NotSpecified); //let program choose an image type
				_cbListImageType.AddItem((int)ImageType.Jpeg,"JPG");
				_cbListImageType.AddItem((int)ImageType.Png,"PNG");
				_cbListImageType.AddItem((int)ImageType.Bmp,"BMP");
				_cbListImageType.AddItem((int)ImageType.Gif,"GIF");

				_rgImageSize = new RadioButtonGroup();
				_rgImageSize.AddButton(_rbOriginalSize,(int)ImageResizeMode.Original);
				_rgImageSize.AddButton(_rbResize,(int)ImageResizeMode.Percentage);
			}
			finally
			{
				_changedByCode = false;
			}
		}
		#endregion

		#region Public Method

		public void SetData(CommonExportImageSettings data)
		{
			_data.CopyFrom(data);

			// Without a window handle the push to the controls waits for the Load handler, which
			// calls UpdateUI and SetUIStutus.
			if (this.IsHandleCreated)
			{
				UpdateUI();
			}
		}

		public void GetData(CommonExportImageSettings data)
		{
			if (data != null)
			{
				data.CopyFrom(_data);
			}
		}
		#endregion

		#region UpdateUI
		public void UpdateUI()
		{
			// Saving and restoring the flag means a call made while it is already set leaves it
			// set afterwards.
			bool changeByCode_Saved = _changedByCode;
			_changedByCode = true;
			try
			{	
				_txtBoxExportFolder.Text = _data.ExportFolder;
				_txtFileNameAppendix.Text = _data.FileNameAppendix;
				_cbListImageType.CurrentItemInt = (int)_data.ImageType;
				_ucJpegQuality.Value = _data.JpegQuality;
				_rgImageSize.SelectButtonByID((int)_data.ResizeMode);
				// A zoom factor outside the spinner's Minimum to Maximum range makes this
				// assignment throw.
				_spinPercentage.Value = _data.ImageZoomFactor;
			}
			finally
			{
				_changedByCode = changeByCode_Saved;
			}
		}

		#endregion

		#region Event

		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
			{
				DataChanged(this, new EventArgs());
			}
		}
		#endregion

		#region UI_Event


		private void _btnFolder_Click(object sender, System.EventArgs e)
		{
			try
			{

				// The folder is taken only if it is non-empty, exists on disk and differs from the
				// current one.
				string folder = UtilDialog.ChooseFolder(this,_folderBrowserDialog,_data.ExportFolder);
				if(!string.IsNullOrEmpty(folder) 
					&& Directory.Exists(folder) 
					&& !string.Equals(folder,_data.ExportFolder))
				{
					// Only the data is changed here. The sender is the button, not the text box,
					// so OnDataChanged skips reading the text box and then runs UpdateUI, which
					// shows the new folder.
					_data.ExportFolder = folder ;
					//because this is not change by code ,fire DataChanged event manually 
					OnDataChanged(sender,new EventArgs());
				}
			}
			catch(Exception err)
			{
				LogHelper.ShowError(err);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportImageSettingsControl));
            this._btnFolder = new System.Windows.Forms.Button();
            this._txtBoxExportFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._cboxImageFormat = new System.Windows.Forms.ComboBox();
            this._spinPercentage = new System.Windows.Forms.NumericUpDown();
            this._rbOriginalSize = new System.Windows.Forms.RadioButton();
            this._rbResize = new System.Windows.Forms.RadioButton();
            this.lblNote = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.label3 = new System.Windows.Forms.Label();
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._txtFileNameAppendix = new System.Windows.Forms.TextBox();
            this._lblFileNameAppendix = new System.Windows.Forms.Label();
            this._ucJpegQuality = new valsaVia.Controls.UCJpegQuality();
            this._seporatorImageSize = new valsaVia.Utility.UISeparator();
            this._separatorJpeg = new valsaVia.Utility.UISeparator();
            ((System.ComponentModel.ISupportInitialize)(this._spinPercentage)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnFolder
            // 
            this._btnFolder.Image = global::valsaVia.Domain.Properties.Resources.folder;
            resources.ApplyResources(this._btnFolder, "_btnFolder");
            this._btnFolder.Name = "_btnFolder";
            this._btnFolder.UseVisualStyleBackColor = true;
            this._btnFolder.Click += new System.EventHandler(this._btnFolder_Click);
            // 
            // _txtBoxExportFolder
            // 
            resources.ApplyResources(this._txtBoxExportFolder, "_txtBoxExportFolder");
            this._txtBoxExportFolder.Name = "_txtBoxExportFolder";
            this._txtBoxExportFolder.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _cboxImageFormat
            // 
            this._cboxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cboxImageFormat.FormattingEnabled = true;
            resources.ApplyResources(this._cboxImageFormat, "_cboxImageFormat");
            this._cboxImageFormat.Name = "_cboxImageFormat";
            this._cboxImageFormat.SelectedIndexChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _spinPercentage
            // 
            resources.ApplyResources(this._spinPercentage, "_spinPercentage");
            this._spinPercentage.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this._spinPercentage.Name = "_spinPercentage";
            this._spinPercentage.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this._spinPercentage.ValueChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbOriginalSize
            // 
            resources.ApplyResources(this._rbOriginalSize, "_rbOriginalSize");
            this._rbOriginalSize.Name = "_rbOriginalSize";
            this._rbOriginalSize.TabStop = true;
            this._rbOriginalSize.UseVisualStyleBackColor = true;
            this._rbOriginalSize.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _rbResize
            // 
            resources.ApplyResources(this._rbResize, "_rbResize");
            this._rbResize.Name = "_rbResize";
            this._rbResize.TabStop = true;
            this._rbResize.UseVisualStyleBackColor = true;
            this._rbResize.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.lblNote.Name = "lblNote";
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lblNote);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _folderBrowserDialog
            // 
            resources.ApplyResources(this._folderBrowserDialog, "_folderBrowserDialog");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _txtFileNameAppendix
            // 
            resources.ApplyResources(this._txtFileNameAppendix, "_txtFileNameAppendix");
            this._txtFileNameAppendix.Name = "_txtFileNameAppendix";
            this._toolTip.SetToolTip(this._txtFileNameAppendix, resources.GetString("_txtFileNameAppendix.ToolTip"));
            this._txtFileNameAppendix.TextChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _lblFileNameAppendix
            // 
            resources.ApplyResources(this._lblFileNameAppendix, "_lblFileNameAppendix");
            this._lblFileNameAppendix.Name = "_lblFileNameAppendix";
            // 
            // _ucJpegQuality
            // 
            resources.ApplyResources(this._ucJpegQuality, "_ucJpegQuality");
            this._ucJpegQuality.Name = "_ucJpegQuality";
            this._ucJpegQuality.Value = 95;
            this._ucJpegQuality.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // _seporatorImageSize
            // 
            resources.ApplyResources(this._seporatorImageSize, "_seporatorImageSize");
            this._seporatorImageSize.GapBetweenTitleAndLine = 4;
            this._seporatorImageSize.Name = "_seporatorImageSize";
            this._seporatorImageSize.Title = "";
            // 
            // _separatorJpeg
            // 
            resources.ApplyResources(this._separatorJpeg, "_separatorJpeg");
            this._separatorJpeg.GapBetweenTitleAndLine = 4;
            this._separatorJpeg.Name = "_separatorJpeg";
            this._separatorJpeg.Title = "";
            // 
            // ExportImageSettingsControl
            //  
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._txtFileNameAppendix);
            this.Controls.Add(this._lblFileNameAppendix);
            this.Controls.Add(this._ucJpegQuality);
            this.Controls.Add(this._spinPercentage);
            this.Controls.Add(this._seporatorImageSize);
            this.Controls.Add(this._rbResize);
            this.Controls.Add(this._separatorJpeg);
            this.Controls.Add(this._rbOriginalSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this._cboxImageFormat);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this._btnFolder);
            this.Controls.Add(this._txtBoxExportFolder);
            this.Name = "ExportImageSettingsControl";
            this.Load += new System.EventHandler(this.ExportImageSettingsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this._spinPercentage)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion

        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode) return;
            try
            {
                // The folder is read from the text box only when that box raised the event. For
                // example, after the folder button sets a new path, the text box still holds the
                // old text, and reading it would overwrite the new path.
                bool collectExportFolder = (sender == _txtBoxExportFolder);
                this.CollectDataFromUI(collectExportFolder);
                // Writes the collected values back, so trimmed text shows trimmed and a rejected
                // suffix reverts to the last accepted one. This is skipped while a text box is being
                // edited, so its typed text and caret are kept.
                if (sender != _txtBoxExportFolder && sender != _txtFileNameAppendix)
                {
                    this.UpdateUI();
                }
                this.SetUIStutus();
                this.FireEvent_DataChanged();
            }
            catch (Exception err)
            {
                LogHelper.ShowError(err);
            }
        }

		private void SetUIStutus()
		{
			// The percentage is editable only in Percentage resize mode.
			_spinPercentage.Enabled = _data.ResizeMode == ImageResizeMode.Percentage;
		}
		
		private void CollectDataFromUI(bool bCollectExportFolder)
		{
			if (bCollectExportFolder)
			{
				_data.ExportFolder = _txtBoxExportFolder.Text.Trim();
			}

            string strAppendixFileNameInput = _txtFileNameAppendix.Text.Trim();
            // A suffix with invalid file name characters is not stored, so the data keeps the last
            // accepted suffix.
            if (!UtilFile.ContainsInvalidFileNameChars(strAppendixFileNameInput))
            {
                _data.FileNameAppendix = strAppendixFileNameInput;
            }

			int imageType = _cbListImageType.CurrentItemInt;
			// Any negative id from the drop list is stored as Unspecified.
			if (imageType < 0) _data.ImageType = ImageType.Unspecified;
			else _data.ImageType = (ImageType)imageType;

			_data.JpegQuality = _ucJpegQuality.Value;
			_data.ResizeMode = (ImageResizeMode)_rgImageSize.GetSelectedButtonID();
			// The cast from decimal truncates any fraction.
			_data.ImageZoomFactor = (int)_spinPercentage.Value;
		}

		private void ExportImageSettingsControl_Load(object sender, EventArgs e)
		{
			try
			{
				this.UpdateUI();
				this.SetUIStutus();
			}
			catch (Exception err)
			{
				LogHelper.ShowError(err);
			}
		}

	}
}
