/*
 * Runs a dialog that converts the image files of one folder to another format. A single
 * BatchImageConversionSettings instance holds all settings: UpdateUI copies it into the controls,
 * and CollectDataFromUI copies the controls back into it. The previewer uses it to list and show
 * the matching source files, and the worker uses it to run the conversion. After a user edit, the
 * form may rescan and reload the preview, then refresh the controls with UpdateUI and set which
 * buttons are enabled with SetControlStatus; the _changedByCode flag stops the events that
 * UpdateUI raises from feeding back into this cycle. The public reporting, progress and completion
 * methods at the end re-post themselves to the UI thread when called from another thread. SetData
 * must be called before the form loads, because the Load handler scans the source folder from the
 * stored settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using valsaVia.Domain.Properties;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
	/// <summary>
	/// The form that converts the image files of a folder to another format.
	/// </summary>
	internal partial class FormBatchImageConversion : Form, ISupportLayoutPersist, ITaskHost
	{
		/// <summary>
		/// These delegates match the signatures of the reporting methods below, so each method can
		/// pass itself to BeginInvoke when called off the UI thread.
		/// </summary>
		private delegate void DelegateInt(int value);
		private delegate void DelegateString(string value);
		private delegate void DelegateStringException(string value, Exception ex);
		private delegate void DelegateVoid();

		// Persistent objects.
		private AppEnvironment _env;
		private IFileService _fileService;
		private DialogFactory _dialogFactory;

		// The source formats combobox objects:
		private CustomComboDropList _cboxDropListSourceFormat;

		// The destination formats combobox objects:
		private CustomComboDropList _cboxDropListDestinationFormat;

		// The data container that used to bind all controls in this form.
		private BatchImageConversionSettings _data;

		// Indicate data changed by code, not by user action.
		private bool _changedByCode;

		// Background worker
		private bool _taskCompleted;
		/// <summary>
		/// The worker and the previewer are built around the same _data instance that the controls
		/// write into, so both see every change without being handed new settings.
		/// </summary>
		private BatchImageConversionWorker _worker;
		private BatchImageConversionPreviewer _previewer;

		#region Constructors...
		/// <summary>
		/// InitializeComponent must run before InitMembers, because InitMembers uses
		/// designer-created controls such as _picBox, _cboxSourceFormat and _toolStripButtons.
		/// </summary>
		public FormBatchImageConversion(AppEnvironment env, IFileService fileService,
			DialogFactory dialogFactory)
		{
			_env = env;
			_fileService = fileService;
			_dialogFactory = dialogFactory;

			// Init Designer object.
			InitializeComponent();

			// Init this object.
			InitMembers();
		}
		#endregion

		#region Class implementation
		private void InitMembers()
		{
			_picBox.Init(null);

			// Create the settings object.
			_data = new BatchImageConversionSettings();

			// Create worker object...
			_worker = new BatchImageConversionWorker(_data, this);

			// Create the previewer									  
			_previewer = new BatchImageConversionPreviewer(_picBox);
			_previewer.Settings = _data;

			// Set the renderer
			_toolStripButtons.Renderer = new CustomToolStripSystemRenderer();

			// Init some combobox...
			_cboxDropListSourceFormat = new CustomComboDropList();
			// Each item id is an enum value cast to int, so UpdateUI and CollectDataFromUI can
			// convert between CurrentItemInt and the settings enums with a plain cast.
			_cboxDropListSourceFormat.Init(_cboxSourceFormat);
			_cboxDropListSourceFormat.AddItem((int)SourceImageFormat.BitmapFile, Resources.FormBatchImageConversion_SourceBitmapFiles);
			_cboxDropListSourceFormat.AddItem((int)SourceImageFormat.PNG, Resources.FormBatchImageConversion_SourcePNG);
			_cboxDropListSourceFormat.AddItem((int)SourceImageFormat.JPEG, Resources.FormBatchImageConversion_SourceJPEG);
			_cboxDropListSourceFormat.AddItem((int)SourceImageFormat.AllImageFiles, Resources.FormBatchImageConversion_SourceAllImageFiles);

			_cboxDropListDestinationFormat = new CustomComboDropList();
			_cboxDropListDestinationFormat.Init(_cboxOutputFormat);
			_cboxDropListDestinationFormat.AddItem((int)OutputImageFormat.BitmapFile, Resources.FormBatchImageConversion_OutputBitmapFiles);
			_cboxDropListDestinationFormat.AddItem((int)OutputImageFormat.PNG, Resources.FormBatchImageConversion_OutputPNG);
			_cboxDropListDestinationFormat.AddItem((int)OutputImageFormat.JPEG, Resources.FormBatchImageConversion_OutputJPEG);
			_cboxDropListDestinationFormat.AddItem((int)OutputImageFormat.SameAsSource, Resources.FormBatchImageConversion_OutputSameAsSource);
		}

		public void Init() {}

		/// <summary>
		/// This is false when the form is created and after InitProgress, and true once
		/// OnTaskCompleted runs; OnTaskCanceled does not change it.
		/// </summary>
		public bool TaskCompleted
		{
			get { return _taskCompleted; }
		}

		public void SetData(BatchImageConversionSettings data)
		{
			// The settings are copied into the existing _data rather than replacing the field, so
			// the worker and the previewer keep pointing at the object the form edits.
			_data.CopyFrom(data);
		}

		/// <summary>
		/// A null target is ignored rather than raising an error.
		/// </summary>
		public void GetData(BatchImageConversionSettings data)
		{
			if (data == null)
				return;

			data.CopyFrom(_data);
		}

		/// <summary>
		/// Assigning Text or the current combobox item raises TextChanged or SelectedIndexChanged,
		/// which reach OnDataChanged. The flag makes those handlers return early. The old value is
		/// restored rather than cleared, so a caller that had already set the flag keeps it.
		/// </summary>
		private void UpdateUI()
		{
			bool originByCode = _changedByCode;
			_changedByCode = true;

			try
			{
				_txtSourceFolder.Text = _data.SourceFolder;
				_cboxDropListSourceFormat.CurrentItemInt = (int)_data.SourceImageFormat;
				_txtOutputFolder.Text = _data.DestinationFolder;
				_cboxDropListDestinationFormat.CurrentItemInt = (int)_data.DestinationImageFormat;

				// The total shown is the number of source files the previewer found on its last
				// scan, not a value stored in the settings.
				_lblTotalValue.Text = UtilConverter.ToString(_previewer.Count);
			}
			finally
			{
				_changedByCode = originByCode;
			}
		}

		private void CollectDataFromUI()
		{
			// Folder paths are trimmed, so a box holding only spaces becomes an empty folder, and
			// SetControlStatus treats that as "not set".
			_data.SourceFolder = _txtSourceFolder.Text.Trim();
			_data.SourceImageFormat = (SourceImageFormat)_cboxDropListSourceFormat.CurrentItemInt;
			_data.DestinationFolder = _txtOutputFolder.Text.Trim();
			_data.DestinationImageFormat = (OutputImageFormat)_cboxDropListDestinationFormat.CurrentItemInt;
		}

		private void SetControlStatus()
		{
			// The Start button needs all of these: no run in progress, both folders non-empty, and
			// at least one found source file. The Open folder button depends only on the output
			// folder, so it stays usable during a run.
			bool isRunning = _worker.IsRunning;
			bool sourceFolderSet = !String.IsNullOrEmpty(_data.SourceFolder);
			bool outputFolderSet = !String.IsNullOrEmpty(_data.DestinationFolder);
			bool hasItem = _previewer.Count > 0;

			// Close button
			_btnClose.Enabled = !isRunning;

			// Settings
			_pnlSettings.Enabled = !isRunning;

			// Previous button
			_toolButtonPrevious.Enabled = !isRunning && _previewer.HasPreviousImage;

			// Next button
			_toolButtonNext.Enabled = !isRunning && _previewer.HasNextImage;

			// Start button
			_toolButtonStart.Enabled = !isRunning && sourceFolderSet && hasItem && outputFolderSet;

			// Cancel button
			_toolButtonCancel.Enabled = isRunning;

			// Open folder button
			_toolButtonOpenFolder.Enabled = outputFolderSet;
		}

		private void SearchSourceImages()
		{
			// The scan runs inside an AutoWaitCursor scope, which is disposed when the scan
			// returns or throws.
			using (new AutoWaitCursor())
			{
				_previewer.SearchSourceFiles(_data.SourceImageFormat, _data.SourceFolder);
			}
		}

		private void PreviewImage()
		{
			_previewer.LoadImageFile();
		}
		#endregion

		#region Event process...
		private void FormBatchImageConversion_Load(object sender, EventArgs e)
		{
			// The order matters: the scan fills the previewer, the preview shows its current file,
			// UpdateUI shows the file count, and SetControlStatus reads the same count to decide
			// whether Start is enabled.
			try
			{
				// Set the source images
				SearchSourceImages();

				// Show the preview image
				PreviewImage();

				// Update view
				UpdateUI();

				// Update the control status.
				SetControlStatus();

				// Center the Close button.
				valsaVia.Utility.UtilUI.HCenterControls(_pnlBottom, _btnClose);
			}
			catch (Exception ex)
			{
				// Errors are shown instead of rethrown, so the form still opens with whatever
				// state was reached.
				LogHelper.ShowError(ex);
			}
		}

		private void FormBatchImageConversion_Resize(object sender, EventArgs e)
		{
			try
			{
				valsaVia.Utility.UtilUI.HCenterControls(_pnlBottom, _btnClose);
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _btnOptions_Click(object sender, EventArgs e)
		{													 
			try
			{
				// The options are copied into the dialog and copied back only when it closes with
				// OK, so a cancelled dialog leaves _data.Options unchanged.
				using (FormImageConversionOptions form = new FormImageConversionOptions())
				{
					form.SetData(_data.Options);
																  
					if (form.ShowDialog(this) == DialogResult.OK)
					{
						form.GetData(_data.Options);
						PreviewImage();
						SetControlStatus();
					}
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _btnSourceFolder_Click(object sender, EventArgs e)
		{
			try
			{
				_folderBrowserDialog.Description = Resources.FormBatchImageConversion_ChooseSourceFolder;
				string originFolder = _data.SourceFolder;
				string selectedFolder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, originFolder);
				// Choosing the same folder (an ordinal, case-sensitive match) returns without
				// rescanning or refreshing anything.
				if (String.Equals(selectedFolder, originFolder))
					return;

				// An empty or missing folder clears the previewer's file list but leaves
				// _data.SourceFolder at its old value. With no files found, SetControlStatus then
				// disables Start.
				if (String.IsNullOrEmpty(selectedFolder) || !Directory.Exists(selectedFolder))
				{
					// Clear the source files
					_previewer.Clear();
				}
				else
				{
					// Update the data...
					_data.SourceFolder = selectedFolder.Trim();

					// Rescan source folder...
					SearchSourceImages();
				}

				// Show preview
				PreviewImage();

				// Fill UI...
				UpdateUI();

				// Update the control status...
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _btnOutputFolder_Click(object sender, EventArgs e)
		{
			try
			{
				bool changed = false;

				_folderBrowserDialog.Description = Resources.FormBatchImageConversion_ChooseOutputFolder;
				string newFolder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, _data.DestinationFolder);
				// A new output folder is accepted only if it is non-empty and differs from the
				// current one, ignoring case. The output folder does not affect which source files
				// are listed, so no rescan is needed.
				if (
					!String.IsNullOrEmpty(newFolder)
					&&
					!String.Equals(newFolder, _data.DestinationFolder, StringComparison.InvariantCultureIgnoreCase)
				)
				{
					_data.DestinationFolder = newFolder.Trim();
					changed = true;
				}

				// Change the UI...
				if (changed)
				{
					UpdateUI();
					SetControlStatus();
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// This handler is wired to both format comboboxes and to the source folder box's
		/// TextChanged. Only a change of source format causes a rescan here; a typed source folder
		/// is scanned later, when the box loses focus.
		/// </summary>
		private void OnDataChanged(object sender, EventArgs e)
		{
			if (_changedByCode)
				return;

			try
			{
				// Collect.
				CollectDataFromUI();

				// Is the source format changed?
				if (sender == _cboxSourceFormat)
				{
					SearchSourceImages();

					// Show preview
					PreviewImage();
				}

				// Skipped while the source folder box is being edited, so its typed text and
				// caret are kept.
				if (sender != _txtSourceFolder)
					UpdateUI();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		/// <summary>
		/// This always rescans, even when the folder text has not changed.
		/// </summary>
		private void _txtSourceFolder_Leave(object sender, EventArgs e)
		{
			if (_changedByCode)
				return;

			try
			{
				string originSourceFolder = _data.SourceFolder;
				CollectDataFromUI();
				
				SearchSourceImages();

				// Show preview
				PreviewImage();

				// Fill UI...
				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _txtOutputFolder_Leave(object sender, EventArgs e)
		{
			if (_changedByCode)
				return;

			try
			{
				// Collect data...
				string originOutputFolder = _data.SourceFolder;
				CollectDataFromUI();

				// A rescan happens only when the source folder, after collecting the controls,
				// differs from the stored value, ignoring case. UpdateUI and SetControlStatus run
				// in every case.
				if (!String.Equals(originOutputFolder, _data.SourceFolder, StringComparison.InvariantCultureIgnoreCase))
				{
					SearchSourceImages();

					// Show preview
					PreviewImage();
				}

				UpdateUI();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _toolButtonPrevious_Click(object sender, EventArgs e)
		{
			try
			{
				_previewer.PreviewPrevious();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _toolButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				_previewer.PreviewNext();
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _toolButtonStart_Click(object sender, EventArgs e)
		{
			try
			{ 
				// The log tab is shown and cleared, and the progress maximum is set to the
				// previewer's file count, before the worker starts. For example, with 12 found
				// files the bar fills after 12 calls to IncreaseProgress.
				_tabControlMain.SelectedTab = _tabPageLog;
				_txtLog.Clear();
				InitProgress(_previewer.Count);

				_worker.Start();

				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _toolButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				_worker.Stop();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		private void _toolButtonOpenFolder_Click(object sender, EventArgs e)
		{
			try
			{
				// Nothing happens when the output folder does not exist yet.
				if (Directory.Exists(_data.DestinationFolder))
				{
					UtilProcess.OpenFileExplorer(_data.DestinationFolder);
				}
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}
		#endregion

		#region ChangeUI...
		public void ReportError(string msg)
		{
			// On a thread other than the UI thread, BeginInvoke queues the same call with the same
			// arguments on the UI thread and returns at once without waiting. When the queued call
			// runs, InvokeRequired is false and the log is updated. The other reporting methods
			// below work the same way.
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateString(ReportError), new object[] { msg });
				return;
			}

			// Do the actual changing...
			try
			{
				// The resource format string receives three arguments, in order: a newline, the
				// message and a newline.
				string text = String.Format(Resources.FormBatchImageConversion_Error1,
					Environment.NewLine,
					msg,
					Environment.NewLine);

				_txtLog.AppendText(text);
				_txtLog.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void ReportException(string msg, Exception exception)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateStringException(ReportException),
					new object[] { msg, exception });
				return;
			}

			// Do the actual changing...
			try
			{
				// Here the format string receives five arguments: a newline, the message, a
				// newline, the full exception text and a newline.
				string text = String.Format(Resources.FormBatchImageConversion_Error2,
					Environment.NewLine,
					msg,
					Environment.NewLine,
					exception.ToString(),
					Environment.NewLine);

				_txtLog.AppendText(text);
				_txtLog.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void ReportMessage(string msg)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateString(ReportMessage), new object[] { msg });
				return;
			}

			// Do the actual changing...
			try
			{
				_txtLog.AppendText(msg + Environment.NewLine);
				_txtLog.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void ShowProgressMessage(string msg)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateString(ShowProgressMessage), new object[] { msg });
				return;
			}

			// Do the actual changing
			try
			{
				_toolStripStatusLabel.Text = msg;
				_toolStripStatusLabel.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void ClearProgressMessage()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateVoid(ClearProgressMessage));
				return;
			}

			// Do the actual changing
			try
			{
				_toolStripStatusLabel.Text = String.Empty;
				_toolStripStatusLabel.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void InitProgress(int max)
		{
			// The flag is reset on the calling thread before any re-posting, so TaskCompleted
			// reads false right away, even while the progress bar update is still queued.
			_taskCompleted = false;

			if (InvokeRequired)
			{
				BeginInvoke(new DelegateInt(InitProgress), new object[] { max });
				return;
			}

			// Do the actual changing...
			try
			{
				_toolStripProgressBar.Minimum = 0;
				_toolStripProgressBar.Maximum = max;
				_toolStripProgressBar.Value = 0;
				// Spring is turned off so the label and bar widths can be set directly, then
				// turned back on so the label takes whatever space the 400-pixel bar leaves.
				_toolStripStatusLabel.Spring = false;
				_toolStripStatusLabel.Width = 50;
				_toolStripProgressBar.Visible = true;
				_toolStripProgressBar.Width = 400;								 
				_toolStripStatusLabel.Spring = true;
				_toolStripProgressBar.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void IncreaseProgress()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateVoid(IncreaseProgress));
				return;
			}

			// Do the actual changing...
			try
			{
				// ProgressBar.Increment clamps at Maximum. With a maximum of 3, a fourth call
				// leaves the value at 3.
				_toolStripProgressBar.Increment(1);
				_toolStripProgressBar.Invalidate();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void OnTaskCompleted()
		{
			// As in InitProgress, the flag is set before re-posting, so TaskCompleted reads true
			// as soon as this is called on any thread.
			_taskCompleted = true;

			if (InvokeRequired)
			{
				BeginInvoke(new DelegateVoid(OnTaskCompleted));
				return;
			}

			// Do the actual changing...
			try
			{
				// Reset the UI
				_toolStripProgressBar.Visible = false;
				_toolStripStatusLabel.Text = String.Empty;
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}

		public void OnTaskCanceled()
		{
			// This resets the status bar and controls the same way as OnTaskCompleted but leaves
			// TaskCompleted false.
			if (InvokeRequired)
			{
				BeginInvoke(new DelegateVoid(OnTaskCanceled));
				return;
			}

			// Do the actual changing...
			try
			{
				// Reset the UI
				_toolStripProgressBar.Visible = false;
				_toolStripStatusLabel.Text = String.Empty;
				SetControlStatus();
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(ex);
			}
		}
		#endregion
	}
}
