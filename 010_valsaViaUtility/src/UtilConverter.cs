/*
 * Converts between strings and numbers, booleans, points, sizes, rectangles and dates, in two
 * families. Methods ending in E use the invariant culture, so their text is the same on every
 * machine and can be read back; the others use the current culture and are meant for display.
 * Every string-to-number parser here swallows the conversion exception and returns 0 instead. The
 * point, size and rectangle readers accept the "(a, b)" text written by the matching ToStringE
 * methods.
 */
using System;
using System.Drawing;

namespace valsaVia.Utility
{
    public class UtilConverter
    {
        /// <summary>
        /// Parses with the current culture's number format; text that does not convert yields 0, so
        /// a result of 0 cannot tell "0" from bad input.
        /// </summary>
        public static int ToInt32(string str)
        {
            int rval = 0;
            try
            {
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                rval = System.Convert.ToInt32(str, culture);
            }
            catch { }

            return rval;
        }

        public static UInt32 ToUInt32(string str)
        {
            UInt32 rval = 0;
            try
            {
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                rval = System.Convert.ToUInt32(str, culture);
            }
            catch { }

            return rval;
        }

        /// <summary>
        /// Same as ToInt32 but with invariant formatting, so it reads back what ToStringE(int)
        /// wrote on any machine. Convert allows surrounding white space, which lets the " 20" part
        /// of "(10, 20)" parse.
        /// </summary>
        public static int ToInt32E(string str)
        {
            int rval = 0;
            try
            {
                rval = System.Convert.ToInt32(str, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { }

            return rval;
        }

        public static UInt32 ToUInt32E(string str)
        {
            UInt32 rval = 0;
            try
            {
                rval = System.Convert.ToUInt32(str, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { }

            return rval;
        }

        /// <summary>
        /// Expects bare hex digits with no "0x" prefix, e.g. "FF" gives 255; eight digits with the
        /// top bit set, such as "FFFFFFFF", give a negative int (-1).
        /// </summary>
        public static int HexStringToInt32(string str)
        {
            int rval = 0;
            try
            {
                 rval = int.Parse(str, System.Globalization.NumberStyles.HexNumber);
            }
            catch { }

            return rval;
        }

        public static string ToString(int n)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            return System.Convert.ToString(n, culture);
        }

        public static string ToStringE(int n)
        {
            return System.Convert.ToString(n, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Pads to at least four upper-case hex digits, e.g. 255 gives "00FF"; longer values are
        /// not cut, and negative values print all eight digits of the two's complement.
        /// </summary>
        public static string ToHexStringE4(int n)
        {
            return n.ToString("X4");
        }

        public static string ToString(UInt32 n)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            return System.Convert.ToString(n, culture);
        }

        public static string ToStringE(UInt32 n)
        {
            return System.Convert.ToString(n, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string ToStringE(UInt64 n)
        {
            return System.Convert.ToString(n, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Forces the decimal text to exactly digits characters: 42 with 5 gives "00042", while
        /// 12345 with 3 keeps the low-order end "345". A negative digits value leaves the text as
        /// is, and 0 gives an empty string.
        /// </summary>
        public static string ToStringE(UInt32 n, int digits)
        {
            string rval = ToStringE(n);
            if (digits < 0)
            {
                return rval;
            }
            int nLen = rval.Length;
            if (digits > nLen)
            {
                rval = rval.PadLeft(digits, '0');
            }
            else if (digits < nLen)
            {
                rval = rval.Substring(nLen - digits);
            }
            return rval;
        }

        /// <summary>
        /// Same padding and cutting as the UInt32 overload, e.g. 7 with 3 gives "007".
        /// </summary>
        public static string ToStringE(UInt64 n, int digits)
        {
            string rval = ToStringE(n);
            if (digits < 0)
            {
                return rval;
            }
            int nLen = rval.Length;
            if (digits > nLen)
            {
                rval = rval.PadLeft(digits, '0');
            }
            else if (digits < nLen)
            {
                rval = rval.Substring(nLen - digits);
            }
            return rval;
        }

        public static string ToString(long n)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            return System.Convert.ToString(n, culture);
        }

        /// <summary>
        /// The culture's NumberFormat is cloned because the current culture's copy may be
        /// read-only, and changing it in place would affect all other formatting. "N" with zero
        /// decimals adds group separators, e.g. 1234567 becomes "1,234,567" under an English
        /// culture.
        /// </summary>
        public static string ToStringFullFormat(long n)
        {
            System.Globalization.NumberFormatInfo numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
            numberFormat.NumberDecimalDigits = 0;

            return n.ToString("N", numberFormat);
        }

        public static double ToDouble(string str)
        {
            double rval = 0.0;
            try
            {
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
                rval = System.Convert.ToDouble(str, culture);
            }
            catch { }

            return rval;
        }

        public static double ToDoubleE(string str)
        {
            double rval = 0.0;
            try
            {
                rval = System.Convert.ToDouble(str, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch { }

            return rval;
        }

        public static string ToString(double f)
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            return System.Convert.ToString(f, culture);
        }

        public static string ToStringE(double f)
        {
            return System.Convert.ToString(f, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Uses the same clone-and-format approach as ToStringFullFormat; nDecimal sets the fixed
        /// number of decimals, and the framework rejects values outside 0 to 99 with an exception.
        /// </summary>
        public static string ToString(double f, int nDecimal)
        {
            System.Globalization.NumberFormatInfo numberFormat = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
            numberFormat.NumberDecimalDigits = nDecimal;

            return f.ToString("N", numberFormat);
        }

        /// <summary>
        /// The width is reduced by one for a negative number so the minus sign fits inside
        /// totalWidth: -42 with 5 becomes 42 with 4, pads to "0042", and returns "-0042". The
        /// digits use the current culture.
        /// </summary>
        public static string ToStringWithLeadingZeros(int number, int totalWidth)
        {
            string strVal = string.Empty;
            bool bNegative = (number < 0);
            if (number < 0)
            {
                --totalWidth;
                number = -number;
            }

            strVal = ToString(number);
            strVal = strVal.PadLeft(totalWidth, '0');
            if (bNegative)
            {
                strVal = "-" + strVal;
            }

            return strVal;
        }

        /// <summary>
        /// True when the text converts to a double under the current culture; the parsed value
        /// itself is discarded.
        /// </summary>
        public static bool IsValidNumber(string str)
        {
            bool rval = false;
            try
            {
                double f = System.Convert.ToDouble(str, System.Globalization.CultureInfo.CurrentCulture);
                rval = true;
            }
            catch { }
            
            return rval;
        }

        /// <summary>
        /// Zero and negative numbers give false, as does text that does not convert.
        /// </summary>
        public static bool IsValidPositiveNumber(string str)
        {
            bool rval = false;
            try
            {
                double f = System.Convert.ToDouble(str, System.Globalization.CultureInfo.CurrentCulture);
                rval = (f>0.0);
            }
            catch { }

            return rval;
        }

        /// <summary>
        /// Writes the same spellings that ToBoolean reads back.
        /// </summary>
        public static string ToStringE(bool value)
        {
            if (!value)
            {
                return "False";
            }

            return "True";
        }

        /// <summary>
        /// Only "True", "On" and "Yes" in any letter case give true; null, empty and any other
        /// text, including "1", give false.
        /// </summary>
        public static bool ToBoolean(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            else if (str.Equals("True", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else if (str.Equals("On", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else if (str.Equals("Yes", StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }

        public static string ToStringE(Point value)
        {
            string x = ToStringE(value.X);
            string y = ToStringE(value.Y);
            string rval = string.Format("({0}, {1})", x, y);

            return rval;
        }

        /// <summary>
        /// Only the first two comma-separated parts are used and extra parts are ignored; with
        /// fewer than two parts the result stays at (0, 0). Each part parses on its own, so a bad X
        /// still lets Y be read.
        /// </summary>
        public static Point ToPointE(string str)
        {
            Point rval = new Point();
            if (string.IsNullOrEmpty(str))
            {
                return rval;
            }
            str = UtilString.TrimOffEnclosingBrackets(str);

            string[] parts = str.Split(',');
            if ((parts != null) && (parts.Length>=2))
            {
                rval.X = ToInt32E(parts[0]);
                rval.Y = ToInt32E(parts[1]);
            }

            return rval;
        }

        public static string ToStringE(Size value)
        {
            string w = ToStringE(value.Width);
            string h = ToStringE(value.Height);
            string rval = string.Format("({0}, {1})", w, h);

            return rval;
        }

        /// <summary>
        /// Follows the same rules as ToPointE, reading width and height instead of X and Y.
        /// </summary>
        public static Size ToSizeE(string str)
        {
            Size rval = new Size();
            if (string.IsNullOrEmpty(str))
            {
                return rval;
            }
            str = UtilString.TrimOffEnclosingBrackets(str);

            string[] parts = str.Split(',');
            if ((parts != null) && (parts.Length >= 2))
            {
                rval.Width = ToInt32E(parts[0]);
                rval.Height = ToInt32E(parts[1]);
            }

            return rval;
        }

        /// <summary>
        /// Each float is widened to double before invariant formatting, so the text can carry more
        /// digits than the float seemed to hold; ToRectangleFE narrows them back to float.
        /// </summary>
        public static string ToStringE(RectangleF value)
        {
            string x = ToStringE((double)value.X);
            string y = ToStringE((double)value.Y);
            string w = ToStringE((double)value.Width);
            string h = ToStringE((double)value.Height);
            string rval = string.Format("({0}, {1}, {2}, {3})", x, y, w, h);

            return rval;
        }

        /// <summary>
        /// Each field goes through ToDoubleE, so a field that does not parse as a number becomes
        /// 0. At least four parts are required, or the empty rectangle is returned.
        /// </summary>
        public static RectangleF ToRectangleFE(string str)
        {
            RectangleF rval = new RectangleF();
            if (string.IsNullOrEmpty(str))
            {
                return rval;
            }
            str = UtilString.TrimOffEnclosingBrackets(str);

            string[] parts = str.Split(',');
            if ((parts != null) && (parts.Length >= 4))
            {
                rval.X = (float)ToDoubleE(parts[0]);
                rval.Y = (float)ToDoubleE(parts[1]);
                rval.Width = (float)ToDoubleE(parts[2]);
                rval.Height = (float)ToDoubleE(parts[3]);
            }

            return rval;
        }

        /// <summary>
        /// string.Format is called without a provider, so the current culture's calendar applies; a
        /// time of 14:05:09 ends in "-140509".
        /// </summary>
        public static string GetTimestampString(DateTime time)
        {
            return string.Format("{0:yyyy-MM-dd-HHmmss}", time);
        }

        public static string GetTimestampStringYMD(DateTime time)
        {
            return string.Format("{0:yyyy-MM-dd}", time);
        }

        /// <summary>
        /// Unlike the other readers, this does not catch errors: text that is not exactly in the
        /// yyyy-MM-dd form that GetTimestampStringYMD writes, or null, makes ParseExact throw.
        /// </summary>
        public static DateTime ToDateE(string strDate)
        {
            System.Globalization.CultureInfo invariantCulture = System.Globalization.CultureInfo.InvariantCulture;
            return DateTime.ParseExact(strDate, "yyyy-MM-dd", invariantCulture);
        }
   

        /// <summary>
        /// Unlike ToInt32E, the return value tells a real "0" apart from text that failed to
        /// convert; value is 0 whenever false is returned. A null string converts to 0 and reports
        /// true.
        /// </summary>
        public static bool TryConvertToInt32E(string str, out int value)
        {
            bool rval = false;
            value = 0;
            try
            {
                value = System.Convert.ToInt32(str, System.Globalization.CultureInfo.InvariantCulture);
                rval = true;
            }
            catch { }

            return rval;
        }
    }
}
