/*
 * Edits brightness and contrast with two sliders. Init loads them from the display settings, and
 * GetData writes them into whatever adjustment object the caller passes.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Brightness and contrast of the image (-100 to 100 each).
    /// </summary>
    internal class FormImageBrightnessContrast : SettingsDialogBase
    {
        private readonly TrackBar _brightness;
        private readonly TrackBar _contrast;

        public FormImageBrightnessContrast()
            : base(Properties.Resources.FormImageBrightnessContrast_Title)
        {
            _brightness = AddRow(Properties.Resources.FormImageBrightnessContrast_Brightness, Slider(-100, 100));
            _contrast = AddRow(Properties.Resources.FormImageBrightnessContrast_Contrast, Slider(-100, 100));
        }

        public void Init(ImageDisplaySettings settings)
        {
            BrightnessContrastAdjustment data = settings.BrightnessContrastAdjustment;
            // TrackBar.Value throws outside its range, so stored values are clamped first; a
            // stored 150 shows as 100.
            _brightness.Value = Math.Max(-100, Math.Min(100, data.Brightness));
            _contrast.Value = Math.Max(-100, Math.Min(100, data.Contrast));
        }

        public void GetData(BrightnessContrastAdjustment data)
        {
            data.Brightness = _brightness.Value;
            data.Contrast = _contrast.Value;
        }
    }
}
