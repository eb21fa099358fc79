using valsaVia.Controls;
using valsaVia.Interface;
using valsaVia.Tests.Domain;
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
