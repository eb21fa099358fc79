/*
 * Measurement units numbered from Pixel at 0, the default value; the names after QuarterInch are
 * aliases.
 */
namespace valsaVia.Interface
{
    public enum DisplayUnit
    {
        Pixel,
        Millimeter,
        Centimeter,
        Meter,
        Inch,
        Foot,
        HalfInch,
        QuarterInch,
        PixelUnit = Pixel,
        MillimeterUnit = Millimeter,
        /// <summary>
        /// Mm and Cm are short aliases, and FeetUnit aliases Foot.
        /// </summary>
        Mm = Millimeter,
        CentimeterUnit = Centimeter,
        Cm = Centimeter,
        MeterUnit = Meter,
        InchUnit = Inch,
        FeetUnit = Foot,
    }
}
