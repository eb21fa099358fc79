/*
 * Edits one embedded picture fill. An image comes in from a file or the clipboard, its raw bytes
 * and options are kept in _data, and a bitmap built from them by UpdateStorageImageWithOptions is
 * held in _imgStorage and shown by the preview control. A second copy, _dataTransient, is
 * overwritten from _data after each committed change; between commits it only receives in-progress
 * values (alpha being dragged, stretch or tiling dialog previews), so the host can preview without
 * committing. Most edits follow the same order: change _data, SynchronizeTransientData,
 * UpdateStorageImageWithOptions, PreviewImage, then raise DataChanged, TransientDataChanged or
 * DataUnchanged. Call Init before the load-from-file button is used and SetData to fill the
 * control; GetData and GetTransientData copy state out.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.ImageViewer;

namespace valsaVia.Controls
{
    public partial class UCConfigPicFill :
        UserControl,
        IPreviewColorReplacement
    {
        #region Members

        /// <summary>
        /// Re-entrancy guard for the three change handlers: while one of them runs UpdateUI, the
        /// radio buttons and alpha button it sets can raise events back into these handlers, which
        /// then return at once. SetData and the other public methods do not set it.
        /// </summary>
        private bool _bChangeByCode;

        // Host
        private IFileService _service;

        // Image Resource
        private EmbeddedImage _data;
        /// <summary>
        /// Mirrors _data after every SynchronizeTransientData call; only OnAskToPreviewSettings and
        /// CollectTransientData write into it directly, and the next sync discards those values.
        /// </summary>
        private EmbeddedImage _dataTransient;

        // Sub Dialog
        private FormStretchSettings _frmStretchSettings;
        /// <summary>
        /// Both dialogs are created once and reused; their AskToPreviewSettings events go to
        /// OnAskToPreviewSettings.
        /// </summary>
        private FormTilingOptions _frmTiling;

        // Controls 
        private RadioButtonGroup _rbGroupImageFillType;
        /// <summary>
        /// Holds the processed bitmap shown in the preview; SetControlStatus enables the edit
        /// buttons only while it has an image.
        /// </summary>
        private ImageStorage _imgStorage;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// InitializeComponent must run first because InitMembers uses the designer-created buttons
        /// and menus.
        /// </summary>
        public UCConfigPicFill()
        {
            InitializeComponent();
            InitMembers();
        }

        private void InitMembers()
        {
            _imgStorage = new ImageStorage();
            _data = new EmbeddedImage();
            _dataTransient = new EmbeddedImage();
            _frmStretchSettings = new FormStretchSettings();
            _frmStretchSettings.AskToPreviewSettings += OnAskToPreviewSettings;
            _frmTiling = new FormTilingOptions();
            _frmTiling.AskToPreviewSettings += OnAskToPreviewSettings;
            // Each radio button is registered with its ImageFillType value cast to int, which is
            // how CollectData and UpdateUI convert between the selected button and the enum.
            _rbGroupImageFillType = new RadioButtonGroup();
            _rbGroupImageFillType.AddButton(_rbImageStretch, (int)ImageFillType.Stretch);
            _rbGroupImageFillType.AddButton(_rbImageTile, (int)ImageFillType.Tile);

            // The designer leaves DropDownControl null on these split buttons, so the menus are
            // attached here.
            _btnFlip.DropDownControl = _menuFlip;
            _btnRotate.DropDownControl = _menuRotation;

            // The alpha button's three events are hooked here and unhooked in Dispose.
            HookupEventForAlphaButton(_btnAlphaImage);
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Init the control with the service provided by caller.
        /// </summary>
        public void Init(IFileService service)
        {
            // The service is used only by UpdateImageFromFile; if Init was never called, clicking
            // the load button fails and the error is shown by the click handler.
            _service = service;
        }

        /// <summary>
        /// Gets the image information by data.
        /// </summary>
        public void GetData(EmbeddedImage data)
        {
            // A null target is ignored. This copies the committed state, not in-progress preview
            // values.
            if (data != null)
            {
                data.CopyFrom(_data);
            }
        }
        /// <summary>
        /// Gets the image information by data.
        /// </summary>
        public void GetTransientData(EmbeddedImage data)
        {
            // Unlike GetData, the result can carry uncommitted alpha, stretch or tiling values. A
            // null target is ignored.
            if (data != null)
            {
                data.CopyFrom(_dataTransient);
            }
        }
        /// <summary>
        /// Sets the image information by data.
        /// </summary>
        public void SetData(EmbeddedImage data)
        {
            if (data != null)
            {
                // The storage is emptied, then rebuilt from the new bytes; if they cannot be read
                // it stays empty and SetControlStatus disables the edit buttons.
                _imgStorage.Clear();

                _data.CopyFrom(data);

                // For synchronize the transient data with the actual data
                SynchronizeTransientData();

                // Update image according to it's options
                UpdateStorageImageWithOptions();
            }

            // These run even when data is null, refreshing the preview and controls from the
            // current state.
            PreviewImage();
            UpdateUI();
            SetControlStatus();
        }
        /// <summary>
        /// Collects the image information from the UI.
        /// </summary>
        public void CollectData()
        {
            // The fill type comes back as the int ID given in InitMembers and is cast back to the
            // enum; the sync below makes the transient copy match the committed one.
            _data.ImageFillType = (ImageFillType)_rbGroupImageFillType.GetSelectedButtonID();
            _data.Alpha = _btnAlphaImage.AlphaValue;

            SynchronizeTransientData();
        }
        /// <summary>
        /// Collect transient data
        /// </summary>
        public void CollectTransientData()
        {
            // Uses TransientAlphaValue, the in-progress alpha, and writes only to _dataTransient,
            // leaving _data untouched.
            _dataTransient.ImageFillType = (ImageFillType)_rbGroupImageFillType.GetSelectedButtonID();
            _dataTransient.Alpha = _btnAlphaImage.TransientAlphaValue;
        }
        /// <summary>
        /// Update the UI according to the data.
        /// </summary>
        public void UpdateUI()
        {
            // Pushes committed values into the controls. When called from a handler,
            // _bChangeByCode keeps the events this may raise from re-entering.
            _btnAlphaImage.AlphaValue = _data.Alpha;
            _rbGroupImageFillType.SelectButtonByID((int)_data.ImageFillType);
        }
        #endregion

        #region IPreviewColorReplacement Members

        /// <summary>
        /// Preview the color replacement
        /// </summary>
        public void PreviewColorReplacement(ColorReplacementSettings data)
        {
            // Called by the replace-colors dialog while it is open (it gets this control as its
            // previewer). It writes straight into _data, which is why _btnReplaceColors_Click
            // keeps a backup to restore on cancel. Only TransientDataChanged is raised, because
            // the dialog's result decides the commit.
            _data.ImageOptions.ColorReplacementSettings.CopyFrom(data);

            SynchronizeTransientData();
            UpdateStorageImageWithOptions();
            PreviewImage();
            FireEvent_TransientDataChanged();
        }

        /// <summary>
        /// Prevew the case witout color replacement settings.
        /// </summary>
        public void PreviewNoColorReplacement()
        {
            // Same path as PreviewColorReplacement, but with all replacement settings cleared.
            _data.ImageOptions.ColorReplacementSettings.ClearAll();

            SynchronizeTransientData();
            UpdateStorageImageWithOptions();
            PreviewImage();
            FireEvent_TransientDataChanged();
        }

        #endregion

        #region Event Handlers

        private void _btnLoadImage_Click(object sender, EventArgs e)
        {
            try
            {
                // The cursor is reset after the catch, so it returns to normal even when loading
                // fails.
                this.Cursor = Cursors.WaitCursor;
                UpdateImageFromFile();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void _btnFromClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                UpdateImageFromClipboard();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void _imagePreviewControl_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // KeyData must equal exactly Ctrl+V, so Ctrl+Shift+V or a plain V is ignored;
                // other keys only flash the wait cursor.
                if (e.KeyData == (Keys.Control | Keys.V))
                {
                    UpdateImageFromClipboard();
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            this.Cursor = Cursors.Default;
        }

        private void _btnStretchConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts from the committed settings. On OK its values are written into
                // _data; on cancel _data is unchanged. The sync after the dialog runs on both
                // outcomes and throws away the preview values OnAskToPreviewSettings put in
                // _dataTransient. DataChanged is raised either way.
                _frmStretchSettings.Init(_data.StretchSettings);
                if (_frmStretchSettings.ShowDialog(this) == DialogResult.OK)
                {
                    _frmStretchSettings.GetCurrentSettings(_data.StretchSettings);
                }

                SynchronizeTransientData();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnTileConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the stretch dialog, for the tiling settings.
                _frmTiling.Init(_data.TileSettings);
                if (_frmTiling.ShowDialog(this) == DialogResult.OK)
                {
                    _frmTiling.GetCurrentSettings(_data.TileSettings);
                }

                SynchronizeTransientData();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemHorizontalFlip_Click(object sender, EventArgs e)
        {
            try
            {
                // The flip is stored as an option on _data rather than applied to the bitmap.
                // UpdateStorageImageWithOptions rebuilds the image from the unprocessed ImageData
                // bytes, so repeated flips never degrade it.
                _data.ImageOptions.ImageFlip.ApplyFlip(FlipOperation.Horizontal);
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemVerticalFlip_Click(object sender, EventArgs e)
        {
            try
            {
                _data.ImageOptions.ImageFlip.ApplyFlip(FlipOperation.Vertical);
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemNoFlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the stored flip; the rebuild then shows the image with only the remaining
                // options.
                _data.ImageOptions.ImageFlip.Reset();
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemRotateLeft90_Click(object sender, EventArgs e)
        {
            try
            {
                // The sum can fall outside one turn, for example 0 − 90 = −90, so it goes through
                // UtilValue.NormalizeRotation before being stored.
                _data.ImageOptions.Rotation = UtilValue.NormalizeRotation(_data.ImageOptions.Rotation - 90);
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemRotateRight90_Click(object sender, EventArgs e)
        {
            try
            {
                // The sum can reach or pass 360, for example 270 + 90 = 360, hence the
                // normalization.
                _data.ImageOptions.Rotation = UtilValue.NormalizeRotation(_data.ImageOptions.Rotation + 90);
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemRotate180_Click(object sender, EventArgs e)
        {
            try
            {
                _data.ImageOptions.Rotation = UtilValue.NormalizeRotation(_data.ImageOptions.Rotation + 180);
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _menuItemNoRotation_Click(object sender, EventArgs e)
        {
            try
            {
                // Zero is set directly and needs no normalization.
                _data.ImageOptions.Rotation = 0;
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void OnAskToPreviewSettings(object sender, EventArgs e)
        {
            try
            {
                // The sender tells which dialog is previewing; its current, unconfirmed values go
                // into _dataTransient only. Any other sender just raises the event.
                if (sender == _frmStretchSettings)
                {
                    _frmStretchSettings.GetCurrentSettings(_dataTransient.StretchSettings);
                }
                else if (sender == _frmTiling)
                {
                    _frmTiling.GetCurrentSettings(_dataTransient.TileSettings);
                }

                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Handles the radio buttons' CheckedChanged and the alpha button's DataChanged;
        /// UpdateImageFromFile also calls it directly. CollectData reads the controls into _data,
        /// UpdateUI writes them back, and the guard keeps UpdateUI's own events from re-entering.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (_bChangeByCode)
            {
                return;
            }
            _bChangeByCode = true;
            try
            {
                CollectData();
                SynchronizeTransientData();
                UpdateUI();
                SetControlStatus();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            _bChangeByCode = false;
        }

        /// <summary>
        /// Raised by the alpha button while a value is being chosen; only the transient copy
        /// changes.
        /// </summary>
        private void OnTransientDataChanged(object sender, EventArgs e)
        {
            if (_bChangeByCode)
            {
                return;
            }
            _bChangeByCode = true;

            try
            {
                //--- For transient data changed, we need  fire the event directly.
                CollectTransientData();
                FireEvent_TransientDataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _bChangeByCode = false;
        }

        /// <summary>
        /// Raised by the alpha button when a choice is abandoned. The controls are read back into
        /// _data and the transient copy is resynced, so the host can drop its preview on
        /// DataUnchanged. Unlike OnDataChanged, button states are not refreshed.
        /// </summary>
        private void OnDataUnchanged(object sender, EventArgs e)
        {
            if (_bChangeByCode)
            {
                return;
            }
            _bChangeByCode = true;

            try
            {
                CollectData();
                SynchronizeTransientData();
                UpdateUI();
                FireEvent_DataUnchanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }

            _bChangeByCode = false;
        }

        private void _btnInvertColors_Click(object sender, EventArgs e)
        {
            try
            {
                // Stored as an image option and applied when UpdateStorageImageWithOptions
                // rebuilds the bitmap from the raw bytes.
                _data.ImageOptions.InvertColors();
                SynchronizeTransientData();
                UpdateStorageImageWithOptions();
                PreviewImage();
                FireEvent_DataChanged();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnReplaceColors_Click(object sender, EventArgs e)
        {
            try
            {

                // Backup the original data for case that the user canceled the dialog
                ColorReplacementSettings origColorReplacementSettings = new ColorReplacementSettings(_data.ImageOptions.ColorReplacementSettings);

                // The dialog is created by name through the factory and cast to
                // IConfigColorReplacement; a form that does not implement it makes the cast throw,
                // and the catch below shows the error.
                using (Form frm = SystemEnv.GetInstance().DialogFactory.CreateNewDialog("Dialog_ReplaceColors"))
                {
                    IConfigColorReplacement ctl = (IConfigColorReplacement)frm;
                    // With this control as previewer, the dialog can call PreviewColorReplacement
                    // while open, which changes _data directly.
                    ctl.ColorReplacementPreviewer = this;
                    ctl.SetData(origColorReplacementSettings);

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // OK path: the dialog's final settings replace whatever the previews left
                        // in _data before the image is rebuilt.
                        ctl.GetData(_data.ImageOptions.ColorReplacementSettings);

                        SynchronizeTransientData();
                        UpdateStorageImageWithOptions();
                        PreviewImage();

                        FireEvent_DataChanged();
                    }
                    else
                    {
                        // Restore the orginal data
                        _data.ImageOptions.ColorReplacementSettings.CopyFrom(origColorReplacementSettings);

                        SynchronizeTransientData();
                        UpdateStorageImageWithOptions();
                        PreviewImage();

                        FireEvent_DataUnchanged();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }


        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the status of all controls
        /// </summary>
        private void SetControlStatus()
        {
            // Reads the committed fill type, so it gives current results only after CollectData or
            // SetData. The alpha, load and clipboard buttons are not touched here.
            bool bHasImage = (_imgStorage.Image != null);

            _btnStretchConfig.Enabled = (_data.ImageFillType == ImageFillType.Stretch);
            _btnTileConfig.Enabled = (_data.ImageFillType == ImageFillType.Tile);

            _btnFlip.Enabled = bHasImage;
            _btnRotate.Enabled = bHasImage;

            _btnInvertColors.Enabled = bHasImage;
            _btnReplaceColors.Enabled = bHasImage;
        }

        /// <summary>
        /// Synchronizes transient data to the actual data.
        /// </summary>
        private void SynchronizeTransientData()
        {
            // Copies from _data into _dataTransient, never the other way, discarding any preview
            // values.
            _dataTransient.CopyFrom(_data);
        }

        private void HookupEventForAlphaButton(SelectAlphaButton btn)
        {
            // A null button is ignored; Dispose calls the matching unhook method with the same
            // button.
            if (btn != null)
            {
                btn.DataChanged += OnDataChanged;
                btn.TransientDataChanged += OnTransientDataChanged;
                btn.DataUnchanged += OnDataUnchanged;
            }
        }

        private void UnhookEventForAlphaButton(SelectAlphaButton btn)
        {
            if (btn != null)
            {
                btn.DataChanged -= OnDataChanged;
                btn.TransientDataChanged -= OnTransientDataChanged;
                btn.DataUnchanged -= OnDataUnchanged;
            }
        }

        /// <summary>
        /// Updates the image in the storage from clipboard image.
        /// </summary>
        private void UpdateImageFromClipboard()
        {
            // The clipboard image is put into storage first, then encoded back into bytes so
            // _data.ImageData holds it like a loaded file. Options are reset because flips or
            // rotations from the previous image do not apply; with no options, the stored bitmap
            // already matches, so no rebuild is needed.
            if (CopyImageFromClipboard())
            {
                _data.FileName = "NewImage";
                _data.ImageData = UtilImage.SaveImageToBytes(_imgStorage.Image);

                _data.ImageOptions.Reset();
                SynchronizeTransientData();

                PreviewImage();
                FireEvent_DataChanged();
            }
        }

        /// <summary>
        /// Copy image from the clipboard.
        /// </summary>
        /// <returns></returns>
        private bool CopyImageFromClipboard()
        {
            Image img = null;

            // Without image data, or if GetImage still returns null, the user sees an error
            // message and false is returned.
            if (Clipboard.ContainsImage())
            {
                img = Clipboard.GetImage();
            }

            if (img == null)
            {
                UtilMsgBox.ShowErrorMsg(MessageResources.NoImageOnClipboard);
                return false;
            }

            // Clipboard images have no SVG stream, so null is passed for it.
            _imgStorage.SetImage(img, (Stream)null);
            return true;
        }

        /// <summary>
        /// Updates the image in the storage from file selected by user.
        /// </summary>
        private void UpdateImageFromFile()
        {
            string strSel = null;
            byte[] byteBuffer = null;
            // The file name and bytes come back as out arguments. A null buffer means nothing was chosen,
            // and the method then does nothing.
            _service.ChooseOpenImage(out strSel, out byteBuffer, false);

            if (byteBuffer != null)
            {
                // Bytes that are not image data leave _data unchanged; the chosen file name goes
                // into the error message.
                if (UtilImage.IsImageData(byteBuffer))
                {
                    // For synchronize the transient data with the actual data
                    _data.FileName = System.IO.Path.GetFileName(strSel);
                    _data.ImageData = byteBuffer;

                    // Options are reset, so the raw bytes go straight into storage with no
                    // processing pass.
                    _data.ImageOptions.Reset();
                    _imgStorage.SetImage(byteBuffer);
                    PreviewImage();
                    // Calling OnDataChanged directly collects the fill type and alpha, resyncs the
                    // transient copy and raises DataChanged; it does nothing if _bChangeByCode is
                    // set.
                    OnDataChanged(this, new EventArgs());
                }
                else
                {
                    LogHelper.ShowError(MessageResources.GetErrMsg_ImageFileNotSupported(strSel));
                }
            }
        }

        /// <summary>
        /// Preview the image from the storage.
        /// </summary>
        private void PreviewImage()
        {
            // Both the bitmap and its size come from the storage, so the preview always shows the
            // latest processed result.
            _imagePreviewControl.SetImage(_imgStorage.Image, true);
            _imagePreviewControl.SetImageSize(_imgStorage.ImageSize, true);
        }

        /// <summary>
        /// Fire Event TransientDataChanged
        /// </summary>
        private void FireEvent_TransientDataChanged()
        {
            // Raised only when there are subscribers; each call passes a new EventArgs.
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Fire Event DataChanged
        /// </summary>
        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataUnchanged()
        {
            if (DataUnchanged != null)
            {
                DataUnchanged(this, new EventArgs());
            }
        }
        /// <summary>
        /// Update the image by options
        /// </summary>
        private void UpdateStorageImageWithOptions()
        {
            // Decodes the unprocessed ImageData into a bitmap and an optional SVG stream. When the
            // options need processing, a new bitmap is made and the decoded one is disposed, so
            // only the final bitmap is handed to storage. If decoding fails the storage is
            // cleared, so the preview empties and the edit buttons turn off the next time
            // SetControlStatus runs.
            Bitmap imgOriginal = null;
            Stream stmSVG = null;

            Boolean bRet = UtilImage.ReadImageFromBinary(
                _data.ImageData,
                out imgOriginal,
                out stmSVG);
            if (bRet)
            {
                // Process image
                if (ProcessImageHelper.NeedProcessImage(_data.ImageOptions))
                {
                    Bitmap imgModified = ProcessImageHelper.ProcessImage(imgOriginal, _data.ImageOptions);
                    imgOriginal.Dispose();
                    imgOriginal = imgModified;
                }

                _imgStorage.SetImage(imgOriginal, stmSVG);
            }
            else
            {
                _imgStorage.Clear();
            }
        }
        #endregion

        #region Events fired by UCConfigPicFill

        /// <summary>
        /// TransientDataChanged signals preview-only changes, DataChanged committed ones, and
        /// DataUnchanged an abandoned edit whose preview should be dropped.
        /// </summary>
        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;
        public event EventHandler DataUnchanged;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The alpha button events are unhooked and the stored image cleared before the
                // designer components are disposed.
                UnhookEventForAlphaButton(_btnAlphaImage);

                if (_imgStorage != null)
                {
                    _imgStorage.Clear();
                    _imgStorage = null;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
