/*
 * Drives a modal dialog that cuts the current canvas image into a grid of tiles and writes each
 * tile to an output folder. The caller calls Init, then SetData, and shows the form; Load copies
 * the working SliceImageOptions into the controls. From then on every control edit flows through
 * OnDataChanged into _data, the tile grid is recomputed against the canvas size and pushed to the
 * preview control, and dragging grid lines in the preview flows back the other way. Start
 * validates and hands _data to a SliceImageWorker, which reports progress through the ITaskHost
 * members; these marshal onto the UI thread and close the form with OK when the task completes.
 * GetData and OpenContainingFolder expose the final settings to the caller.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Domain
{
    internal partial class FormSliceImage : Form, ISupportLayoutPersist, IToolbarHost, ITaskHost
    {
        /// <summary>
        /// Set while code writes to controls, so that the change events they raise are ignored by
        /// OnDataChanged and _imageSlicerControl_DataChanged instead of being read back into _data.
        /// </summary>
        private bool _changedByCode;
        private ButtonGroupController _btnGroupController;
        private IFileService _fileService;
        private ImageProjectManager _projectManager;
        private CustomComboDropList _cboxDropListOutputFormat;
        /// <summary>
        /// Working copy of the options; SetData and GetData copy into and out of it, so the
        /// caller's object is never edited in place.
        /// </summary>
        private SliceImageOptions _data;
        private bool _openContainingFolder = false;
        private RadioButtonGroup _rbGroupTileSizeMode;
        private SliceImageWorker _worker;
        private IPicBox _picBox;
        private IPicDocument _picDoc;
        private AppSettings _settings;

        public FormSliceImage()
        {
            InitializeComponent();
            InitMembers();
        }

        /// <summary>
        /// The flag stays set for the whole setup because _data is still null here and setting
        /// spinner ranges can raise ValueChanged, which would otherwise reach OnDataChanged.
        /// </summary>
        private void InitMembers()
        {
            _changedByCode = true;

            // init toolbar renderer
            _toolStripMain.Renderer = new CustomToolStripSystemRenderer();


            // architecture toolbar buttons
            _btnGroupController = new ButtonGroupController();
            _btnGroupController.AddButton(0, _toolButtonSelect);
            _btnGroupController.AddButton(4, _toolButtonPan);
            _btnGroupController.ClickOnButton(_toolButtonSelect);

            // output image format
            _cboxDropListOutputFormat = new CustomComboDropList();
            // The item IDs must match the integer values of OutputImageFormat, because UpdateUI
            // and CollectDataFromUI cast between the two when moving the selection in and out of
            // _data.
            _cboxDropListOutputFormat.Init(_cboxOutputFormat);
            _cboxDropListOutputFormat.AddItem(1, FileTypeDesc.BMP);
            _cboxDropListOutputFormat.AddItem(2, FileTypeDesc.PNG);
            _cboxDropListOutputFormat.AddItem(3, FileTypeDesc.JPEG);

            _rbGroupTileSizeMode = new RadioButtonGroup();
            // Button IDs are the enum values, so SelectButtonByID and GetSelectedButtonID
            // round-trip through a plain cast.
            _rbGroupTileSizeMode.AddButton(_rbTileSize, (int)SliceImageTileSizeMode.ByTileSize);
            _rbGroupTileSizeMode.AddButton(_rbTileNumbers, (int)SliceImageTileSizeMode.ByTileNumbers);
            _rbGroupTileSizeMode.AddButton(_rbArbitrary, (int)SliceImageTileSizeMode.Arbitrary);

            UtilUI.SetValueRange(_spinTileRows, 1, 1000);
            UtilUI.SetValueRange(_spinTileCols, 1, 1000);
            // Tile width and height have a lower bound of 4 pixels, the same limit ValidateData
            // applies to each computed row and column.
            UtilUI.SetMaxUnlimitedRange(_spinTileWidth, 4);
            UtilUI.SetMaxUnlimitedRange(_spinTileHeight, 4);

            _data = new SliceImageOptions();
            _worker = new SliceImageWorker(this);
            _changedByCode = false;
        }

        /// <summary>
        /// Must run before SetData, which reads the canvas size and the project manager; the form
        /// itself is passed to the preview control as its third argument.
        /// </summary>
        public void Init(IPicBox picBox, IPicDocument picDoc, ImageProjectManager projectManager, IFileService fileService, AppSettings settings)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _projectManager = projectManager;
            _fileService = fileService;
            _settings = settings;
            
            _imageSlicerControl.Init(picBox, picDoc, this);
        }

        /// <summary>
        /// Resolves an Auto format to a concrete one, clamps the tile size to the canvas, then
        /// computes the tile rows and columns, so _data is fully consistent before Load displays
        /// it.
        /// </summary>
        public void SetData(SliceImageOptions data)
        {
            _data.CopyFrom(data);
            _data.OutputImageFormat = DetermineOutputImageFormat(data.OutputImageFormat);
            CheckTileSize();
            SliceImageOptions.UpdateTilesWithImageSize(_data, _picBox.CanvasSize);
        }

        /// <summary>
        /// A null target is ignored; otherwise every option is copied out, leaving _data owned by
        /// the form.
        /// </summary>
        public void GetData(SliceImageOptions data)
        {
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }

        public bool OpenContainingFolder
        {
            get { return _openContainingFolder; }
            set { _openContainingFolder = value; }
        }

        public string FirstTileImageFile
        {
            get { return _worker.FirstTileImageFile; }
        }

        #region private methods


        /// <summary>
        /// The old flag value is saved and restored in finally rather than reset to false, because
        /// this is also called from inside OnDataChanged and other code paths; each spinner
        /// assignment below raises ValueChanged, which must stay ignored until the method has
        /// finished.
        /// </summary>
        private void UpdateUI()
        {
            bool oldValue = _changedByCode;
            _changedByCode = true;
            try
            {
                _rbGroupTileSizeMode.SelectButtonByID((int)_data.TileSizeMode);
                _spinTileRows.Value = _data.TileRows;
                _spinTileCols.Value = _data.TileCols;
                _spinTileWidth.Value = _data.TileWidth;
                _spinTileHeight.Value = _data.TileHeight;
                _linkControl.IsLinked = _data.LockTileSize;
                _txtOutputFolder.Text = _data.OutputFolder;
                _cboxDropListOutputFormat.CurrentItemInt = (int)_data.OutputImageFormat;
                _lblJpegQuality.Text = string.Format(Properties.Resources.FormSliceImage_JpegQuality, _data.JpegQuality);
                _sliderJpegQuality.Value = _data.JpegQuality;
                _cboxOpenContainingFolder.Checked = _openContainingFolder;

                _imageSlicerControl.UpdateData(_data);
            }
            finally
            {
                _changedByCode = oldValue;
            }
        }

        /// <summary>
        /// Recomputes enabled states from the worker state and _data; it is called after every
        /// change so the buttons always match the current mode.
        /// </summary>
        private void SetControlStatus()
        {
            bool isRunning = _worker.IsRunning;
            bool hasOutputFolder = !string.IsNullOrWhiteSpace(_data.OutputFolder);
            bool hasScale = _picDoc.HasDefinedScale;

            // Start needs a non-blank folder: an output folder of "   " leaves it disabled, just
            // as an empty one does.
            _btnStart.Enabled = !isRunning && hasOutputFolder;
            _btnCancel.Enabled = isRunning;
            _btnClose.Enabled = !isRunning;
            _pnlSettings.Enabled = !isRunning;

            // Width and height are editable only in ByTileSize mode, rows and columns only in
            // ByTileNumbers mode, and only Arbitrary mode lets the preview's grid lines be moved
            // by hand.
            _spinTileWidth.Enabled = _data.TileSizeMode == SliceImageTileSizeMode.ByTileSize;
            _spinTileHeight.Enabled = _data.TileSizeMode == SliceImageTileSizeMode.ByTileSize;
            _spinTileRows.Enabled = _data.TileSizeMode == SliceImageTileSizeMode.ByTileNumbers;
            _spinTileCols.Enabled = _data.TileSizeMode == SliceImageTileSizeMode.ByTileNumbers;
            _linkControl.Enabled = _data.TileSizeMode == SliceImageTileSizeMode.ByTileSize;
            _sliderJpegQuality.Enabled = _data.OutputImageFormat == OutputImageFormat.JPG;
            _imageSlicerControl.CanModifyTiles = _data.TileSizeMode == SliceImageTileSizeMode.Arbitrary;

            // Spatial-distance conversion needs a defined scale on the document, so these entries
            // are disabled without one; the DPI entries stay available.
            _menuItemHSpatialDistance.Enabled = hasScale;
            _menuItemVSpatialDistance.Enabled = hasScale;
            
        }

        /// <summary>
        /// Reads every control into _data regardless of which one changed, so _data always mirrors
        /// the whole form after the final else branch of OnDataChanged and before Start.
        /// </summary>
        private void CollectDataFromUI()
        {
            _data.TileSizeMode = (SliceImageTileSizeMode)_rbGroupTileSizeMode.GetSelectedButtonID();
            _data.TileRows = (int)_spinTileRows.Value;
            _data.TileCols = (int)_spinTileCols.Value;
            _data.TileWidth = (int)_spinTileWidth.Value;
            _data.TileHeight = (int)_spinTileHeight.Value;
            _data.LockTileSize = _linkControl.IsLinked;
            _data.OutputFolder = _txtOutputFolder.Text;
            _data.OutputImageFormat = (OutputImageFormat)_cboxDropListOutputFormat.CurrentItemInt;
            _data.JpegQuality = _sliderJpegQuality.Value;
            _openContainingFolder = _cboxOpenContainingFolder.Checked;
        }

        /// <summary>
        /// Auto picks JPG for an unsaved project and otherwise follows the source file's type; an
        /// explicit BMP, PNG or JPG is kept, and any other value falls back to JPG. For example,
        /// Auto with a saved PNG project gives PNG.
        /// </summary>
        private OutputImageFormat DetermineOutputImageFormat(OutputImageFormat preferredOutputFormat)
        {
            OutputImageFormat format = OutputImageFormat.JPG;
            if (preferredOutputFormat == OutputImageFormat.Auto)
            {
                if (_projectManager.IsNewFile)
                {
                    format = OutputImageFormat.JPG;
                }
                else
                {
                    format = DetermineOutputImageFormatForFile(_projectManager.FilePath);
                }
            }
            else
            {
                switch (preferredOutputFormat)
                {
                    case OutputImageFormat.BMP:
                    case OutputImageFormat.PNG:
                    case OutputImageFormat.JPG:
                        format = preferredOutputFormat;
                        break;
                }
            }
            
            return format;
        }

        /// <summary>
        /// Only BMP and PNG sources map to their own format; every other image type, including an
        /// unrecognised one, yields JPG.
        /// </summary>
        private OutputImageFormat DetermineOutputImageFormatForFile(string file)
        {
            OutputImageFormat format = OutputImageFormat.JPG;
            ImageType type = UtilImageType.GetImageTypeByFile(file);
            switch (type)
            {
                case ImageType.BMP:
                    format = OutputImageFormat.BMP;
                    break;

                case ImageType.PNG:
                    format = OutputImageFormat.PNG;
                    break;
            }
            return format;
        }

        private void RefreshImage()
        {
            _imageSlicerControl.Redraw();
        }

        /// <summary>
        /// Clamps each tile dimension to the canvas, so with an 800x600 canvas a tile height of
        /// 1000 becomes 600 while a width of 300 is left unchanged.
        /// </summary>
        private void CheckTileSize()
        {
            Size size = _picBox.CanvasSize;
            if (_data.TileHeight >= size.Height)
            {
                _data.TileHeight = size.Height;
            }

            if (_data.TileWidth >= size.Width)
            {
                _data.TileWidth = size.Width;
            }
        }

        /// <summary>
        /// Checks the computed tiles rather than the spinners, since in ByTileNumbers or Arbitrary
        /// mode the sizes come from the grid; e.g. row heights 300, 300 and 2 fail at 2 and the
        /// column check is skipped.
        /// </summary>
        private bool ValidateData()
        {
            bool isValid = true;
            foreach (int size in _data.TileRowHeights)
            {
                if (size < 4)
                {
                    isValid = false;
                    break;
                }
            }
            if (isValid)
            {
                foreach (int size in _data.TileColWidths)
                {
                    if (size < 4)
                    {
                        isValid = false;
                        break;
                    }
                }
            }

            if (!isValid)
            {
                // Focus moves to the output group box after the message is shown.
                UtilMsgBox.ShowErrorMsg(Properties.Resources.FormSliceImage_ErrorTileTooSmall);
                _gboxOutput.Focus();
            }
            return isValid;
        }

        // after modifying parameters, update controls and preview image
        private void UpdateUIAndPreview()
        {
            // UpdateUI runs first so the new size is in the spinners before the tiles are
            // recomputed from _data and the preview redrawn.
            UpdateUI();
            SliceImageOptions.UpdateTilesWithImageSize(_data, _picBox.CanvasSize);
            _imageSlicerControl.UpdateData(_data);
            SetControlStatus();
        }

        /// <summary>
        /// Returns false and leaves pixelValue untouched when the dialog is cancelled; on OK the
        /// result is rounded half up, so 12.6 pixels becomes 13 and 12.4 becomes 12.
        /// </summary>
        private bool GetInputForSpatialDistance(ref int pixelValue)
        {
            bool ret = false;
            using (FormConvertSpatialDistanceToPixels dlg = new FormConvertSpatialDistanceToPixels(_picDoc.ScaleInfo, _settings.UnitSettings.LengthUnits, 4, true))
            {
                dlg.PixelValue = pixelValue;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    pixelValue = (int)(dlg.PixelValue + 0.5);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same contract as GetInputForSpatialDistance, but the dialog also gets the picture box's
        /// current DPI to convert a physical length into pixels.
        /// </summary>
        private bool GetInputForDPIDistance(ref int pixelValue)
        {
            bool ret = false;
            using (FormConvertDPIDistanceToPixels dlg = new FormConvertDPIDistanceToPixels(_picDoc.ScaleInfo, _settings.UnitSettings.LengthUnits, 4, _picBox.CurrentDPI, true))
            {
                dlg.PixelValue = pixelValue;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    pixelValue = (int)(dlg.PixelValue + 0.5);
                    ret = true;
                }
            }
            return ret;
        }
        #endregion

 
        #region event handlers

        /// <summary>
        /// Buttons are centred before the controls are filled, and SetControlStatus runs after
        /// UpdateUI so the enabled states reflect the data just shown.
        /// </summary>
        private void FormSliceImage_Load(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlButtons, new Control[] { _btnStart, _btnCancel, _btnClose });

                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Re-centres the button row whenever the form width changes.
        /// </summary>
        private void FormSliceImage_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlButtons, new Control[] { _btnStart, _btnCancel, _btnClose });
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Each handler shows its own exceptions, so a failure in the preview control never escapes
        /// into the WinForms event loop.
        /// </summary>
        private void _toolButtonZoomIn_Click(object sender, EventArgs e)
        {
            try
            {
                _imageSlicerControl.ZoomIn();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _toolButtonZoomOut_Click(object sender, EventArgs e)
        {
            try
            {
                _imageSlicerControl.ZoomOut();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _toolButtonZoomFit_Click(object sender, EventArgs e)
        {
            try
            {
                _imageSlicerControl.ZoomToFullExtent();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Nothing changes when the dialog returns an empty path or the same folder differing only
        /// in letter case; a new folder is stored trimmed and then pushed back into the text box.
        /// </summary>
        private void _btnOutputFolder_Click(object sender, EventArgs e)
        {
            try
            {
                _folderBrowserDialog.Description = MessageResources.ChooseOutputFolder;
                string oldFolder = _data.OutputFolder;
                string newFolder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, oldFolder);
                if (!string.IsNullOrEmpty(newFolder) && !string.Equals(newFolder, oldFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    _data.OutputFolder = newFolder.Trim();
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
        /// Every option control is wired here. Writes made by code return at once; otherwise the
        /// sender decides how _data is updated, and then the tile grid is always recomputed, the
        /// preview refreshed and the enabled states reset.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                // Toggling the link lets CheckLockTileSize reconcile the sizes, and UpdateUI
                // writes the result back to the spinners.
                if (sender == _linkControl)
                {
                    _data.LockTileSize = _linkControl.IsLinked;
                    _data.CheckLockTileSize();
                    UpdateUI();
                }
                else if (sender == _spinTileWidth && _data.LockTileSize)
                {
                    _data.TileWidth = (int)_spinTileWidth.Value;
                    _data.TileHeight = _data.TileWidth;
                    UpdateUI();
                }
                else if (sender == _spinTileHeight && _data.LockTileSize)
                {
                    _data.TileHeight = (int)_spinTileHeight.Value;
                    _data.TileWidth = _data.TileHeight;
                    UpdateUI();
                }
                else
                {
                    // All other senders, including a locked-size spinner when the lock is off,
                    // take the general path that reads every control.
                    CollectDataFromUI();
                    if (sender == _sliderJpegQuality)
                    {
                        // The label is refreshed here because CollectDataFromUI does not touch it.
                        _lblJpegQuality.Text = string.Format(Properties.Resources.FormSliceImage_JpegQuality, _data.JpegQuality);
                    }
                }
                
                // slice settings is changed by spinners or options
                SliceImageOptions.UpdateTilesWithImageSize(_data, _picBox.CanvasSize);
                _imageSlicerControl.UpdateData(_data);
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Grid lines dragged in the preview already carry their tile sizes, so the data is only
        /// copied back and the grid is not recomputed from the canvas size.
        /// </summary>
        private void _imageSlicerControl_DataChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
            {
                return;
            }

            try
            {
                _imageSlicerControl.GetData(_data);
                
                // slice settings is changed by dragging the grid lines
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The grid is recomputed from the current controls before validation so the check sees
        /// exactly what the worker will cut. The wait cursor set here is reset by OnTaskCompleted
        /// or OnTaskCanceled.
        /// </summary>
        private void _btnStart_Click(object sender, EventArgs e)
        {
            try
            {
                CollectDataFromUI();
                SliceImageOptions.UpdateTilesWithImageSize(_data, _picBox.CanvasSize);
                if (!ValidateData())
                {
                    return;
                }

                Cursor = Cursors.WaitCursor;
                _worker.Start(_picBox, _picDoc, _projectManager, _data);
                // Called after Start so the settings panel and Close are disabled while the worker
                // runs.
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The final UI reset on cancel happens in OnTaskCanceled; this call only refreshes
                // the buttons right away.
                _worker.Stop();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Toggling the checkbox raises CheckedChanged, so OnDataChanged stores the new value in
        /// _openContainingFolder.
        /// </summary>
        private void _lblOpenFolder_Click(object sender, EventArgs e)
        {
            try
            {
                _cboxOpenContainingFolder.Checked = !_cboxOpenContainingFolder.Checked;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Starts the dialog from the current tile width and, on OK, writes the converted width,
        /// mirroring it into the height when the size is locked.
        /// </summary>
        private void _menuItemHSpatialDistance_Click(object sender, EventArgs e)
        {
            try
            {
                int width = _data.TileWidth;
                if (GetInputForSpatialDistance(ref width))
                {
                    _data.TileWidth = width;
                    if (_data.LockTileSize)
                    {
                        _data.TileHeight = width;
                    }
                    UpdateUIAndPreview();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Same as the spatial variant for the width, but converts a DPI-based length.
        /// </summary>
        private void _menuItemHDPIDistance_Click(object sender, EventArgs e)
        {
            try
            {
                int width = _data.TileWidth;
                if (GetInputForDPIDistance(ref width))
                {
                    _data.TileWidth = width;
                    if (_data.LockTileSize)
                    {
                        _data.TileHeight = width;
                    }
                    UpdateUIAndPreview();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Starts the dialog from the current tile height and, on OK, writes the converted height,
        /// mirroring it into the width when the size is locked.
        /// </summary>
        private void _menuItemVSpatialDistance_Click(object sender, EventArgs e)
        {
            try
            {
                int height = _data.TileHeight;
                if (GetInputForSpatialDistance(ref height))
                {
                    _data.TileHeight = height;
                    if (_data.LockTileSize)
                    {
                        _data.TileWidth = height;
                    }
                    UpdateUIAndPreview();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Same as the spatial variant for the height, but converts a DPI-based length.
        /// </summary>
        private void _menuItemVDPIDistance_Click(object sender, EventArgs e)
        {
            try
            {
                int height = _data.TileHeight;
                if (GetInputForDPIDistance(ref height))
                {
                    _data.TileHeight = height;
                    if (_data.LockTileSize)
                    {
                        _data.TileWidth = height;
                    }
                    UpdateUIAndPreview();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        #endregion

        #region IToolbarHost members

        /// <summary>
        /// Returns the currently pushed button of the select/pan group set up in InitMembers.
        /// </summary>
        public int GetCurrentButton()
        {
            return _btnGroupController.CurrentPushedButton;
        }

        #endregion

        #region ITaskHost Members

        /// <summary>
        /// Uses the synchronous message box helper, since worker callbacks may arrive from another
        /// thread.
        /// </summary>
        public void ReportError(string msg)
        {
            UtilMsgBox.SyncShowErrorMsg(this, msg);
        }

        public void ReportException(string msg, Exception ex)
        {
            UtilMsgBox.SyncShowErrorMsg(this, ex.Message);
        }

        public void ReportMessage(string msg)
        {
        }

        /// <summary>
        /// Like all progress callbacks below, a call from a non-UI thread is re-posted with
        /// BeginInvoke and returns at once, so the worker never blocks on the UI; the re-posted
        /// call then runs the body on the UI thread.
        /// </summary>
        public void ShowProgressMessage(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { ShowProgressMessage(msg); }));
                return;
            }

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
                BeginInvoke(new MethodInvoker(() => { ClearProgressMessage(); }));
                return;
            }

            try
            {
                _toolStripStatusLabel.Text = string.Empty;
                _toolStripStatusLabel.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// The status label's Spring is switched off while the label and bar get fixed widths of 50
        /// and 400, then switched back on so the label fills whatever width remains beside the bar.
        /// </summary>
        public void InitProgress(int max)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { InitProgress(max); }));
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
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Each call advances the bar by one step toward the maximum given to InitProgress.
        /// </summary>
        public void IncreaseProgress()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { IncreaseProgress(); }));
                return;
            }

            try
            {
                _toolStripProgressBar.Increment(1);
                _toolStripProgressBar.Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// On success the form hides the progress bar, restores the cursor and closes with
        /// DialogResult.OK, which is how the caller learns the slicing finished.
        /// </summary>
        public void OnTaskCompleted()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { OnTaskCompleted(); }));
                return;
            }

            try
            {
                _toolStripProgressBar.Visible = false;
                _toolStripStatusLabel.Text = string.Empty;
                SetControlStatus();
                Cursor = Cursors.Default;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The cursor is reset here too, because the normal reset above may not have been
                // reached.
                Cursor = Cursors.Default;
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Unlike completion, cancelling keeps the dialog open with its settings re-enabled; the
        /// cursor is reset in finally whatever happens in the body.
        /// </summary>
        public void OnTaskCanceled()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { OnTaskCanceled(); }));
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
                LogHelper.ShowError(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

    }
}
