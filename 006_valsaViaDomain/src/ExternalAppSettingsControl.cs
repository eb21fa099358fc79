using System;
using System.ComponentModel;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	/// <summary>
	///     Settings UI for external application.
	/// </summary>
	public class ExternalAppSettingsControl : UserControl
	{
		/// <summary>
		///     The container of all items, in fact this availablely contains only one item.
		/// </summary>
		private ExternalAppSettings _data;

		/// <summary>
		///     The current item.
		/// </summary>
		private ExternalApp _externalApp;


		/// <summary>
		///     Flag indicates whether the new value are changed by code or end user.
		/// </summary>
		private bool _changedByCode;

		/// <summary>
		///     Required designer variable.
		/// </summary>
		private IContainer components;

		private Label _lblName;
		private Button _btnFile;
		private TextBox _txtProgramFile;
		private Label lblFolder;
		private Label label1;
		private TextBox _txtParameters;
		private Panel _pnlScreenCaptureNote;
		private Label _lblScreenCaptureNote;
		private TextBox _txtName;
		private ToolTip _toolTip;
		private OpenFileDialog _openFileDialog;

		/// <summary>
		///     Fires whenever any data in the setting page is changed.
		/// </summary>
		public event EventHandler DataChanged;

		/// <summary>
		///     Constructor
		/// </summary>
		public ExternalAppSettingsControl()
		{
			InitializeComponent();

			InitMembers();
		}

		#region Ops to Public Members

		/// <summary>
		///     Initialize all the members
		/// </summary>
		private void InitMembers()
		{
			_data = new ExternalAppSettings();
			_externalApp = new ExternalApp();

			UtilDialog.InitFileOpenDialog(_openFileDialog, UtilFile.ExecutableFileTypes, true);
		}

		/// <summary>
		///     Update the setting page ui with setting object.
		/// </summary>
		/// <param name="data">The settings of a group of external programs' shortcuts.</param>
		public void SetData(ExternalAppSettings data)
		{
			// The boxes are refreshed here as well, so calling this after the page has loaded
			// shows the new data.
			_data.CopyFrom(data);

			// With no items, the current item keeps whatever it held before.
			if (_data.HasItems) 
			{
				_externalApp.CopyFrom(_data[0]);
			}
			UpdateUI();
		}

		/// <summary>
		///     Get data from setting page ui and copy the value to the setting object to return.
		/// </summary>
		/// <param name="data">To contain all settings from the page.</param>
		public void GetData(ExternalAppSettings data)
		{
			// Only the first item is edited here. It is written back before copying out, so edits
			// the user made are returned.
			_data.SetFirstItemValue(_externalApp);
			if (data != null)
				data.CopyFrom(_data);
		}

		#endregion

		#region Ops to Private Members

		/// <summary>
		///     Update the UI elements with the new value of setting object.
		///     1. The value will be passed to the UI object directly.
		/// </summary>
		private void UpdateUI()
		{
			// Set ChangedByCode flag to indicates that all following changes should be considered
			// As changed by system realted code block.
			bool changedByCode = _changedByCode;
			// Raise the flag so the TextChanged events caused by writing the boxes below return
			// early in OnDataChanged instead of collecting half-written values. The old value is
			// restored in finally, so a nested call keeps the outer caller's state.
			_changedByCode = true;

			try
			{
				_txtName.Text = _externalApp.Name;
				_txtProgramFile.Text = _externalApp.File;

				// An empty parameter string is replaced by the defaults in the stored item itself,
				// not only in the box. Showing the page therefore changes the data that GetData
				// returns.
				if (string.IsNullOrEmpty(_externalApp.Parameters))
				{
					_externalApp.SetDefaultParameters();
				}
				_txtParameters.Text = _externalApp.Parameters;
			}
			finally
			{
				_changedByCode = changedByCode;
			}
		}

		/// <summary>
		///     Read new data from UI element and update internal storage.
		///     1. If the new value is invalid, use the original value from setting.
		///     2. If the original value is null or empty, assign new values to them.
		/// </summary>
		private void CollectDataFromUI()
		{
			_externalApp.Name = _txtName.Text.Trim();
			_externalApp.File = _txtProgramFile.Text.Trim();
			_externalApp.Parameters = _txtParameters.Text.Trim();

			// Clearing the parameters box never leaves them empty: the defaults come back, and the
			// following UpdateUI shows them.
			if (string.IsNullOrEmpty(_externalApp.Parameters))
			{
				_externalApp.SetDefaultParameters();
			}
		}

		/// <summary>
		///     A little trick to let containing object to observe
		///     the event DataChanged whenever all the registered events
		///     of inner objects fire.
		/// </summary>
		private void FireEvent_DataChanged()
		{
			if (DataChanged != null)
				DataChanged(this, new EventArgs());
		}

		#endregion

		#region Events Ops

		private void ExternalAppSettingsControl_Load(object sender, EventArgs e)
		{
			try
			{
				UpdateUI();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _btnFile_Click(object sender, EventArgs e)
		{
			try
			{
				if (_openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// DataChanged still fires below when the dialog is cancelled.
					_externalApp.File = _openFileDialog.FileName.Trim();
				}
				UpdateUI();
				FireEvent_DataChanged();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void OnDataChanged(object sender, EventArgs e)
		{
			try
			{
				// Events raised while UpdateUI fills the boxes are ignored, which stops the
				// collect/update loop from re-entering itself.
				if (_changedByCode)
					return;
				try
				{
					CollectDataFromUI();

					// Write the default parameters back to the boxes when the parameters box was
					// cleared; otherwise the boxes keep the text as typed. The flag set inside
					// UpdateUI keeps this from re-entering.
					if (_txtParameters.Text.Trim().Length == 0)
						UpdateUI();
					FireEvent_DataChanged();
				}
				catch (Exception ex)
				{
					LogHelper.ShowError(ex);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		#endregion

		#region Designer generated codes

		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///     Required method for Designer support - do not modify
		///     the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalAppSettingsControl));
			this._lblName = new System.Windows.Forms.Label();
			this._btnFile = new System.Windows.Forms.Button();
			this._txtProgramFile = new System.Windows.Forms.TextBox();
			this.lblFolder = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._txtParameters = new System.Windows.Forms.TextBox();
			this._pnlScreenCaptureNote = new System.Windows.Forms.Panel();
			this._lblScreenCaptureNote = new System.Windows.Forms.Label();
			this._txtName = new System.Windows.Forms.TextBox();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this._pnlScreenCaptureNote.SuspendLayout();
			this.SuspendLayout();
			// 
			// _lblName
			// 
			resources.ApplyResources(this._lblName, "_lblName");
			this._lblName.Name = "_lblName";
			this._toolTip.SetToolTip(this._lblName, resources.GetString("_lblName.ToolTip"));
			// 
			// _btnFile
			// 
			resources.ApplyResources(this._btnFile, "_btnFile");
			this._btnFile.Image = global::valsaVia.Domain.Properties.Resources.folder;
			this._btnFile.Name = "_btnFile";
			this._toolTip.SetToolTip(this._btnFile, resources.GetString("_btnFile.ToolTip"));
			this._btnFile.UseVisualStyleBackColor = true;
			this._btnFile.Click += new System.EventHandler(this._btnFile_Click);
			// 
			// _txtProgramFile
			// 
			resources.ApplyResources(this._txtProgramFile, "_txtProgramFile");
			this._txtProgramFile.Name = "_txtProgramFile";
			this._toolTip.SetToolTip(this._txtProgramFile, resources.GetString("_txtProgramFile.ToolTip"));
			this._txtProgramFile.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// lblFolder
			// 
			resources.ApplyResources(this.lblFolder, "lblFolder");
			this.lblFolder.Name = "lblFolder";
			this._toolTip.SetToolTip(this.lblFolder, resources.GetString("lblFolder.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this._toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// _txtParameters
			// 
			resources.ApplyResources(this._txtParameters, "_txtParameters");
			this._txtParameters.Name = "_txtParameters";
			this._toolTip.SetToolTip(this._txtParameters, resources.GetString("_txtParameters.ToolTip"));
			this._txtParameters.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _pnlScreenCaptureNote
			// 
			resources.ApplyResources(this._pnlScreenCaptureNote, "_pnlScreenCaptureNote");
			this._pnlScreenCaptureNote.Controls.Add(this._lblScreenCaptureNote);
			this._pnlScreenCaptureNote.Name = "_pnlScreenCaptureNote";
			this._toolTip.SetToolTip(this._pnlScreenCaptureNote, resources.GetString("_pnlScreenCaptureNote.ToolTip"));
			// 
			// _lblScreenCaptureNote
			// 
			resources.ApplyResources(this._lblScreenCaptureNote, "_lblScreenCaptureNote");
			this._lblScreenCaptureNote.ForeColor = System.Drawing.SystemColors.WindowFrame;
			this._lblScreenCaptureNote.Name = "_lblScreenCaptureNote";
			this._toolTip.SetToolTip(this._lblScreenCaptureNote, resources.GetString("_lblScreenCaptureNote.ToolTip"));
			// 
			// _txtName
			// 
			resources.ApplyResources(this._txtName, "_txtName");
			this._txtName.Name = "_txtName";
			this._toolTip.SetToolTip(this._txtName, resources.GetString("_txtName.ToolTip"));
			this._txtName.TextChanged += new System.EventHandler(this.OnDataChanged);
			// 
			// _openFileDialog
			// 
			resources.ApplyResources(this._openFileDialog, "_openFileDialog");
			// 
			// ExternalAppSettingsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._txtName);
			this.Controls.Add(this._pnlScreenCaptureNote);
			this.Controls.Add(this._txtParameters);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblFolder);
			this.Controls.Add(this._lblName);
			this.Controls.Add(this._btnFile);
			this.Controls.Add(this._txtProgramFile);
			this.Name = "ExternalAppSettingsControl";
			this._toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.ExternalAppSettingsControl_Load);
			this._pnlScreenCaptureNote.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
