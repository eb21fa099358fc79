/*
 * Edits the batch conversion's output width, height and JPEG quality in whole-number spin boxes.
 * SetData copies an ExportImageOptions into them, and GetData copies them back.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Output size (0: the source's size; one side alone keeps the proportions) and JPEG
    /// quality of the batch conversion.
    /// </summary>
    internal class FormImageConversionOptions : SettingsDialogBase
    {
        private readonly NumericUpDown _width;
        private readonly NumericUpDown _height;
        private readonly NumericUpDown _quality;

        public FormImageConversionOptions()
            : base(Properties.Resources.FormImageConversionOptions_Title)
        {
            _width = AddRow(Properties.Resources.FormImageConversionOptions_Width, Number(0, 100000));
            _height = AddRow(Properties.Resources.FormImageConversionOptions_Height, Number(0, 100000));
            _quality = AddRow(Properties.Resources.Dialog_JpegQuality, Number(0, 100));
        }

        public void SetData(ExportImageOptions data)
        {
            // NumericUpDown.Value throws outside Minimum..Maximum, so each stored value first goes
            // through Clamp with its own control.
            _width.Value = Clamp(_width, data.ImageWidth);
            _height.Value = Clamp(_height, data.ImageHeight);
            _quality.Value = Clamp(_quality, data.JpegImageQuality);
        }

        public void GetData(ExportImageOptions data)
        {
            // Width and height range over 0..100000 and quality over 0..100, and the decimal spin
            // values convert to int on the way back.
            data.ImageWidth = (int)_width.Value;
            data.ImageHeight = (int)_height.Value;
            data.JpegImageQuality = (int)_quality.Value;
        }
    }
}
