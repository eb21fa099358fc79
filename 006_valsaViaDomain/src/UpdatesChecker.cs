/*
 * Runs the whole update flow against the configured server. CheckForUpdates downloads the update
 * list to a fixed file, parses it, compares the newest listed version with the running one, shows
 * the release dialog, downloads the chosen package into the chosen folder and then opens that
 * folder. Every step stops the flow with false on failure or cancel, and only a finished package
 * download returns true. Both downloads go through UrlFileDownloader inside a modal ProgressDialog
 * owned by _owner, and success is judged only by that dialog returning OK.
 */
using System;
using valsaVia.Utility;
using valsaVia.Domain.Properties;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace valsaVia.Domain
{
    internal class UpdatesChecker
    {
        private IWin32Window _owner;

        public UpdatesChecker(IWin32Window owner)
        {
            _owner = owner;
        }

        public bool CheckForUpdates()
        {
            //检查并下载SoftwareUpdates.xml文件
            String softwareUpdatesInfoFile = String.Empty;

            if (!DownloadSoftwareUpdatesFile(out softwareUpdatesInfoFile))
                return false;

            // Guards against the dialog reporting OK while no file exists on disk.
            if (!File.Exists(softwareUpdatesInfoFile))
                return false;

            SoftwareReleaseCollection updates = null;

            //检查是否有新的版本
            if (!CheckNewVersions(softwareUpdatesInfoFile, out updates))
            {
                // Reached when no listed version is newer; the user is shown the current version
                // and false is returned.
                string version = UtilApp.GetCurrentVersionString();
                string message = String.Format(Resources.UpdatesChecker_NoUpdates, version);

                valsaVia.Utility.UtilMsgBox.ShowInfoMsg(message);
                return false;
            }

            //提示用户要下载
            String downloadFolder, downloadFile;

            if (!PromptForDownload(updates, out downloadFolder, out downloadFile))
                return false;

            //下载最新的软件程序
            if (!DownloadSoftware(downloadFolder, downloadFile))
                return false;

            // Opens the folder that holds the downloaded package once the download succeeds.
            UtilProcess.OpenFileExplorer(downloadFolder);
            return true;
        }

        //下载SoftwareUpdates.xml文件
        private bool DownloadSoftwareUpdatesFile(out String file)
        {
            Uri url = ConstructUpdateFileUrl();
            // Fixed path under the updates folder. The old copy is deleted first, so a failed
            // download cannot leave a stale file for the File.Exists check in CheckForUpdates to
            // accept.
            file = Path.Combine(UtilPath.UpdatesPath, "SoftwareUpdates.xml");

            //删除上次的下载文件
            if (File.Exists(file))
                File.Delete(file);

            bool ret = false;

            using (UrlFileDownloader downloader = new UrlFileDownloader(url, file))
            {
                String prgTitle = Resources.UpdatesChecker_CheckUpdateTitle;
                String prgStatus = Resources.UpdatesChecker_CheckUpdateStatus;

                using (ProgressDialog dlg = new ProgressDialog(prgTitle, prgStatus, downloader))
                {
                    // Only an OK result counts as success; any other result leaves ret false.
                    if (dlg.ShowDialog(_owner) == DialogResult.OK)
                        ret = true;
                }
            }

            return ret;
        }

        //下载最新的文件
        private bool DownloadSoftware(String downloadFolder, String fileName)
        {
            //构造要下载的URL
            Uri url = ConstructDownloadFileUrl(fileName);
            // Any existing file with the same name in the target folder is deleted before the
            // download starts.
            String file = Path.Combine(downloadFolder, fileName);

            //删除先前可能存在的同名文件
            if (File.Exists(file))
                File.Delete(file);

            bool ret = false;

            //开始时实际的下载操作
            using (UrlFileDownloader downloader = new UrlFileDownloader(url, file))
            {
                String prgTitle = Resources.UpdatesChecker_DownloadTitle;

                String serverName = UpdatesServer;
                String prgStatus = String.Format(Resources.UpdatesChecker_DownloadStatus, fileName, serverName);

                using (ProgressDialog dlg = new ProgressDialog(prgTitle, prgStatus, downloader))
                {
                    if (dlg.ShowDialog(_owner) == DialogResult.OK)
                        ret = true;
                }
            }

            return ret;
        }

        //检查是否有可以更新的版本
        private bool CheckNewVersions(String softwareUpdatesInfoFile, out SoftwareReleaseCollection updates)
        {
            updates = null;
            bool ret = false;

            if (!File.Exists(softwareUpdatesInfoFile))
                return false;

            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver keeps Load from fetching external resources that the document refers
            // to.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(softwareUpdatesInfoFile);

            updates = SoftwareUpdatesPersister.ReadXml(xmlDoc);

            // E.g. a latest version of 2.1 against a running 2.0 compares greater than zero and
            // returns true. An equal or older latest version returns false, while updates is still
            // set for the caller.
            Version latestVer = updates.GetLatestVersion();
            Version curVer = UtilApp.GetCurentVersionObject();

            //最新的版本号大于当前版本
            if (VersionComparer.CompareVersions(latestVer, curVer) > 0)
                ret = true;

            return ret;
        }

        //提示用户有新的版本更新
        private bool PromptForDownload(SoftwareReleaseCollection updates, out String downloadFolder, out String downloadFile)
        {
            // The out folder defaults to the updates path and seeds the dialog. On cancel it is
            // still set, but downloadFile stays empty.
            downloadFolder = UtilPath.UpdatesPath;
            downloadFile = String.Empty;

            if (updates == null)
                return false;

            bool ret = false;

            using (FormSoftwareUpdates frmUpdates = new FormSoftwareUpdates(updates, downloadFolder))
            {
                // OK comes from the MSI or Zip button, which has already stored DownloadFile.
                if (frmUpdates.ShowDialog(_owner) == DialogResult.OK)
                {
                    downloadFolder = frmUpdates.DownloadFolder;
                    downloadFile = frmUpdates.DownloadFile;

                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// The update server of the settings (it can point at this machine).
        /// </summary>
        private static String UpdatesServer
        {
            // Read from the application settings on each access, so every URL uses the current
            // value.
            get { return AppEnvironment.GetInstance().AppSettings.UpdatesServer; }
        }

        //构造最新的SoftwareUpdates.xml文件的URL地址
        private Uri ConstructUpdateFileUrl()
        {
            return UtilURL.CombineURL(UpdatesServer, "SoftwareUpdates.xml");
        }

        private Uri ConstructDownloadFileUrl(String fileName)
        {
            // Combines the server with "download", converts that Uri back to a string, then
            // appends the file name.
            return UtilURL.CombineURL(UtilURL.CombineURL(UpdatesServer, "download").ToString(), fileName);
        }
    }
}
