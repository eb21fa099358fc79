using System;
using System.Globalization;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// A formated string utility class.
    /// </summary>
    public class UtilFormatedText
    {
        /// <summary>
        /// Convert size to string.
        /// </summary>
        /// <param name="width">Width value.</param>
        /// <param name="height">Height value.</param>
        /// <returns>Return the formatted string.</returns>
        public static string SizeToString(int width, int height)
        {
            // Uses the multiplication sign rather than the letter x. Numbers are formatted with
            // the current culture.
            return string.Format("{0} × {1}", width, height);
        }

        /// <summary>
        /// Convert size to string.
        /// </summary>
        /// <param name="sz">Size value.</param>
        /// <returns>Return the formatted string.</returns>
        public static string SizeToString(Size sz)
        {
            return string.Format("{0} × {1}", sz.Width, sz.Height);
        }

        /// <summary>
        /// Convert size to string.
        /// </summary>
        /// <param name="width">Width value.</param>
        /// <param name="height">Height value.</param>
        /// <param name="unit">Unit name</param>
        /// <returns>Return the formatted string.</returns>
        public static string SizeToString(int width, int height, string unit)
        {
            return string.Format("{0} × {1} {2}", width, height, unit);
        }

        /// <summary>
        /// Convert point to string.
        /// </summary>
        /// <param name="pt">Point value.</param>
        /// <returns>Return the formatted string.</returns>
        public static string PointToString(Point pt)
        {
            return string.Format("({0}, {1})", pt.X, pt.Y);
        }

        /// <summary>
        /// Convert point to string.
        /// </summary>
        /// <param name="x">X value</param>
        /// <param name="y">Y value</param>
        /// <returns>Return the formatted string.</returns>
        public static string PointToString(int x, int y)
        {
            return string.Format("({0}, {1})", x, y);
        }

        /// <summary>
        /// Convert coordinate value to string.
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <returns>Return the string value.</returns>
        public static string CoordToString(int x, int y)
        {
            // Separated by a semicolon without parentheses, unlike PointToString.
            return string.Format("{0}; {1}", x, y);
        }

        /// <summary>
        /// Convert time span to string.
        /// </summary>
        /// <param name="span">The time span.</param>
        /// <returns>The formatted string.</returns>
        public static string TimeSpanToString(TimeSpan span)
        {
            // Hours, minutes and seconds are padded to two digits. Whole days are held separately,
            // so hours stay below 24.
            string str = string.Format("{0:00}:{1:00}:{2:00}",
                span.Hours,
                span.Minutes,
                span.Seconds);
            // Days are prefixed using the culture's decimal separator: 1 day 2:03:04 gives
            // "1.02:03:04" where the separator is ".". Spans under a day get no prefix.
            if (span.Days > 0)
            {
                str = string.Format("{0}{1}",
                    span.Days,
                    System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) + str;
            }
            return str;
        }

        /// <summary>
        /// Get number formatter string with specific decimal precision.
        /// </summary>
        /// <param name="precision">Specific the decimal precison.</param>
        /// <returns>Return the formatter string that include decimal part.</returns>
        public static string GetDecimalFormatter(int precision)
        {
            // Precision 2 gives "N2", so 1234.5 formats as "1,234.50" under en-US.
            return string.Format("N{0}", precision);
        }
    }
}
