/*
 * Drives a batch watermarking dialog: the user picks a source folder and image format, an output
 * folder and format, and can page through the matching files with the current watermarks drawn on
 * each. The form owns one settings object that the UI edits, the previewer reads and the worker
 * receives at construction, so all three work from the same values. UI changes flow through
 * CollectDataFromUI into the settings, then UpdateUI and SetControlStatus push the result back to
 * the controls. The worker reports back through the ITaskHost methods, which marshal to the UI
 * thread before touching the log, status label or progress bar. Settings are loaded from the
 * application settings when the form is built and copied back when it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;
using System.IO;
using valsaVia.Domain.Properties;

namespace valsaVia.Domain
{
    internal class FormBatchWatermark : Form, ISupportLayoutPersist, ITaskHost
    {
        /// <summary>
        /// Wraps _cboxSourceFormat so items carry SourceImageFormat values as ints;
        /// CollectDataFromUI casts the selected int back to the enum.
        /// </summary>
        CustomComboDropList _cboxDropListSourceFormat;
        /// <summary>
        /// Wraps _cboxOutputFormat the same way, with OutputImageFormat values.
        /// </summary>
        CustomComboDropList _cboxDropListOutputFormat;

        /// <summary>
        /// Set while UpdateUI writes to controls so OnDataChanged and OnFolderTextBox_Leave ignore
        /// the events those writes raise instead of reading half-updated controls back into the
        /// settings.
        /// </summary>
        bool _changedByCode;
        FormConfigWatermark _frmConfigWatermark;
        IEditWatermarks _editWatermarks;
        AppEnvironment _env;
        IPicDocument _doc;
        IFileService _fileService;
        DialogFactory _dialogFactory;

        /// <summary>
        /// Working copy of the batch settings; the worker holds a reference to this same instance,
        /// so edits made here before Start are what it sees.
        /// </summary>
        BatchWatermarOperationkSettings _settings;
        /// <summary>
        /// Holds the list of found source files and the current position in it, and draws the
        /// previewed image with watermarks into _picBox.
        /// </summary>
        BatchWatermarkPreviewer _previewer;
        /// <summary>
        /// Runs the batch job; it is given this form as its ITaskHost, so its progress and log
        /// reports arrive in the ITaskHost methods below.
        /// </summary>
        BatchWatermarkWorker _worker;

        /// <summary>
        /// Stores the services first because InitMembers reads _env and _doc, and
        /// InitializeComponent must run before it so the controls it wraps already exist.
        /// </summary>
        public FormBatchWatermark(AppEnvironment env, IPicDocument doc, IFileService fileService, DialogFactory dialogFactory)
        {
            _env = env;
            _doc = doc;
            _fileService = fileService;
            _dialogFactory = dialogFactory;
            this.InitializeComponent();
            this.InitMembers();
        }

        /// <summary>
        /// Builds the helper objects around the designer controls and loads saved settings; it does
        /// not touch the controls' displayed values, which FormBatchWatermark_Load fills later
        /// through UpdateUI.
        /// </summary>
        void InitMembers()
        {
            _picBox.Init(null);
            _toolStripButtons.Renderer = new CustomToolStripSystemRenderer();
            _settings = new BatchWatermarOperationkSettings();
            _previewer = new BatchWatermarkPreviewer(_picBox);
            // The worker is built after _settings so it captures the real settings object rather
            // than null.
            _worker = new BatchWatermarkWorker(_settings, this);

            //source image format
            _cboxDropListSourceFormat = new CustomComboDropList();
            _cboxDropListSourceFormat.Init(_cboxSourceFormat);
            _cboxDropListSourceFormat.AddItem((int)SourceImageFormat.Bitmap, Resources.FormBatchWatermark_SourceBitmapFiles);
            _cboxDropListSourceFormat.AddItem((int)SourceImageFormat.Png, Resources.FormBatchWatermark_SourcePNG);
            _cboxDropListSourceFormat.AddItem((int)SourceImageFormat.Jpeg, Resources.FormBatchWatermark_SourceJPEG);
            _cboxDropListSourceFormat.AddItem((int)SourceImageFormat.All, Resources.FormBatchWatermark_SourceAllImageFiles);

            //output format
            _cboxDropListOutputFormat = new CustomComboDropList();
            _cboxDropListOutputFormat.Init(_cboxOutputFormat);
            _cboxDropListOutputFormat.AddItem((int)OutputImageFormat.Bitmap, Resources.FormBatchWatermark_OutputBitmapFiles);
            _cboxDropListOutputFormat.AddItem((int)OutputImageFormat.Png, Resources.FormBatchWatermark_OutputPNG);
            _cboxDropListOutputFormat.AddItem((int)OutputImageFormat.Jpeg, Resources.FormBatchWatermark_OutputJPEG);
            _cboxDropListOutputFormat.AddItem((int)OutputImageFormat.SameAsSource, Resources.FormBatchWatermark_OutputSameAsSource);
            
            _frmConfigWatermark = new FormConfigWatermark();
            _frmConfigWatermark.Init(_doc, _fileService, _dialogFactory, 
                _env.Gradients, _env.DashCollections, _env.SpecialCharSymbols, _env.LineArrowHeads, _env.LineStyleCollections);

            // Copies the saved values into the working settings instead of sharing the stored
            // object, so edits only reach the application settings in FormBatchWatermark_Closed.
            _settings.CopyFrom( _env.AppSettings.BatchWatermarkSettings);
        }

        /// <summary>
        /// Must be called before the edit-watermark button is clicked, since
        /// _btnEditWatermark_Click calls _editWatermarks without a null check.
        /// </summary>
        public void Init(IEditWatermarks editWatermarks)
        {
            _editWatermarks = editWatermarks;
        }

        #region private methods

        /// <summary>
        /// Reads all four inputs back into _settings on every call, so the caller does not need to
        /// know which control changed; folder texts are trimmed, e.g. " C:\pics " becomes
        /// "C:\pics".
        /// </summary>
        private void CollectDataFromUI()
        {
            _settings.SourceImageFormat = (SourceImageFormat)_cboxDropListSourceFormat.CurrentItemInt;
            _settings.SourceFolder = _txtSourceFolder.Text.Trim();
            _settings.OutputImageFormat = (OutputImageFormat)_cboxDropListOutputFormat.CurrentItemInt;
            _settings.OutputFolder = _txtOutputFolder.Text.Trim();
            
        }

        /// <summary>
        /// Writes the settings and the previewer's file count into the controls; the try/finally
        /// guarantees _changedByCode is reset even if a setter throws, otherwise later user edits
        /// would be ignored.
        /// </summary>
        void UpdateUI()
        {
            _changedByCode = true;
            try
            {
                //source
                _cboxDropListSourceFormat.CurrentItemInt = (int)_settings.SourceImageFormat;
                _txtSourceFolder.Text = _settings.SourceFolder;

                //destination
                _cboxDropListOutputFormat.CurrentItemInt = (int)_settings.OutputImageFormat;
                _txtOutputFolder.Text = _settings.OutputFolder;

                //output
                _lblTotalValue.Text = UtilConverter.ToString(_previewer.Count);
            }
            finally
            {
                _changedByCode = false;
            }
        }

        /// <summary>
        /// Derives every button's enabled state from the worker, settings and previewer rather than
        /// from the controls. Example: not running, source "C:\a", output empty, 3 images found:
        /// Start is disabled because there is no destination, Open Folder is disabled, and
        /// Previous/Next depend on the previewer position.
        /// </summary>
        void SetControlStatus()
        {
            bool isRunning = _worker.IsRunning;
            bool has_source_folder = !string.IsNullOrEmpty(_settings.SourceFolder);
            bool has_destination_folder = !string.IsNullOrEmpty(_settings.OutputFolder);
            bool has_source_image = _previewer.Count > 0;

            _btnClose.Enabled = !isRunning;

            // Disabling the settings panel while running also disables _btnEditWatermark, which
            // sits inside it, even though its own flag only checks for source images.
            _pnlSettings.Enabled = !isRunning;
            _btnEditWatermark.Enabled = has_source_image;
            _toolButtonPrevious.Enabled = !isRunning && _previewer.HasPreviousImage;
            _toolButtonNext.Enabled = !isRunning && _previewer.HasNextImage;
            _toolButtonStart.Enabled = !isRunning && has_source_folder && has_source_image && has_destination_folder;
            _toolButtonCancel.Enabled = isRunning;
            _toolButtonOpenFolder.Enabled = has_destination_folder;
        }

        /// <summary>
        /// Rescans the source folder for files of the chosen format, replacing the previewer's
        /// list; the wait cursor is restored when the using block ends, even on an exception.
        /// </summary>
        void SearchSourceImages()
        {
            using (new AutoWaitCursor())
            {
                _previewer.SearchSourceFiles(_settings.SourceImageFormat, _settings.SourceFolder);
            }
        }
        /// <summary>
        /// Loads the previewer's current file and then draws the watermarks on it; callers run it
        /// after any rescan or watermark change so the preview matches the new list and settings.
        /// </summary>
        void PreviewWatermark()
        {
            _previewer.LoadImageFile();
            _previewer.PreviewWatermark(_settings.Watermarks);
        }

        /// <summary>
        /// Redraws the watermarks on the already loaded image without reloading the file.
        /// </summary>
        void DrawWatermark()
        {
            _previewer.PreviewWatermark(_settings.Watermarks);
        }

        /// <summary>
        /// Replaces the watermarks in the settings with the environment's current list;
        /// PreviewWatermark and the worker both read them from _settings.Watermarks.
        /// </summary>
        void UpdateWatermarks()
        {
            List<WatermarkInfo> wmList = _env.Watermarks.GetAvailableWatermarks();
            _settings.SetWithWatermark(wmList);
            
        }
        #endregion


        #region UI event handlers
        /// <summary>
        /// Keeps the close button horizontally centred in the bottom panel as the form is resized.
        /// </summary>
        private void FormBatchWatermark_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, _btnClose);
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Refuses to close while the worker is running by setting e.Cancel, so the user must
        /// cancel the task first.
        /// </summary>
        private void FormBatchWatermark_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                if (_worker.IsRunning)
                {
                    UtilMsgBox.ShowInfoMsg("The system is currently processing image files. Please stop the task before closing this dialog.");
                    e.Cancel = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Order matters: the rescan fills the previewer before PreviewWatermark loads a file and
        /// before UpdateUI shows the file count, and the watermarks are read before the first
        /// preview draws them.
        /// </summary>
        private void FormBatchWatermark_Load(object sender, EventArgs e)
        {
            try
            {
                //load source image files
                this.SearchSourceImages();

                //watermarks
                this.UpdateWatermarks();

                //preview
                PreviewWatermark();

                //ui
                this.UpdateUI();
                this.SetControlStatus();

                UtilUI.HCenterControls(_pnlBottom, _btnClose);
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Saves the working settings back into the application settings, which the next dialog
        /// instance copies in through InitMembers.
        /// </summary>
        private void FormBatchWatermark_FormClosed(object sender, FormClosedEventArgs e)
        {

            try
            {
               _env.AppSettings.BatchWatermarkSettings.CopyFrom(_settings);
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        #region folder buttons click
        /// <summary>
        /// Uses a case-sensitive ordinal compare, so picking the same folder returns early with
        /// nothing refreshed. A cleared or missing folder empties the preview list but leaves
        /// SourceFolder at its old value.
        /// </summary>
        private void _btnSourceFolder_Click(object sender, EventArgs e)
        {
            try
            {
                _folderBrowserDialog.Description = Resources.FormBatchWatermark_ChooseSourceFolder;
                
                string oldFolder = _settings.SourceFolder;
                string folder = UtilDialog.ChooseFolder(this,_folderBrowserDialog, oldFolder);
                if(string.Equals(folder, oldFolder ))
                {
                    return;
                }
                if(string.IsNullOrEmpty( folder) || !Directory.Exists( folder))
                {
                    _previewer.Clear();
                }
                else
                {
                    _settings.SourceFolder = folder.Trim();
                    this.SearchSourceImages();
                }            
                
                // Runs in both branches so the preview reflects either the new file list or the
                // cleared one.
                this.PreviewWatermark();
                this.UpdateUI();
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only a non-empty choice that differs ignoring case replaces the output folder; e.g.
        /// "D:\Out" to "d:\out" is kept as the old value. The UI is refreshed either way.
        /// </summary>
        private void _btnOutputFolder_Click(object sender, EventArgs e)
        {
            try
            {
                _folderBrowserDialog.Description = Resources.FormBatchWatermark_ChooseOutputFolder; 
                string oldFolder = _settings.OutputFolder;
                string folder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, oldFolder);
                if (!string.IsNullOrEmpty( folder) && !string.Equals(folder, oldFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    _settings.OutputFolder = folder.Trim();
                }

                this.UpdateUI();
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        #endregion


        /// <summary>
        /// Wired to both format combo boxes. Only a source format change affects which files exist,
        /// so only that case rescans and reloads the preview; an output format change is just
        /// stored.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                CollectDataFromUI();
                if(sender == _cboxSourceFormat )
                {
                    this.SearchSourceImages();
                    this.PreviewWatermark();
                }

                this.UpdateUI();
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }
        /// <summary>
        /// Shared by both folder text boxes. Only a change to the source folder, compared ignoring
        /// case, triggers a rescan; e.g. "C:\Pics" to "c:\pics" does not, while an edited output
        /// folder is simply stored by CollectDataFromUI.
        /// </summary>
        private void OnFolderTextBox_Leave(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                string oldFolder = _settings.SourceFolder;
                CollectDataFromUI();
                if (!string.Equals(oldFolder, _settings.SourceFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    this.SearchSourceImages();
                    this.PreviewWatermark();
                }  

                this.UpdateUI();
                this.SetControlStatus();

            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }
        #endregion

        #region 配置标注等   
        
        /// <summary>
        /// Refreshes the watermarks and preview only when the editor returns true; otherwise the
        /// current settings and preview stay as they were.
        /// </summary>
        private void _btnEditWatermark_Click(object sender, EventArgs e)
        {
            try
            {
                if (_editWatermarks.EditSystemWatermarks())
                {
                    this.UpdateWatermarks();
                    this.PreviewWatermark();
                    this.SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }

        }


        #endregion

        #region tool strip button click

        /// <summary>
        /// The previewer moves its position and redraws; SetControlStatus then updates
        /// Previous/Next for the new position.
        /// </summary>
        private void _toolButtonPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                _previewer.PreviewPrevious();
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        private void _toolButtonNext_Click(object sender, EventArgs e)
        {
            try
            {
                _previewer.PreviewNext();
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Switches to the log tab and clears old entries, then sizes the progress bar to the file
        /// count, e.g. 12 files gives a range of 0 to 12 with one IncreaseProgress step per file.
        /// SetControlStatus runs after Start so the running state disables the settings.
        /// </summary>
        private void _toolButtonStart_Click(object sender, EventArgs e)
        {
            try
            {
                _tabControlMain.SelectedTab = _tabPageLog;
                _txtLog.Clear();

                this.InitProgress(_previewer.Count);
                _worker.Start();
                this.SetControlStatus();

            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only asks the worker to stop; button states are refreshed in OnTaskCanceled or
        /// OnTaskCompleted, not here.
        /// </summary>
        private void _toolButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                _worker.Stop();
                
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The button is enabled whenever an output folder is set, so the existence check covers a
        /// folder that was typed but never created.
        /// </summary>
        private void _toolButtonOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if(Directory.Exists( _settings.OutputFolder ))
                {
                    UtilProcess.OpenFileExplorer(_settings.OutputFolder);
                }
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region ITaskHost members
        /// <summary>
        /// When called off the UI thread, BeginInvoke re-posts the same call to the UI thread and
        /// returns at once without waiting; the same pattern guards every ITaskHost method below.
        /// </summary>
        public void ReportError(string msg)
        {

            if (this.InvokeRequired)
            {
               this.BeginInvoke(new DelegateString(this.ReportError), new object[] { msg });
                return;
            }

            try
            {
                // The resource template receives a newline, the message and another newline as its
                // arguments.
                string log = string.Format(Resources.FormBatchWatermark_Error1, 
                    Environment.NewLine, 
                    msg, 
                    Environment.NewLine );
                _txtLog.AppendText(log);
                _txtLog.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Logs the message and the full exception text, including its stack trace, through the
        /// resource template.
        /// </summary>
        public void ReportException(string msg, Exception exception)
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateStringException(this.ReportException), new object[] { msg, exception });
                return;
            }

            try
            {
                string log = string.Format(Resources.FormBatchWatermark_Error2,
                    Environment.NewLine,
                    msg,
                    Environment.NewLine,
                    exception.ToString(),
                    Environment.NewLine);
                _txtLog.AppendText(log);
                _txtLog.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Appends the message as its own line to the log.
        /// </summary>
        public void ReportMessage(string msg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateString(this.ReportMessage), new object[] { msg });
                return;
            }

            try
            {

                _txtLog.AppendText(msg + Environment.NewLine);
                _txtLog.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Shows transient progress text in the status strip rather than in the log.
        /// </summary>
        public void ShowProgressMessage(string msg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateString(this.ShowProgressMessage), new object[] { msg });
                return;
            }

            try
            {

                _toolStripStatusLabel.Text = msg;
                _toolStripStatusLabel.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        public void ClearProgressMessage()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateVoid(this.ClearProgressMessage));
                return;
            }

            try
            {
                _toolStripStatusLabel.Text = string.Empty;
                _toolStripStatusLabel.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Spring is turned off while the fixed widths are set, giving the label 50 and the bar
        /// 400, then turned back on so the label fills the remaining space beside the bar.
        /// </summary>
        public void InitProgress(int max)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateInt(this.InitProgress), new object[] { max });
                return;
            }

            try
            {
                _toolStripProgressBar.Minimum = 0;
                _toolStripProgressBar.Maximum = max;
                _toolStripProgressBar.Value = 0;
                _toolStripStatusLabel.Spring = false;
                _toolStripStatusLabel.Width = 50;
                _toolStripProgressBar.Visible = true;
                _toolStripProgressBar.Width = 400;
                _toolStripStatusLabel.Spring = true;
                _toolStripProgressBar.Invalidate();
        }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Advances the bar by one; Increment keeps the value within the range set by InitProgress.
        /// </summary>
        public void IncreaseProgress()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateVoid(this.IncreaseProgress));
                return;
            }

            try
            {
                _toolStripProgressBar.Increment(1);
                _toolStripProgressBar.Invalidate();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Hides the progress bar, clears the status text and re-enables the controls now that the
        /// worker reports it is no longer running.
        /// </summary>
        public void OnTaskCompleted()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateVoid(this.OnTaskCompleted));
                return;
            }

            try
            {
                _toolStripProgressBar.Visible = false;
                _toolStripStatusLabel.Text = string.Empty;
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Resets the status strip the same way as OnTaskCompleted after a cancelled run.
        /// </summary>
        public void OnTaskCanceled()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DelegateVoid(this.OnTaskCanceled));
                return;
            }

            try
            {
                _toolStripProgressBar.Visible = false;
                _toolStripStatusLabel.Text = string.Empty;
                SetControlStatus();
            }
            catch (Exception ex)
            {
                valsaVia.Utility.LogHelper.ShowError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Delegate types whose signatures match the ITaskHost methods so BeginInvoke can re-post
        /// each call with its arguments.
        /// </summary>
        private delegate void DelegateInt(int value);
        private delegate void DelegateString(string value);
        private delegate void DelegateVoid();
        private delegate void DelegateStringException(string value, Exception ex);

        /// <summary>
        /// Disposes the designer components and the owned settings and previewer; the fields are
        /// nulled so a second Dispose call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (_settings != null)
                {
                    _settings.Dispose();
                    _settings = null;
                }

                if (_previewer != null)
                {
                    _previewer.Dispose();
                    _previewer = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires their events, e.g. both format combo boxes
        /// to OnDataChanged and both folder text boxes to OnFolderTextBox_Leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBatchWatermark));
            this._pnlBottom = new System.Windows.Forms.Panel();
            this._btnClose = new System.Windows.Forms.Button();
            this._btnEditWatermark = new System.Windows.Forms.Button();
            this._pnlTop = new System.Windows.Forms.Panel();
            this._lblTitle = new System.Windows.Forms.Label();
            this._pnlControl = new System.Windows.Forms.Panel();
            this._pnlSettings = new System.Windows.Forms.Panel();
            this._lblTotal = new System.Windows.Forms.Label();
            this._lblTotalValue = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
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
            this._toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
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
            this._statusStrip.SuspendLayout();
            this.SuspendLayout();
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
            // _btnEditWatermark
            // 
            this._btnEditWatermark.Image = global::valsaVia.Domain.Properties.Resources.copyright;
            resources.ApplyResources(this._btnEditWatermark, "_btnEditWatermark");
            this._btnEditWatermark.Name = "_btnEditWatermark";
            this._btnEditWatermark.UseVisualStyleBackColor = true;
            this._btnEditWatermark.Click += new System.EventHandler(this._btnEditWatermark_Click);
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
            this._pnlSettings.Controls.Add(this._lblTotal);
            this._pnlSettings.Controls.Add(this._lblTotalValue);
            this._pnlSettings.Controls.Add(this._btnEditWatermark);
            this._pnlSettings.Controls.Add(this.groupBox2);
            this._pnlSettings.Controls.Add(this.groupBox1);
            resources.ApplyResources(this._pnlSettings, "_pnlSettings");
            this._pnlSettings.Name = "_pnlSettings";
            // 
            // _lblTotal
            // 
            resources.ApplyResources(this._lblTotal, "_lblTotal");
            this._lblTotal.Name = "_lblTotal";
            // 
            // _lblTotalValue
            // 
            resources.ApplyResources(this._lblTotalValue, "_lblTotalValue");
            this._lblTotalValue.Name = "_lblTotalValue";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblDestinationFolder);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this._btnOutputFolder);
            this.groupBox2.Controls.Add(this._cboxOutputFormat);
            this.groupBox2.Controls.Add(this._txtOutputFolder);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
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
            this._txtOutputFolder.Leave += new System.EventHandler(this.OnFolderTextBox_Leave);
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
            this._txtSourceFolder.Leave += new System.EventHandler(this.OnFolderTextBox_Leave);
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
            // FormBatchWatermark
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.Controls.Add(this._pnlMain);
            this.Controls.Add(this._pnlControl);
            this.Controls.Add(this._pnlTop);
            this.Controls.Add(this._pnlBottom);
            this.Controls.Add(this._statusStrip);
            this.Name = "FormBatchWatermark";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBatchWatermark_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBatchWatermark_FormClosed);
            this.Load += new System.EventHandler(this.FormBatchWatermark_Load);
            this.Resize += new System.EventHandler(this.FormBatchWatermark_Resize);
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
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created control fields; they exist once InitializeComponent has run, which the
        /// constructor does before InitMembers uses them.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel _pnlBottom;
        private Button _btnClose;
        private Button _btnEditWatermark;
        private Panel _pnlTop;
        private Panel _pnlControl;
        private Label lblDestinationFolder;
        private Label lblSourceFolder;
        private Panel _pnlMain;
        private TextBox _txtSourceFolder;
        private TextBox _txtOutputFolder;
        private TabControl _tabControlMain;
        private TabPage _tabPagePreview;
        private TabPage _tabPageLog;
        private Button _btnSourceFolder;
        private Button _btnOutputFolder;
        private Panel _pnlOperation;
        private ComboBox _cboxSourceFormat;
        private Panel _pnlLog;
        private TextBox _txtLog;
        private ComboBox _cboxOutputFormat;
        private valsaVia.ImageViewer.PicBoxControl _picBox;
        private Label label2;
        private Label label4;
        private FolderBrowserDialog _folderBrowserDialog;
        private Panel _pnlSettings;
        private ToolStrip _toolStripButtons;
        private ToolStripButton _toolButtonPrevious;
        private ToolStripButton _toolButtonNext;
        private ToolStripButton _toolButtonStart;
        private ToolStripButton _toolButtonCancel;
        private ToolTip _toolTip;
        private Label _lblTitle;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label _lblTotalValue;
        private Label _lblTotal;
        private StatusStrip _statusStrip;
        private ToolStripStatusLabel _toolStripStatusLabel;
        private ToolStripProgressBar _toolStripProgressBar;
        private ToolStripButton _toolButtonOpenFolder;
        #endregion
    }

}
