/*
 * Error reporting for exceptions and messages: LogError and SilentLogError take an exception,
 * while ShowError takes an exception, a message or both.
 */
using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Logger for handling exceptions
    /// </summary>
    public interface ILogger
    {
        void LogError(Exception ex);        
        void SilentLogError(Exception ex);
        void ShowError(Exception ex);        
        void ShowError(string strErrorMsg);
        void ShowError(string strErrorMsg, Exception ex);
    }
}
