using System;
using System.Collections.Generic;
using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Utility;
using Xunit;
using static valsaVia.Tests.Controls.PropertyDialogHarness;

namespace valsaVia.Tests.Controls
{
    /// <summary>
    /// The stamp dialog's line settings are made and disposed with each dialog; a later change of
    /// the shared dash list (Dash Styles > OK) must not reach their disposed dash button.
    /// </summary>
    public class DashListAfterDisposedSettingsTests
    {
        private class RecordingLogger : ILogger
        {
            public readonly List<string> Errors = new List<string>();
            public void LogError(Exception ex) { Errors.Add(ex.ToString()); }
            public void SilentLogError(Exception ex) { Errors.Add(ex.ToString()); }
            public void ShowError(Exception ex) { Errors.Add(ex.ToString()); }
            public void ShowError(string strErrorMsg) { Errors.Add(strErrorMsg); }
            public void ShowError(string strErrorMsg, Exception ex) { Errors.Add(strErrorMsg + ": " + ex); }
        }

        [Fact]
        public void ChangedDashListAfterDisposedLineSettingsShowsNoError()
        {
            ILogger previous = LogHelper.GetLogger();
            RecordingLogger logger = new RecordingLogger();
            LogHelper.Init(logger);
            try
            {
                Dashes dashes = new Dashes();
                using (UCLineSettings line = new UCLineSettings())
                    line.Init(null, null, dashes, null, null);
                dashes.AddItem(new DashDef("5 3", 0));
                dashes.TriggerEvent_DataChanged();
                Assert.Empty(logger.Errors);
            }
            finally
            {
                LogHelper.Init(previous);
            }
        }
    }
}
