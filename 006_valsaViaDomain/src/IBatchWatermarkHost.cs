/*
 * Callbacks a batch watermark task uses to report errors, exceptions and messages, drive a
 * progress display, and signal completion or cancellation.
 */
using System;
using System.Windows.Forms;
using valsaVia;

namespace valsaVia.Domain
{
	/// <summary>
	/// 宿主接口
	/// </summary>
	interface IBatchWatermarkHost
	{
		void ReportError(string msg);
		void ReportException(string msg, Exception ex);
		void ReportMessage(string msg);
		void ShowProgressMessage(string msg);
		void ClearProgressMessage();
		void InitProgress(int max);
        void IncreaseProgress();
		void OnTaskCompleted();
		void OnTaskCanceled();
	}
}
