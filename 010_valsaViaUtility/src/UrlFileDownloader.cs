/*
 * Downloads a URI to a local file through a WebClient from NetworkHelper and reports progress,
 * completion or failure to an IProgressTaskHost. Start sets the state and launches
 * DownloadFileAsync. The WebClient events then update State and call the host, so Host must be
 * assigned before Start. _syncObject guards _state and _client, which are touched both by callers
 * and by the event handlers. Cancel asks the running client to stop, which ends in the completion
 * handler.
 */
using System;
using System.Net;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility.Properties;

namespace valsaVia.Utility
{
	public class UrlFileDownloader : IProgressTask, IDisposable
	{
		#region constructor
		public UrlFileDownloader(Uri url, string downloadToFile)
		{
			_url = url;
			_downloadToFile = downloadToFile;
			_syncObject = new object();
		}

		#endregion

		#region private member
		protected IProgressTaskHost _host;
		protected TaskState _state;

		protected object _syncObject;
		protected Uri _url;
		protected string _downloadToFile;
		/// <summary>
		/// Keeps the error from the last completion event. A cancelled download leaves it null.
		/// </summary>
		protected Exception _exception;

		protected WebClient _client;
		#endregion

		#region IDisposable
		private bool _disposed;
		~UrlFileDownloader()
		{
			Dispose(false);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				// The finalizer path skips this block, so the client is disposed only through
				// Dispose().
				lock (_syncObject)
				{
					if (_client != null)
					{
						_client.Dispose();
						_client = null;
					}
				}
			}

			_disposed = true;

		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		public void Start()
		{
			try
			{
				// RUNNING is set before the download is launched. A synchronous failure while
				// starting sets FAIL and is rethrown, while failures during transfer arrive
				// through client_DownloadFileCompleted.
				this.State = TaskState.RUNNING;
				this.StartDownload();

			}
			catch
			{
				this.State = TaskState.FAIL;
				throw;
			}

		}

		public void Cancel()
		{
			lock(_syncObject)
			{
				if (_client != null)
				{
					// CancelAsync leads to DownloadFileCompleted with Cancelled set, which marks
					// the task FAIL and calls OnProgressCanceled. Before Start there is no client,
					// and nothing happens.
					_client.CancelAsync();
				}
			}
		}

		#region IProgressTask Member

		
		public IProgressTaskHost Host
		{
			get { return _host; }
			set { _host = value; }
		}

		public TaskState State
		{
			get
			{
				TaskState rValue;
				lock(_syncObject)
				{
					rValue = _state;
				}

				return rValue;
			}
			set
			{
				lock(_syncObject)
				{
					_state = value;
				}
			}
		}

		public bool IsRunning
		{
			// Reads through State, so the check takes the same lock as the writers.
			get { return this.State == TaskState.RUNNING; }
		}

		#endregion

		#region non-public

		private void CheckWebClient()
		{
			if (_client != null)
			{
				// The handlers are removed before disposing so the old client's events no longer
				// reach this instance. A fresh client is created each time, so Start can run
				// again.
				_client.DownloadProgressChanged -= client_DownloadProgressChanged;
				_client.DownloadFileCompleted -= client_DownloadFileCompleted;
				_client.Dispose();
			}

			_client = NetworkHelper.CreateWebClient();
		}

		private void StartDownload()
		{
			lock(_syncObject)
			{
				// Runs under the lock so Cancel and Dispose never see a client that is half
				// replaced.
				this.CheckWebClient();
				_client.DownloadProgressChanged += client_DownloadProgressChanged;

				// Both handlers are attached before DownloadFileAsync, so no progress or
				// completion event is missed.
				_client.DownloadFileCompleted += client_DownloadFileCompleted;

				_client.DownloadFileAsync(this._url, _downloadToFile);
			}
		}

		void client_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			try
			{
				_exception = e.Error;
				// Success needs both no error and no cancellation. An error and a cancel both end
				// as FAIL and are reported to the host as cancelled.
				if (_exception == null && e.Cancelled == false)
				{
					State = TaskState.Completed;
					_host.OnProgressCompleted();
				}
				else
				{
					State = TaskState.FAIL;
					_host.OnProgressCanceled();
				}
			}
			catch (Exception ex)
			{
				// Exceptions from the host are caught and shown. If _host is not a Control, the as
				// cast passes null as the owner.
				LogHelper.ShowError(_host as Control, ex);
			}
		}

		void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			try
			{
				// The status line shows bytes received so far through the resource format string,
				// next to WebClient's own ProgressPercentage.
				String strBytes = UtilByteConvert.ToString(e.BytesReceived, 2);
				String strStatus = String.Format(Resources.UrlFileDownloader_Status, strBytes);
				this._host.OnUpdateProgress(e.ProgressPercentage, strStatus);
			}
			catch (Exception ex)
			{
				LogHelper.ShowError(_host as Control, ex);
			}
		}

		#endregion
	}

}
