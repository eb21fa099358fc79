using System;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Turns a distance in a length unit into pixels through the image's resolution (DPI).
    /// </summary>
    internal class FormConvertDPIDistanceToPixels : FormConvertSpatialDistanceToPixels
    {
        private const double MetersPerInch = 0.0254;
        private readonly double _dpi;

        public FormConvertDPIDistanceToPixels(ImageLengthScaleInfo scaleInfo, LengthUnitSettings units, int precision, double dpi, bool showPixels)
            : base(Properties.Resources.FormConvertDPIDistanceToPixels_Title, scaleInfo, units, precision, showPixels)
        {
            _dpi = dpi;
        }

        protected override double MetersPerPixel
        {
            get { return _dpi > 0 ? MetersPerInch / _dpi : 0; }
        }
    }
}
