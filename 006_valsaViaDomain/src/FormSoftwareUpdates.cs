/*
 * Shows the releases newer than the running version in a read-only text box, and lets the user
 * pick a download folder and a package type before the dialog closes. The constructor only stores
 * the release collection and the starting folder. Load fills the controls from those fields, and
 * Shown lays out the bottom buttons and puts focus on the MSI button. The folder lives in
 * _downloadFolder, which both the browse button and direct typing update; _changedByCode stops the
 * text box from writing its text back while code is setting it. The MSI and Zip buttons record the
 * chosen file name and, as OK buttons, close the dialog, after which the caller reads
 * DownloadFolder and DownloadFile.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Domain.Properties;

namespace valsaVia.Domain
{
    internal partial class FormSoftwareUpdates : Form
    {
        /// <summary>
        /// Release list shown in the text box; a null list gives empty text.
        /// </summary>
        private SoftwareReleaseCollection _updateInfo;
        private String _downloadFolder;
        /// <summary>
        /// Stays empty until the MSI or Zip button is clicked; the caller reads it through
        /// DownloadFile.
        /// </summary>
        private String _downloadFile;
        /// <summary>
        /// True while code itself sets _txtDownloadFolder.Text, so the TextChanged handler skips
        /// copying that text back into _downloadFolder.
        /// </summary>
        private bool _changedByCode;

        public FormSoftwareUpdates(SoftwareReleaseCollection updateInfo, String downloadFolder)
        {
            _downloadFile = String.Empty;
            _downloadFolder = downloadFolder;

            _updateInfo = updateInfo;

            InitializeComponent();
        }

        /// <summary>
        /// Read by the caller after the dialog closes with OK, and reflects both browsed and typed
        /// changes.
        /// </summary>
        public String DownloadFolder
        {
            get { return _downloadFolder; }
            set { _downloadFolder = value; }
        }

        public String DownloadFile
        {
            get { return _downloadFile; }
            set { _downloadFile = value; }
        }


        //按当前的数据状态刷新整个用户界面
        private void UpdateUI()
        {
            //更新文件下载的保存目录
            _txtDownloadFolder.Text = _downloadFolder;

            //构造新版的版本信息字符串
            _txtUpdates.Text = ConstructUpdatesText();
            // Puts the caret at the start with nothing highlighted, so the newly set text does not
            // appear selected.
            _txtUpdates.Select(0, 0);
        }

        //设置特定控件的可用性/激活状态
        private void SetControlStatus()
        {
            // An empty folder disables both download buttons, so neither OK button can close the
            // dialog until a folder is set.
            bool bHasFolder = !String.IsNullOrEmpty(_downloadFolder);

            _btnDownloadMSI.Enabled = bHasFolder;
            _btnDownloadZip.Enabled = bHasFolder;
        }

        //构造要显示的字符串
        private String ConstructUpdatesText()
        {
            StringBuilder builder = new StringBuilder();

            if (_updateInfo == null)
                return String.Empty;

            Version curVersion = UtilApp.GetCurentVersionObject();

            foreach (SoftwareReleaseInfo data in _updateInfo)
            {
                // Only releases newer than the running version are listed, in collection order;
                // e.g. running 1.2 with releases 1.1, 1.3 and 2.0 lists 1.3 and then 2.0.
                if (VersionComparer.CompareVersions(curVersion, data.Version) < 0)
                {
                    String info = ConstructUpdateInfoForVersion(data);
                    builder.Append(info);

                    // Two blank lines separate one release's block from the next.
                    builder.AppendLine();
                    builder.AppendLine();
                }
            }

            return builder.ToString();
        }

        private String ConstructUpdateInfoForVersion(SoftwareReleaseInfo data)
        {
            if (data == null)
                return string.Empty;

            StringBuilder builder = new StringBuilder();

            // The header comes from the resource format with the version and the release date,
            // followed by a blank line before the bullet items.
            builder.AppendFormat(Resources.FormSoftwareUpdates_ReleaseVersion, data.Version, data.ReleaseDate);
            builder.AppendLine();
            builder.AppendLine();

            SoftwareUpdateInfo updateInfo = data.SearchForUpdateInfo(String.Empty);

            // If the update info is null or has no item list, only the header is shown for this
            // release.
            if (updateInfo != null && updateInfo.UpdateItems != null)
            {
                foreach (string item in updateInfo.UpdateItems)
                {
                    builder.AppendFormat(" ● {0}", item);
                    builder.AppendLine();
                }
            }

            return builder.ToString();
        }

        private void FormSoftwareUpdates_Load(object sender, EventArgs e)
        {
            try
            {
                UpdateUI();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void FormSoftwareUpdates_Shown(object sender, EventArgs e)
        {
            try
            {
                UtilUI.HCenterControls(_pnlBottom, new Control[] { _btnDownloadZip, _btnDownloadMSI, _btnCancel });     //水平对齐
                _btnDownloadMSI.Select();                 //在MSI按钮上设置焦点，默认就是选择下载.MSI文件
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnDownloadFolder_Click(object sender, EventArgs e)
        {
            try
            {
                //选择新的下载目录
                _folderBrowserDialog.Description = Resources.FormSoftwareUpdates_DownloadFolder;
                String oldFolder = _downloadFolder;

                // If the chooser returns the current folder, nothing changes. An empty or
                // non-existent result keeps the old folder but still rewrites the text box below.
                String newFolder = UtilDialog.ChooseFolder(this, _folderBrowserDialog, oldFolder);
                //如果没有发生改变则不必刷新
                if (String.Equals(newFolder, oldFolder))
                    return;

                //更新变量和用户界面
                if (!String.IsNullOrEmpty(newFolder) && Directory.Exists(newFolder))
                    _downloadFolder = newFolder.Trim();

                // The old flag value is saved and restored rather than reset to false, so an outer
                // change keeps its state. Setting Text below raises TextChanged, which returns
                // early while the flag is set.
                bool changedByCode = this._changedByCode;
                this._changedByCode = true;

                try
                {
                    _txtDownloadFolder.Text = _downloadFolder;
                }
                finally
                {
                    // This is restored in finally so that an exception from setting Text cannot
                    // leave TextChanged ignored for good; the button states are refreshed either
                    // way.
                    this._changedByCode = changedByCode;
                    SetControlStatus();
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnDownloadMSI_Click(object sender, EventArgs e)
        {
            try
            {
                // The button's DialogResult is OK, so this name is stored before ShowDialog
                // returns, and the caller then reads it.
                _downloadFile = "valsaViaSetup.msi";
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _btnDownloadZip_Click(object sender, EventArgs e)
        {
            try
            {
                _downloadFile = "valsaVia.zip";
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void _txtDownloadFolder_TextChanged(object sender, EventArgs e)
        {
            if (_changedByCode)
                return;

            try{
                // Typed text is trimmed and becomes the folder at once; clearing the box disables
                // the download buttons.
                _downloadFolder = _txtDownloadFolder.Text.Trim();
                SetControlStatus();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }
    }
}
