using System;
using System.Globalization;

namespace valsaVia.Editor
{
    /// <summary>
    /// Converter from text to numbers and numbers to text
    /// </summary>
    class UtilConverter
    {
        /// <summary>
        /// Built from the LCID captured when the class is first used, so later changes to the
        /// thread culture are not picked up. The instance is writable, unlike
        /// CultureInfo.CurrentCulture's shared read-only one, which lets the two-argument ToString
        /// change its digits.
        /// </summary>
        static CultureInfo culture = new CultureInfo(CultureInfo.CurrentCulture.LCID);

        /// <summary>
        /// Converts text to int.
        /// </summary>
        public static int ToInt32(string str)
        {
            // Any conversion failure, including bad format or overflow, yields 0, so callers
            // cannot tell "0" apart from invalid text.
            int n = 0;
            try
            {
                // Convert.ToInt32 returns 0 for a null string.
                n = Convert.ToInt32(str, culture);
            }
            catch
            {
            }
            return n;
        }

        /// <summary>
        /// Converts text to int using invariant culture.
        /// </summary>
        public static int ToInt32E(string str)
        {
            int n = 0;
            try
            {
                // The E variants use invariant culture for text that must read the same on every
                // machine.
                n = Convert.ToInt32(str, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return n;
        }

        /// <summary>
        /// Converts text to double.
        /// </summary>
        public static double ToDouble(string str)
        {
            double f = 0;
            try
            {
                // A failure yields 0; with a culture that uses a comma decimal separator, "1.5"
                // may be misread or fail here.
                f = Convert.ToDouble(str, culture);
            }
            catch
            {
            }
            return f;
        }

        /// <summary>
        /// Converts text to double using invariant culture.
        /// </summary>
        public static double ToDoubleE(string str)
        {
            double f = 0;
            try
            {
                f = Convert.ToDouble(str, CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            return f;
        }

        /// <summary>
        /// Converts int to text with current culture setting.
        /// </summary>
        public static string ToString(int n)
        {
            return Convert.ToString(n, culture);
        }

        /// <summary>
        /// Converts int to text with invariant culture setting.
        /// </summary>
        public static string ToStringE(int n)
        {
            return Convert.ToString(n, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts uint to text with current culture setting.
        /// </summary>
        public static string ToString(uint n)
        {
            return Convert.ToString(n, culture);
        }
        /// <summary>
        /// Converts uint to text with invariant culture setting.
        /// </summary>
        public static string ToStringE(uint n)
        {
            return Convert.ToString(n, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts double to text with current culture setting.
        /// </summary>
        public static string ToString(double f)
        {
            return Convert.ToString(f, culture);
        }
        /// <summary>
        /// Converts double to text with invariant culture setting.
        /// </summary>
        public static string ToStringE(double f)
        {
            return Convert.ToString(f, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts double to text with current culture setting and specified fraction digits.
        /// </summary>
        public static string ToString(double f, int nDecimal)
        {
            // The shared culture object is changed for the length of the call, so this is not
            // thread-safe; the old value is restored so other callers keep the default digits.
            int oldSetting = culture.NumberFormat.NumberDecimalDigits;
            culture.NumberFormat.NumberDecimalDigits = nDecimal;
            // The "N" format adds group separators, for example 12345.678 with 2 digits gives
            // "12,345.68" under a comma grouping culture.
            string str = f.ToString("N", culture.NumberFormat);
            // The restore is skipped if ToString throws, which would leave the changed digit count
            // in place.
            culture.NumberFormat.NumberDecimalDigits = oldSetting;
            return str;
        }
    }
}
