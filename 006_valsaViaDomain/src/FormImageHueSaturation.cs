/*
 * Edits hue, saturation and lightness with three sliders. Init loads them from the display
 * settings, and GetData writes them into the adjustment object it is given.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Hue (-180 to 180 degrees), saturation and lightness (-100 to 100) of the image.
    /// </summary>
    internal class FormImageHueSaturation : SettingsDialogBase
    {
        private readonly TrackBar _hue;
        private readonly TrackBar _saturation;
        private readonly TrackBar _lightness;

        public FormImageHueSaturation()
            : base(Properties.Resources.FormImageHueSaturation_Title)
        {
            _hue = AddRow(Properties.Resources.FormImageHueSaturation_Hue, Slider(-180, 180));
            _saturation = AddRow(Properties.Resources.FormImageHueSaturation_Saturation, Slider(-100, 100));
            _lightness = AddRow(Properties.Resources.FormImageHueSaturation_Lightness, Slider(-100, 100));
        }

        public void Init(ImageDisplaySettings settings)
        {
            HueSaturationAdjustment data = settings.HueSaturationAdjustment;
            // TrackBar.Value throws outside its range, so hue is clamped to the slider's own
            // bounds of -180..180: 200 becomes 180, and -270 becomes -180.
            _hue.Value = Math.Max(_hue.Minimum, Math.Min(_hue.Maximum, data.Hue));
            // Saturation and lightness are clamped to the literal -100..100 that their sliders
            // were created with.
            _saturation.Value = Math.Max(-100, Math.Min(100, data.Saturation));
            _lightness.Value = Math.Max(-100, Math.Min(100, data.Lightness));
        }

        public void GetData(HueSaturationAdjustment data)
        {
            data.Hue = _hue.Value;
            data.Saturation = _saturation.Value;
            data.Lightness = _lightness.Value;
        }
    }
}
