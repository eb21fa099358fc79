/*
 * Declares the callbacks a task uses to report errors, exceptions and messages, show progress
 * text, set up and step a progress count, and signal completion or cancellation.
 */
using System;

namespace valsaVia.Interface
{
    public interface ITaskHost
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
