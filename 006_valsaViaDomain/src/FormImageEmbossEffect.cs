/*
 * Edits the emboss light angle, strength and grey level in spin boxes. Init reads the current
 * emboss settings, and GetData writes the values back.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The emboss effect of the image: its light angle, strength and grey level.
    /// </summary>
    internal class FormImageEmbossEffect : SettingsDialogBase
    {
        private readonly NumericUpDown _angle;
        private readonly NumericUpDown _strength;
        private readonly NumericUpDown _greyLevel;

        public FormImageEmbossEffect()
            : base(Properties.Resources.FormImageEmbossEffect_Title)
        {
            _angle = AddRow(Properties.Resources.FormImageEmbossEffect_Angle, Number(0, 360, 1));
            // Strength starts at 1, so it is never written back as 0; grey level covers the byte
            // range 0..255.
            _strength = AddRow(Properties.Resources.FormImageEmbossEffect_Strength, Number(1, 100));
            _greyLevel = AddRow(Properties.Resources.FormImageEmbossEffect_GreyLevel, Number(0, 255));
        }

        public void Init(ImageDisplaySettings settings)
        {
            EmbossSettings data = settings.EmbossSettings;
            _angle.Value = Clamp(_angle, data.Angle);
            _strength.Value = Clamp(_strength, data.Strength);
            _greyLevel.Value = Clamp(_greyLevel, data.GreyLevel);
        }

        public void GetData(EmbossSettings data)
        {
            // Accepting the dialog always switches the effect on, whatever UseEmboss held before.
            // The angle stays a double, and the other two become int.
            data.UseEmboss = true;
            data.Angle = (double)_angle.Value;
            data.Strength = (int)_strength.Value;
            data.GreyLevel = (int)_greyLevel.Value;
        }
    }
}
