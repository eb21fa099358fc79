namespace valsaVia.Domain
{
    using valsaVia.Domain.Properties;
    using valsaVia.Interface;
    using valsaVia.Utility;
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;

    /// <summary>
    /// This class batch process images in a separated thread. 
    /// </summary>
    internal abstract class BatchImageProcessWorker
    {
        protected volatile bool _isRunning = false;
        protected volatile bool _askedToCancel = false;

        protected int _totalFileProcessed = 0;
        protected int _totalFileFailed = 0;

        protected ITaskHost _host;
        protected SourceImageFinder _sourceImageFinder;

        protected DateTime _timeStart;
        protected DateTime _timeFinish;

        // Subclass must implement following abstract properties
        protected abstract string SourceFolder { get; }
        protected abstract string OutputFolder { get; }
        protected abstract SourceImageFormat SourceImageFormat { get; }
        protected abstract OutputImageFormat OutputImageFormat { get; }

        // Subclass must override following protected methods
        protected abstract bool ProcessImageFile(
            System.IO.FileInfo file, SourceImageFileInfo imageFileInfo, out string errMessage);

        /// <summary>
        /// Creates a new instance of BatchImageProcessWorker class.
        /// </summary>
        /// <param name="host">
        /// The host to report/display process progress and result.
        /// </param>
        public BatchImageProcessWorker(ITaskHost host)
        {
            _host = host;
            _sourceImageFinder = new SourceImageFinder();
        }

        /// <summary>
        /// Ask to cancel process. Since process is in different thread, Host will
        /// receive TaskCanceled event when process is canceled.
        /// </summary>
        public void Stop()
        {
            _askedToCancel = true;
        }

        /// <summary>
        /// Start process in another thread. Once return, the process has started.
        /// </summary>
        /// <returns>
        /// Return true if process successfully started. Return false otherwise.
        /// </returns>
        public bool Start()
        {
            // If Prepare() failed, we just notify caller and exit.
            if (!PrepareTask())
            {
                return false;
            }

            // We use a new thread to batch process files so the UI won't freeze, during which user can view
            // progress messages or cancel process. 
            // We don't use BackgroundWorker since it's not easy to control work thread.
            Thread thread = new Thread(new ThreadStart(ThreadProc));

            // Set Thread CurrentUICulture to the current UI culture, so ResourceManager will supply the
            // correct cultural information
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

            // These flags and counters are reset before the thread starts, so a previous run's
            // cancel request or totals never leak into this run.
            _isRunning = true;
            _askedToCancel = false;
            _totalFileProcessed = 0;
            _totalFileFailed = 0;

            string msg = string.Format(
                Resources.BatchImageProcess_TaskStarts, DateTime.Now);

            _host.ReportMessage(msg);

            // The start message is reported before the thread starts so it always precedes any
            // progress or error output from the worker.
            thread.Start();

            return true;
        }

        /// <summary>
        /// Gets whether the process is running.
        /// </summary>
        public bool IsRunning
        {
            get { return _isRunning; }
        }

        /// <summary>
        /// Runs on the worker thread. Cancellation is checked only between files, so a file already
        /// being processed finishes before CancelTask runs. Cancel and completion are mutually
        /// exclusive: cancelling returns before CompleteTask.
        /// </summary>
        protected virtual void ThreadProc()
        {
            _timeStart = DateTime.UtcNow;

            foreach (FileInfo item in _sourceImageFinder)
            {
                // Check if user asked to cancel
                if (_askedToCancel)
                {
                    CancelTask();
                    return;
                }

                // Update progress
                _host.IncreaseProgress();

                // A null entry from the finder still counts toward progress but is neither
                // processed nor counted as succeeded or failed.
                if (item != null)
                {
                    // Get some info about the file
                    string msg = string.Format(Resources.BatchImageProcess_Processing,
                        item.FullName);

                    // Show progress in thread safe way
                    _host.ShowProgressMessage(msg);

                    SourceImageFileInfo imageFileInfo = ParseFileInfo(item);

                    // If the output subfolder cannot be created the file is skipped without
                    // touching either counter; the reason is reported by ValidateOutputSubFolder
                    // instead.
                    if (ValidateOutputSubFolder(imageFileInfo.SubFolder))
                    {
                        string errMessage;

                        // Process image
                        if (ProcessImageFile(item, imageFileInfo, out errMessage))
                        {
                            _totalFileProcessed++;
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine(string.Format(
                                Resources.BatchImageProcess_ErrorHandling,
                                item.FullName));
                            sb.AppendLine(errMessage);

                            _host.ReportError(sb.ToString());

                            _totalFileFailed++;
                        }
                    }
                }
            }

            _timeFinish = DateTime.UtcNow;
            CompleteTask();
        }

        protected virtual bool IsImageTypeSupported(ImageType type)
        {
            bool isSupported = false;

            if (type == ImageType.Bmp ||
                type == ImageType.Jpg ||
                type == ImageType.Png)
            {
                isSupported = true;
            }

            return isSupported;
        }

        // Precondition of process. e.g. check if directories existing. 
        // prepare output folder
        private bool PrepareTask()
        {
            bool isOK = false;

            _host.ShowProgressMessage(Resources.BatchImageProcess_SearchingFiles);

            try
            {
                // Validate source folder
                if (!Directory.Exists(SourceFolder))
                {
                    LogHelper.ShowError(string.Format(
                        Resources.BatchImageProcess_FolderNotExisting, SourceFolder));

                    return false;
                }

                // Create output folder if it doesn't exist
                if (!Directory.Exists(OutputFolder))
                {
                    Directory.CreateDirectory(OutputFolder);
                }

                // Search image files in source folder, subfolders too
                _sourceImageFinder.ConfigSettings(SourceImageFormat, SourceFolder);
                _sourceImageFinder.Search();

                // An empty search is treated as failure so the thread is never started with
                // nothing to do.
                if (_sourceImageFinder.Count <= 0)
                {
                    UtilMsgBox.ShowWarningMsg(Resources.BatchImageProcess_NotImageFiles);
                    return false;
                }

                isOK = true;
            }
            catch (Exception exception)
            {
                LogHelper.ShowError(exception);
            }

            // Skipped on the early returns above, so the searching message is only cleared on
            // success or exception.
            _host.ClearProgressMessage();

            return isOK;
        }

        private bool ValidateOutputSubFolder(string subFolder)
        {
            string subDirPath = Path.Combine(OutputFolder, subFolder);

            if (Directory.Exists(subDirPath))
                return true;

            bool ret = false;

            // Create the directory, pay attention that subDirPath path could
            // contain sub paths e.g. part1/part2
            try
            {
                Directory.CreateDirectory(subDirPath);
                ret = true;
            }
            catch (Exception e)
            {
                string msg = string.Format(
                    Resources.BatchImageProcess_CannotCreateFolder, subDirPath);

                _host.ReportException(msg, e);
            }

            return ret;
        }

        private SourceImageFileInfo ParseFileInfo(FileInfo item)
        {
            // Assumes every found file lies under SourceFolder. For source "C:\in" and directory
            // "C:\in\a\b" the prefix cut gives "\a\b", then the leading separator is removed to
            // give "a\b". Files directly in the source folder get an empty subfolder.
            int prefixLen = SourceFolder.Length;

            string dirName = item.DirectoryName;
            string subDir = String.Empty;

            if (dirName.Length > prefixLen)
            {
                subDir = dirName.Remove(0, prefixLen);
            }

            // Needed because SourceFolder may or may not end with a separator; with a leading
            // separator Path.Combine in ValidateOutputSubFolder would treat the subfolder as
            // rooted and ignore OutputFolder.
            if (subDir.StartsWith(Path.DirectorySeparatorChar.ToString()))
            {
                subDir = subDir.Remove(0, 1);
            }

            SourceImageFileInfo info = new SourceImageFileInfo()
            {
                SubFolder = subDir,
                FileName = Path.GetFileNameWithoutExtension(item.FullName),
                ImageType = UtilAppImage.GetImageType(item.FullName),
            };

            return info;
        }

        // Some works should be done when process is cancelled
        private void CancelTask()
        {
            _isRunning = false;

            _host.ReportMessage(Resources.BatchImageProcess_TaskCanceled);
            _host.OnTaskCanceled();
        }

        // Some works should be done when process completed
        private void CompleteTask()
        {
            _isRunning = false;

            StringBuilder sb = new StringBuilder();

            // Measured in UTC so a local clock change during the run does not distort the elapsed
            // time; the displayed finish time uses local time.
            TimeSpan ts = _timeFinish.Subtract(_timeStart);

            sb.AppendLine(string.Format(Resources.BatchImageProcess_TaskComplets,
                DateTime.Now, UtilFormatedText.TimeSpanToString(ts)));

            sb.AppendLine(string.Format(Resources.BatchImageProcess_TotalSucceeds, _totalFileProcessed));

            // The failure line appears only when at least one file failed.
            if (_totalFileFailed > 0)
            {
                sb.AppendLine(string.Format(Resources.BatchImageProcess_TotalFails, _totalFileFailed));
            }

            _host.ReportMessage(sb.ToString());
            _host.OnTaskCompleted();
        }
    }
}
