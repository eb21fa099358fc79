/*
 * Converts lengths between inches, feet, millimetres, centimetres, metres and screen pixels, and
 * angles between degrees and radians. Pixel conversions always pass through inches: a length
 * becomes inches and is multiplied by dpi, and a pixel count is divided by dpi and then scaled
 * into the target unit. ConvertDisplayUnit picks the route. Equal units come back unchanged, and a
 * pixel source or target goes to the pixel helpers. Any other pair is scaled through metres using
 * GetMultiplierForUnit. All members are static and keep no state.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UnitConverter
    {
        private const double MMPerInch = 25.4;
        private const double CMPerInch = 2.54;
        private const double MPerInch = 0.0254;
        /// <summary>
        /// Reciprocal of MMPerInch, so multiplying by it is the same as dividing by 25.4; the CM
        /// and M constants below pair up the same way.
        /// </summary>
        private const double InchPerMM = 0.03937007874015748;
        private const double InchPerCM = 0.3937007874015748;
        private const double InchPerM = 39.37007874015748;
        private const double InchPerFoot = 12.0;

        public static double Degree2Radian(double degree)
        {
            return degree * (Math.PI / 180.0);
        }

        public static double Radian2Degree(double radian)
        {
            return radian * (180.0 / Math.PI);
        }

        public static double Inch2MM(double value)
        {
            return value * UnitConverter.MMPerInch;
        }

        public static double Inch2CM(double value)
        {
            return value * UnitConverter.CMPerInch;
        }

        public static double MM2Inch(double value)
        {
            return value * UnitConverter.InchPerMM;
        }

        public static double CM2Inch(double value)
        {
            return value * UnitConverter.InchPerCM;
        }

        /// <summary>
        /// Treats value as hundredths of an inch: 100 gives 100 × 25.4 / 100 = 25.4 mm.
        /// </summary>
        public static double HundrededInch2MM(double value)
        {
            return value * UnitConverter.MMPerInch / 100.0;
        }

        /// <summary>
        /// Inverse of HundrededInch2MM: 25.4 mm gives 25.4 × (1 / 25.4) × 100 = 100.
        /// </summary>
        public static double MM2HundrededInch(double value)
        {
            return value * UnitConverter.InchPerMM * 100.0;
        }

        //convert other system to pixel
        public static int DisplayUnitToIntPixel(DisplayUnit srcUnit, double dpi, double value)
        {
            // Starts as the input, so PixelUnit and any unlisted unit fall through the switch and
            // are returned as-is, only rounded.
            double dblResult = value;

            switch (srcUnit)
            {
                case DisplayUnit.InchUnit:
                    // Inches need only the dpi factor; the other units are first turned into
                    // inches. For example, 2.5 mm at 96 dpi gives 2.5 × 0.03937 × 96 ≈ 9.45.
                    dblResult = value * dpi;
                    break;
                case DisplayUnit.FeetUnit:
                    dblResult = value * UnitConverter.InchPerFoot * dpi;
                    break;
                case DisplayUnit.MillimeterUnit:
                    dblResult = value * UnitConverter.InchPerMM * dpi;
                    break;
                case DisplayUnit.CentimeterUnit:
                    dblResult = value * UnitConverter.InchPerCM * dpi;
                    break;
                case DisplayUnit.MeterUnit:
                    dblResult = value * UnitConverter.InchPerM * dpi;
                    break;
                default:
                    break;
            }
            // Adds 0.5 before the truncating cast so positive results round half up: 9.45 becomes
            // 9.95 and truncates to 9, while 9.5 would give 10.
            return (int)(dblResult + 0.5);
        }

        public static double DisplayUnitToPixel(DisplayUnit srcUnit, double dpi, double value)
        {
            // Same unit handling as DisplayUnitToIntPixel but keeps the fraction, e.g. 1 cm at 96
            // dpi gives about 37.795 pixels.
            double dblResult = value;

            switch (srcUnit)
            {
                case DisplayUnit.InchUnit:
                    dblResult = value * dpi;
                    break;
                case DisplayUnit.FeetUnit:
                    dblResult = value * UnitConverter.InchPerFoot * dpi;
                    break;
                case DisplayUnit.MillimeterUnit:
                    dblResult = value * UnitConverter.InchPerMM * dpi;
                    break;
                case DisplayUnit.CentimeterUnit:
                    dblResult = value * UnitConverter.InchPerCM * dpi;
                    break;
                case DisplayUnit.MeterUnit:
                    dblResult = value * UnitConverter.InchPerM * dpi;
                    break;
                default:
                    break;
            }
            return dblResult;
        }

        public static double PixelToDisplayUnit(DisplayUnit destUnit, double dpi, double value)
        {
            // Divides by dpi first to get inches and then scales into the target unit: 96 px at 96
            // dpi is 1 inch, which is 25.4 mm. A dpi of zero yields infinity or NaN, not an
            // exception, because this is double division.
            double dblResult = value;

            switch (destUnit)
            {
                case DisplayUnit.InchUnit:
                    dblResult = value / dpi;
                    break;
                case DisplayUnit.FeetUnit:
                    dblResult = value / (dpi * UnitConverter.InchPerFoot);
                    break;
                case DisplayUnit.MillimeterUnit:
                    // Feet divide by 12, but the metric units multiply by their per-inch factors.
                    dblResult = value / dpi * UnitConverter.MMPerInch;
                    break;
                case DisplayUnit.CentimeterUnit:
                    dblResult = value / dpi * UnitConverter.CMPerInch;
                    break;
                case DisplayUnit.MeterUnit:
                    dblResult = value / dpi * UnitConverter.MPerInch;
                    break;
                default:
                    break;
            }
            return dblResult;
        }

        public static double InchToDisplayUnit(DisplayUnit destUnit, double dpi, double value, bool integerPixel = true)
        {
            // InchUnit has no case of its own, so the default returns the value unchanged; dpi is
            // read only for PixelUnit.
            double dblResult = value;

            switch (destUnit)
            {
                case DisplayUnit.FeetUnit:
                    dblResult = value / UnitConverter.InchPerFoot;
                    break;
                case DisplayUnit.MillimeterUnit:
                    dblResult = value * UnitConverter.MMPerInch;
                    break;
                case DisplayUnit.CentimeterUnit:
                    dblResult = value * UnitConverter.CMPerInch;
                    break;
                case DisplayUnit.MeterUnit:
                    dblResult = value * UnitConverter.MPerInch;
                    break;
                case DisplayUnit.PixelUnit:
                    // integerPixel chooses between the rounded and the fractional pixel helpers,
                    // both fed the value as inches.
                    if (integerPixel)
                    {
                        dblResult = DisplayUnitToIntPixel(DisplayUnit.InchUnit, dpi, value);
                    }
                    else
                    {
                        dblResult = DisplayUnitToPixel(DisplayUnit.InchUnit, dpi, value);
                    }
                    break;
                default:
                    break;
            }
            return dblResult;
        }

        public static int InchToPixels(double dpi, double value)
        {
            return UnitConverter.DisplayUnitToIntPixel(DisplayUnit.InchUnit, dpi, value);
        }

        /// <summary>
        /// The equality test comes first, so pixel to pixel is never scaled. integerPixel matters
        /// only when the target is pixels; a pixel source always yields a fractional result.
        /// </summary>
        public static double ConvertDisplayUnit(DisplayUnit srcUnit, DisplayUnit destUnit, double dpi, double value,
                                                bool integerPixel = true)
        {
            if (srcUnit == destUnit)
            {
                return value;
            }

            if (srcUnit == DisplayUnit.PixelUnit)
            {
                return PixelToDisplayUnit(destUnit, dpi, value);
            }

            if (destUnit == DisplayUnit.PixelUnit)
            {
                if (integerPixel)
                {
                    return DisplayUnitToIntPixel(srcUnit, dpi, value);
                }
                return DisplayUnitToPixel(srcUnit, dpi, value);
            }

            // Both non-pixel units are expressed in metres, so 2 feet to centimetres is 2 × 0.3048
            // / 0.01 = 60.96.
            double dblMulitplierSrcUnit = UnitConverter.GetMultiplierForUnit(srcUnit);
            double dblMulitplierDestUnit = UnitConverter.GetMultiplierForUnit(destUnit);
            return (value * dblMulitplierSrcUnit / dblMulitplierDestUnit);
        }

        /// <summary>
        /// Returns metres per one unit. PixelUnit and any unlisted unit get 1.0, the same as a
        /// metre.
        /// </summary>
        public static double GetMultiplierForUnit(DisplayUnit unit)
        {
            double vbMultiplier = 1.0;
            switch (unit)
            {
                case DisplayUnit.InchUnit:
                    vbMultiplier = UnitConverter.MPerInch;
                    break;
                case DisplayUnit.FeetUnit:
                    vbMultiplier = 0.3048;
                    break;
                case DisplayUnit.MillimeterUnit:
                    vbMultiplier = 0.001;
                    break;
                case DisplayUnit.CentimeterUnit:
                    vbMultiplier = 0.01;
                    break;
                case DisplayUnit.MeterUnit:
                    vbMultiplier = 1.0;
                    break;
            }
            return vbMultiplier;
        }
    }
}
