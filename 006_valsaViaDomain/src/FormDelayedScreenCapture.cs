/*
 * A settings dialog with one numeric row that loads a capture delay in seconds from
 * DelayedCaptureSettings through SetData and writes the chosen whole number back through GetData.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// The delay (seconds) before a delayed screen capture.
    /// </summary>
    internal class FormDelayedScreenCapture : SettingsDialogBase
    {
        private readonly NumericUpDown _seconds;

        public FormDelayedScreenCapture()
            : base(Properties.Resources.FormDelayedScreenCapture_Title)
        {
            _seconds = AddRow(Properties.Resources.FormDelayedScreenCapture_Delay, Number(1, 3600));
        }

        public void SetData(DelayedCaptureSettings data)
        {
            // The control takes only 1 to 3600, so the stored value goes through Clamp first.
            _seconds.Value = Clamp(_seconds, data.DelayedSeconds);
        }

        public void GetData(DelayedCaptureSettings data)
        {
            data.DelayedSeconds = (int)_seconds.Value;
        }
    }
}
