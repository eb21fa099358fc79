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
            : base("Conversion Options")
        {
            _width = AddRow("Width (0: original):", Number(0, 100000));
            _height = AddRow("Height (0: original):", Number(0, 100000));
            _quality = AddRow("JPEG quality:", Number(0, 100));
        }

        public void SetData(ExportImageOptions data)
        {
            _width.Value = Clamp(_width, data.ImageWidth);
            _height.Value = Clamp(_height, data.ImageHeight);
            _quality.Value = Clamp(_quality, data.JpegImageQuality);
        }

        public void GetData(ExportImageOptions data)
        {
            data.ImageWidth = (int)_width.Value;
            data.ImageHeight = (int)_height.Value;
            data.JpegImageQuality = (int)_quality.Value;
        }
    }
}
