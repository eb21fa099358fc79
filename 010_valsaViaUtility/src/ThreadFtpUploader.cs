/*
 * Uploads one local file over FTP on a separate thread. Progress is reported through an
 * IProgressUpdater and the outcome through an optional IThreadTaskHost. StartTransfer stores the
 * connection, source path and destination name, then Start launches ThreadProc, which copies the
 * file in _szBuffer-sized chunks into the FTP request stream. The host may cancel before each
 * chunk and then receives UserCanceled, Success or Exception. A caught exception is kept for
 * GetError. Host is read on the worker thread; while it is null, no cancel check or completion
 * call happens.
 */
using System;
using System.Threading;
using System.Net;
using System.IO;
using valsaVia.Interface;


namespace valsaVia.Utility
{
    public class ThreadFtpUploader : FtpUploader, IThreadTaskWorker
    {
        IProgressUpdater _prgUpdater;
        FtpConnectionInfo _connInfo;
        string _fileSrc;
        string _nameFileDest;
        Exception _lastException;
        /// <summary>
        /// volatile, so a thread polling IsRunning sees the worker's writes.
        /// </summary>
        volatile bool _isRunning;

        IThreadTaskHost _host = null;

        #region IThreadWorker Members

        public ThreadFtpUploader(IProgressUpdater prgUpdater)
        {
            _prgUpdater = prgUpdater;
        }

        // 启动执行线程
        public void Start()
        {
            Thread thread = new Thread(new ThreadStart(ThreadProc));
            // Copies the caller's UI culture, so status strings loaded from Properties.Resources
            // are localized as on the calling thread.
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            // Set before the thread starts, so IsRunning already reads true when Start returns.
            _isRunning = true;
            thread.Start();
        }

        public bool IsRunning
        {
            get { return _isRunning; }
        }

        public IThreadTaskHost Host
        {
            set { _host = value; }
        }

        // 获取执行错误信息
        public void GetError(out Exception exception)
        {
            // Only the catch block sets this, so a later successful run does not clear an earlier
            // exception.
            exception = _lastException;
        }

        #endregion

        #region public methods

        public void StartTransfer(FtpConnectionInfo connInfo, string fileSrc, string nameFileDest)
        {
            _connInfo = connInfo;
            _fileSrc = fileSrc;
            _nameFileDest = nameFileDest;

            Start();
        }

        #endregion

        #region Privates
        void ThreadProc()
        {
            TransferFile();
            // InformTaskCompletenessToHost has already cleared the flag before its callback ran.
            // This line repeats that.
            _isRunning = false;
        }

        void TransferFile()
        {
            byte[] buffer = new byte[_szBuffer];
            int len;
            bool bHasUserCancelTask = false;
            try
            {
                FtpWebRequest request = CreateFtpRequest(_connInfo, _nameFileDest);

                FileInfo fi = new FileInfo(_fileSrc);

                using (FileStream fileStm = fi.OpenRead())
                {
                    _prgUpdater.ShowStatus(Properties.Resources.ThreadFtpUploader_Connecting);
                    using (Stream requestStm = request.GetRequestStream())
                    {
                        // Max is the chunk count rounded up. A 10,000-byte file with a 4,096-byte
                        // buffer gives (10000+4095)/4096 = 3, matching one Increase per chunk. An
                        // empty file gives 0 and skips the loop.
                        _prgUpdater.Max = (int)((fileStm.Length + _szBuffer - 1) / _szBuffer);
                        _prgUpdater.ShowStatus(Properties.Resources.ThreadFtpUploader_Uploading);
                        len = fileStm.Read(buffer, 0, _szBuffer);
                        while (len > 0)
                        {
                            if (_host != null)
                            {
                                // Cancellation is checked only between chunks, so a chunk already
                                // read is written before the next check.
                                if (!_host.CanContinue())
                                {
                                    InformTaskCompletenessToHost(TaskResult.UserCanceled);
                                    bHasUserCancelTask = true;
                                    break;
                                }
                            }

                            requestStm.Write(buffer, 0, len);
                            _prgUpdater.Increase();

                            len = fileStm.Read(buffer, 0, _szBuffer);
                        }
                        
                    }
                }
                // Success is reported only after both streams are disposed, and never after a
                // cancel, which has already notified the host.
                if (!bHasUserCancelTask)
                {
                    InformTaskCompletenessToHost(TaskResult.Success);
                }
            }
            catch (Exception ex)
            {
                // Any failure while making the request, opening, connecting or writing is kept for
                // GetError. The host callback runs on the worker thread, not the UI thread.
                _lastException = ex;
                InformTaskCompletenessToHost(TaskResult.Exception);
            }
        }

        void InformTaskCompletenessToHost(TaskResult result)
        {
            _isRunning = false;
            if (_host != null)
            {
                _host.AsyncTaskCompleted(result);
            }
        }

        #endregion
    }
}
