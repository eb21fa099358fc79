using System;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Tests.Domain
{
    /// <summary>
    /// Records what the program would show in an error dialog, so a failure fails the test instead of
    /// waiting for a click.
    /// </summary>
    internal class RecordingLogger : ILogger
    {
        public readonly List<string> Errors = new List<string>();
        public void LogError(Exception ex) { Errors.Add(ex.ToString()); }
        public void SilentLogError(Exception ex) { Errors.Add(ex.ToString()); }
        public void ShowError(Exception ex) { Errors.Add(ex.ToString()); }
        public void ShowError(string strErrorMsg) { Errors.Add(strErrorMsg); }
        public void ShowError(string strErrorMsg, Exception ex) { Errors.Add(strErrorMsg + ": " + ex); }
    }
}
