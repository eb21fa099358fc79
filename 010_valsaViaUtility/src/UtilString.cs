/*
 * Static text helpers that join arrays into wrapped text and describe pixel formats. Others pull
 * the first image source out of HTML, count or split lines, and test for and strip enclosing
 * quotes or brackets. The test-and-strip pairs share one rule. The test trims whitespace before
 * looking at the first and last characters, and the strip trims again before removing exactly
 * those two characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Imaging;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilString
    {
        private const string StringSeparator = "    ";
        /// <summary>
        /// Items per output line in GetString.
        /// </summary>
        private const int LineBreakerCount = 10;

        /// <summary>
        /// Joins items with four spaces and starts a new line before every tenth item. With 12
        /// items, items 0 to 9 share the first line and items 10 and 11 form the second. A null
        /// array gives an empty string.
        /// </summary>
        public static string GetString<T>(T[] v)
        {
            if (v == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            bool bFirst = true;

            int index = 0;
            foreach (T item in v)
            {
                if (bFirst)
                {
                    bFirst = false;
                    sb.Append(item.ToString());
                }
                else
                {
                    // index counts every item including the first, so the breaks fall before
                    // indexes 10, 20 and so on.
                    if (index % LineBreakerCount == 0)
                    {
                        sb.AppendLine();
                    }
                    else
                    {
                        sb.Append(UtilString.StringSeparator);
                    }

                    sb.Append(item.ToString());
                }
                ++index;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Matches exact enum values only; combined flags or unlisted formats return an empty
        /// string. Format16bppRgb555 and Format16bppRgb565 share one description.
        /// </summary>
        public static string GetStringForPixelFormat(PixelFormat pf)
        {
            string str = "";
            switch (pf)
            {
                case PixelFormat.Alpha:
                    str = "Alpha";
                    break;
                case PixelFormat.Canonical:
                    str = "Canonical (32 bits per pixel)";
                    break;
                case PixelFormat.Format16bppArgb1555:
                    str = "16 bits per pixel, 1 bit for alpha";
                    break;
                case PixelFormat.Format16bppGrayScale:
                    str = "16 bits per pixel (gray scale)";
                    break;
                case PixelFormat.Format16bppRgb555:
                    str = "16 bits per pixel";
                    break;
                case PixelFormat.Format16bppRgb565:
                    str = "16 bits per pixel";
                    break;
                case PixelFormat.Format1bppIndexed:
                    str = "2 color";
                    break;
                case PixelFormat.Format24bppRgb:
                    str = "24 bits per pixel (RGB)";
                    break;
                case PixelFormat.Format32bppArgb:
                    str = "32 bits per pixel (ARGB)";
                    break;
                case PixelFormat.Format32bppPArgb:
                    str = "32 bits per pixel (premultiplied ARGB)";
                    break;
                case PixelFormat.Format32bppRgb:
                    str = "32 bits per pixel (RGB)";
                    break;
                case PixelFormat.Format48bppRgb:
                    str = "48 bits per pixel (RGB)";
                    break;
                case PixelFormat.Format4bppIndexed:
                    str = "4 bits per pixel";
                    break;
                case PixelFormat.Format64bppArgb:
                    str = "64 bits per pixel (ARGB)";
                    break;
                case PixelFormat.Format64bppPArgb:
                    str = "64 bits per pixel (Premultiplied ARGB)";
                    break;
                case PixelFormat.Format8bppIndexed:
                    str = "8 bits per pixel";
                    break;
                case PixelFormat.Gdi:
                    str = "GDI color";
                    break;
                case PixelFormat.Indexed:
                    str = "Indexed color";
                    break;
                case PixelFormat.Max:
                    str = "Max";
                    break;
                case PixelFormat.PAlpha:
                    str = "Premultiplied alpha";
                    break;
                case PixelFormat.Undefined:
                    str = "Not specified";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Either quote character may open or close the attribute value.
        /// </summary>
        private static char[] QuotesArray = new char[] { '\'', '"' };
        /// <summary>
        /// Searches a lowercased copy so tag and attribute names match in any case, but cuts the
        /// result from the original html, so &lt;IMG SRC="a.PNG"&gt; gives a.PNG. Only the first
        /// &lt;img is examined, and any empty result means nothing was found.
        /// </summary>
        public static string GetImageSrcFromHtmlString(string html)
        {
            if (string.IsNullOrWhiteSpace(html))
            {
                return string.Empty;
            }

            string strLower = html.ToLower();
            int indexImg = strLower.IndexOf("<img");
            if (indexImg < 0)
            {
                return string.Empty;
            }

            int indexSrc = strLower.IndexOf("src", indexImg + "<img".Length);
            if (indexSrc < 0)
            {
                return string.Empty;
            }

            int indexQuote0 = strLower.IndexOfAny(UtilString.QuotesArray, indexSrc + "src".Length);
            if (indexQuote0 < 0)
            {
                return string.Empty;
            }

            // The closing quote may be either kind, not necessarily the one that opened the value.
            int indexQuote1 = strLower.IndexOfAny(UtilString.QuotesArray, indexQuote0 + 1);
            if (indexQuote1 < 0)
            {
                return string.Empty;
            }

            return (html.Substring(indexQuote0 + 1, indexQuote1 - indexQuote0 - 1));
        }

        /// <summary>
        /// "\r\n" is listed so a CRLF pair counts as one break; a lone "\r" is not treated as a
        /// break.
        /// </summary>
        private static string[] LineSplitter = new string[] { "\r\n", "\n" };
        /// <summary>
        /// Counts the pieces left by splitting, so a trailing break adds an empty last line:
        /// "a\nb\n" gives 3. Null or empty text gives 0, not 1.
        /// </summary>
        public static int CalculateNumberOfLines(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            string[] lines = text.Split(UtilString.LineSplitter, StringSplitOptions.None);
            if (lines != null)
            {
                return lines.Length;
            }
            return 0;
        }

        /// <summary>
        /// Same splitting rules as CalculateNumberOfLines, with empty pieces kept; null or empty
        /// text gives an empty list rather than one empty line.
        /// </summary>
        public static List<string> GetLines(string text)
        {
            List<string> lineList = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return lineList;
            }

            string[] lines = text.Split(UtilString.LineSplitter, StringSplitOptions.None);
            if (lines != null)
            {
                foreach (string str in lines)
                {
                    lineList.Add(str);
                }
            }
            return lineList;
        }

        /// <summary>
        /// Replaces the four typed characters backslash, r, backslash, n, not real control
        /// characters, with Environment.NewLine. Null becomes an empty string.
        /// </summary>
        public static string SubstituteNewLineCharacters(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return "";
            }
            return strText.Replace("\\r\\n", Environment.NewLine);
        }

        /// <summary>
        /// Only double quotes count. After trimming, at least two characters are needed, so a lone
        /// " is false while "" is true.
        /// </summary>
        public static bool IsQuotedString(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return false;
            }

            strText = strText.Trim();
            int length = strText.Length;
            if (length <= 1)
            {
                return false;
            }

            return (strText[0] == '\"' && strText[length - 1] == '\"');
        }

        public static string UnquoteString(string strText)
        {
            // The check trims, so the substring is also taken from the trimmed text. With leading
            // or trailing spaces, " \"a\" " loses its outer spaces and its quotes.
            string strUnquoted = strText;
            // A null input fails the check and is returned as null.
            if (IsQuotedString(strText))
            {
                strText = strText.Trim();
                int length = strText.Length;
                strUnquoted = strText.Substring(1, length - 2);
            }
            return strUnquoted;
        }

        /// <summary>
        /// Requires a matching opening and closing pair such as ( ), [ ] or { }, so "(]" is false.
        /// Only the first and last characters are compared, so "(a)(b)" also counts as enclosed.
        /// </summary>
        public static bool EnclosedByBrackets(string strText)
        {
            if (string.IsNullOrEmpty(strText))
            {
                return false;
            }

            strText = strText.Trim();
            int length = strText.Length;
            if (length <= 1)
            {
                return false;
            }

            return ( (strText[0] == '(' && strText[length - 1] == ')') 
                  || (strText[0] == '[' && strText[length - 1] == ']')
                  || (strText[0] == '{' && strText[length - 1] == '}'));
        }

        /// <summary>
        /// Strips a single pair: "((x))" gives "(x)". Text that is not enclosed comes back
        /// untouched, including its surrounding whitespace.
        /// </summary>
        public static string TrimOffEnclosingBrackets(string strText)
        {
            string strContent = strText;
            if (EnclosedByBrackets(strText))
            {
                strText = strText.Trim();
                int length = strText.Length;
                strContent = strText.Substring(1, length - 2);
            }
            return strContent;
        }

        /// <summary>
        /// Only leading and trailing whitespace is removed, so "a b" and "ab" still differ. Null
        /// and empty inputs pass through untrimmed, so null and "" compare unequal.
        /// </summary>
        public static bool EqualsByRemovingSpaces(string str0, string str1, StringComparison comparison)
        {
            if (!string.IsNullOrEmpty(str0))
            {
                str0 = str0.Trim();
            }
            if (!string.IsNullOrEmpty(str1))
            {
                str1 = str1.Trim();
            }
            return string.Equals(str0, str1, comparison);
        }
    }
}
