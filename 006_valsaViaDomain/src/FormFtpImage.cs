/*
 * Exports the current picture to a temporary image file and uploads it over FTP through a
 * background uploader, showing progress in the status strip. Init supplies the picture box and
 * document used for export, copies in the saved image name, type and connection details, and fills
 * in defaults. OK reads and validates the fields, exports the temp file and starts the transfer;
 * the uploader then calls back through IThreadTaskHost, with CanContinue checking for a pending
 * cancel and AsyncTaskCompleted reporting the end, both run on the UI thread with Invoke. Every
 * exported temp file is deleted when the form closes.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Windows.Forms;

namespace valsaVia.Domain
{
    internal partial class FormFtpImage : Form, IThreadTaskHost
    {
        /// <summary>
        /// Signatures passed to Control.Invoke so AskForCancel and TaskCompleted run on the form's
        /// thread.
        /// </summary>
        private delegate bool DelegateAskForConfirm();
        private delegate void DelegateTaskCompleted(TaskResult result);
        private delegate void VoidDelegate();

        private FtpImageData _data;
        private FtpConnectionInfo _ftpConnInfo;
        private IPicBox _picBox;
        private IPicDocument _picDoc;

        private FormExportImageOptions _frmOptions;
        private CustomComboDropList _cboxDropListImageType;
        private TempImageExporter _imageExporter;
        private UIProgressUpdater _progressUpdater;
        private ThreadFtpUploader _ftpUploader;
        /// <summary>
        /// Set by Cancel during an upload and cleared by OK and by CanContinue; it only asks for a
        /// prompt, and the transfer stops only if the user confirms.
        /// </summary>
        private bool _needPause;
        /// <summary>
        /// One path is added per successful export, so files from earlier failed attempts stay
        /// listed and are all removed on FormClosed.
        /// </summary>
        private System.Collections.Generic.List<String> _vTempFiles;

        public FormFtpImage()
        {
            InitializeComponent();
            InitMembers();
            _txtPwd.PasswordChar = '●';
        }

        private void InitMembers()
        {
            _data = new FtpImageData();
            _ftpConnInfo = new FtpConnectionInfo();

            _frmOptions = new FormExportImageOptions();
            _imageExporter = new TempImageExporter();
            _progressUpdater = new UIProgressUpdater(_statusLabel, _prgBar, _statusStrip);
            _ftpUploader = new ThreadFtpUploader(_progressUpdater);
            // The uploader calls this host back through CanContinue and AsyncTaskCompleted.
            _ftpUploader.Host = this;
            _vTempFiles = new System.Collections.Generic.List<string>();

            _cboxDropListImageType = new CustomComboDropList();
            _cboxDropListImageType.Init(_cboxImageType);
            // Each entry's key is the ImageType value, so CurrentItemInt casts straight back to
            // ImageType in CollectDataFromUI.
            _cboxDropListImageType.AddItem((int)ImageType.JPEG, "Jpg");
            _cboxDropListImageType.AddItem((int)ImageType.PNG, "Png");
            _cboxDropListImageType.AddItem((int)ImageType.GIF, "Gif");
            _cboxDropListImageType.AddItem((int)ImageType.BMP, "Bmp");
        }

        public void Init(IPicBox picBox, IPicDocument picDoc, FtpImageData ftpSettings,
            FtpConnectionInfo ftpConnInfo)
        {
            _picBox = picBox;
            _picDoc = picDoc;

            // Only name and type are taken from the saved settings; with null, VerifyImageInfo
            // supplies the defaults.
            if (ftpSettings != null)
            {
                _data.ImageName = ftpSettings.ImageName;
                _data.ImageType = ftpSettings.ImageType;
            }
            // Must follow the _picBox assignment because it reads the canvas size.
            this.VerifyImageInfo();

            // The dialog edits its own _ftpConnInfo; callers read the edited values back with
            // GetFtpConnInfo.
            _ftpConnInfo.CopyFrom(ftpConnInfo);

            _imageExporter.Init(_picBox, _picDoc);
        }

        public void GetSettings(FtpImageData ftpSettings)
        {
            if (ftpSettings != null)
            {
                ftpSettings.ImageName = _data.ImageName;
                ftpSettings.ImageType = _data.ImageType;
            }
        }

        public void GetFtpConnInfo(FtpConnectionInfo ftpConnInfo)
        {
            if (ftpConnInfo != null)
            {
                ftpConnInfo.CopyFrom(_ftpConnInfo);
            }
        }

        private void _pnlBottom_Resize(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormFtpImage_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = SystemEnv.GetInstance().ApplicationIcon;
                this.UpdateUI();
                UtilUI.HCenterControls(_pnlBottom, _btnOK, _btnCancel);

                // Leaves 20 pixels beside the bar: a 400-wide strip and a 100-wide bar give a
                // 280-wide label.
                _statusLabel.Width = _statusStrip.Width - _prgBar.Width - 20;
                _prgBar.Visible = false;
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            // The wait cursor stays on only once a transfer has started, and TaskCompleted
            // restores it; on a validation failure, an export failure or an exception, finally
            // resets it here.
            this.Cursor = Cursors.WaitCursor;
            bool needChangeCursor = false;
            try
            {
                this.CollectDataFromUI();
                if (!this.ValidateData())
                {
                    return;
                }

                _imageExporter.SetImageType(_data.ImageType);
                if (!_imageExporter.ExportImage(_data.ImageExportOptions))
                {
                    UtilMsgBox.ShowErrorMsg(Properties.Resources.FormFtpImage_ErrTempImage);
                    return;
                }
                // Recorded before the upload, so the file is deleted on close even if the transfer
                // fails.
                _vTempFiles.Add(_imageExporter.TempImageFile);

                String localFileName = _imageExporter.TempImageFile;
                String ftpFileName = UtilAppImage.ConstructImageFileName(_data.ImageName, _data.ImageType);
                // Drops any cancel request left from an earlier transfer so CanContinue does not
                // prompt straight away.
                _needPause = false;
                _ftpUploader.StartTransfer(_ftpConnInfo, localFileName, ftpFileName);
                needChangeCursor = true;
                // Disables OK while the uploader runs, so a second upload cannot start.
                this.SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
            finally
            {
                if (!needChangeCursor)
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void _btnOptions_Click(object sender, EventArgs e)
        {
            try
            {
                this.CollectDataFromUI();
                // Reads the UI first so the options dialog opens with the current entries; its
                // result is written into the export options used for the upload.
                ExportImageSettings options = new ExportImageSettings();
                options.ImageOptions = _data.ImageExportOptions;
                _frmOptions.SetData(_picBox.CanvasSize, options);
                if (_frmOptions.ShowDialog(this) == DialogResult.OK)
                {
                    _frmOptions.GetData(options);
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormFtpImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                UtilFile.RemoveFiles(_vTempFiles);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormFtpImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Keeps the dialog open during an upload. This also stops the Cancel button, whose
                // DialogResult would otherwise close the form, so during a transfer Cancel only
                // raises the request handled in CanContinue.
                if (_ftpUploader.IsRunning)
                {
                    e.Cancel = true;
                }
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
                if (_ftpUploader.IsRunning)
                {
                    _needPause = true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Only the four types offered in the combo box pass; any other value makes VerifyImageInfo
        /// fall back to JPEG.
        /// </summary>
        private bool IsImageTypeSupported(ImageType type)
        {
            bool isSupported = false;
            switch (type)
            {
                case ImageType.BMP:
                case ImageType.GIF:
                case ImageType.JPEG:
                case ImageType.PNG:
                    isSupported = true;
                    break;
                default:
                    break;
            }
            return isSupported;
        }

        private void UpdateUI()
        {
            _txtImageName.Text = _data.ImageName;
            _cboxDropListImageType.CurrentItemInt = (int)_data.ImageType;

            _txtURL.Text = _ftpConnInfo.URL;
            _txtUserName.Text = _ftpConnInfo.UserName;
            _txtPwd.Text = _ftpConnInfo.Password;
        }

        private void CollectDataFromUI()
        {
            // Every field is trimmed, the password included.
            _data.ImageName = _txtImageName.Text.Trim();
            _data.ImageType = (ImageType)_cboxDropListImageType.CurrentItemInt;

            _ftpConnInfo.URL = _txtURL.Text.Trim();
            _ftpConnInfo.UserName = _txtUserName.Text.Trim();
            _ftpConnInfo.Password = _txtPwd.Text.Trim();

            _data.ImageName = _txtImageName.Text.Trim();
            _data.ImageType = (ImageType)_cboxDropListImageType.CurrentItemInt;
        }

        /// <summary>
        /// Checks fields in order and stops at the first empty one, selecting and focusing it; the
        /// password may be empty.
        /// </summary>
        private bool ValidateData()
        {
            if (String.IsNullOrEmpty(_data.ImageName))
            {
                UtilMsgBox.ShowWarningMsg(Properties.Resources.FormFtpImage_ErrImageName);
                _txtImageName.SelectAll();
                _txtImageName.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(_ftpConnInfo.URL))
            {
                UtilMsgBox.ShowWarningMsg(Properties.Resources.FormFtpImage_ErrUrl);
                _txtURL.SelectAll();
                _txtURL.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(_ftpConnInfo.UserName))
            {
                UtilMsgBox.ShowWarningMsg(Properties.Resources.FormFtpImage_ErrUsrName);
                _txtUserName.SelectAll();
                _txtUserName.Focus();
                return false;
            }
            return true;
        }

        private void VerifyImageInfo()
        {
            if (String.IsNullOrEmpty(_data.ImageName))
            {
                _data.ImageName = "Untitled";
            }
            if (!this.IsImageTypeSupported(_data.ImageType))
            {
                _data.ImageType = ImageType.JPEG;
            }

            // Each Init resets the export size to the full canvas and JPEG quality to 95,
            // replacing earlier option values.
            _data.ImageExportOptions.ImageWidth = _picBox.CanvasSize.Width;
            _data.ImageExportOptions.ImageHeight = _picBox.CanvasSize.Height;

            _data.ImageExportOptions.JpegImageQuality = 95;
        }

        #region Thread

        private void SetControlStatus()
        {
            bool bTransferring = _ftpUploader.IsRunning;
            _btnOK.Enabled = !bTransferring;
        }

        /// <summary>
        /// Runs after every transfer, whatever the result, clearing progress and status text and
        /// re-enabling OK.
        /// </summary>
        private void CleanUp()
        {
            _progressUpdater.Reset();
            _progressUpdater.ShowStatus(String.Empty);
            this.SetControlStatus();
        }

        private bool AskForCancel()
        {
            return (UtilMsgBox.ShowConfirmMsg2(Properties.Resources.FormFtpImage_ConfirmCancelUpload)
                == DialogResult.Yes);
        }

        private void TaskCompleted(TaskResult result)
        {
            this.Cursor = Cursors.Default;

            bool bCloseForm = false;
            // Only Success closes the dialog with OK; Failure shows the uploader's error and
            // leaves the form open so the user can retry, and any other result just resets the UI.
            switch (result)
            {
                case TaskResult.Success:
                    UtilMsgBox.ShowInfoMsg(String.Format(Properties.Resources.FormFtpImage_InfoSuccess,
                        _ftpConnInfo.URL));
                    bCloseForm = true;
                    break;
                case TaskResult.Failure:
                    this.ShowErrors();
                    break;
                default:
                    break;
            }
            this.CleanUp();

            if (bCloseForm)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void ShowErrors()
        {
            String strErr = Properties.Resources.FormFtpImage_ErrUpload;
            Exception exception;
            // The uploader supplies its stored exception, which is logged together with the upload
            // error text.
            _ftpUploader.GetError(out exception);
            LogHelper.ShowError(strErr, exception);
        }
        #endregion //Thread

        #region IThreadTaskHost Members

        /// <summary>
        /// Returns true at once when no cancel was requested. Otherwise it clears the flag and asks
        /// the user on the UI thread, returning false when they confirm, so the transfer goes on if
        /// they decline.
        /// </summary>
        public bool CanContinue()
        {
            if (!_needPause)
            {
                return true;
            }
            _needPause = false;
            return !(bool)this.Invoke(new DelegateAskForConfirm(this.AskForCancel)); //Need invoke
        }

        public void AsyncTaskCompleted(TaskResult result)
        {
            // Invoke blocks the calling thread until TaskCompleted has finished on the form's
            // thread.
            this.Invoke(new DelegateTaskCompleted(this.TaskCompleted), result); //Need invoke
        }

        #endregion IThreadTaskHost Members
    }
}
