/*
 * Formats a whole number from 1 to 65535 as decimal text, Roman numerals, letters or Simplified
 * Chinese numerals, chosen by NumeralType. Other types and out-of-range values give an empty
 * string. The Roman and Chinese forms walk parallel value and symbol tables from largest to
 * smallest. The Chinese form recurses on the part above and the part below each unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public static class NumeralStringGenerator
    {
        /// <summary>
        /// Inclusive bounds read by IsValueInRange. They are public and writable, so changing them
        /// changes what every caller accepts.
        /// </summary>
        public static int MinValue = 1;
        public static int MaxValue = 65535;

        public static bool IsValueInRange(int number)
        {
            return number >= MinValue && number <= MaxValue;
        }
        
        #region Roman Numeral Settings

        /// <summary>
        /// Paired by index with RomanSymbols. Subtractive pairs such as 900/CM sit between the
        /// plain values, so the greedy walk picks them first.
        /// </summary>
        private static int[] RomanDecimals = new int[]{ 1000, 900, 500, 400, 100, 90,
                                                 50, 40, 10, 9, 5, 4, 1 
                                                 };
        private static string[] RomanSymbols = new string[]{"M", "CM", "D", "CD", "C", "XC", 
            "L", "XL","X","IX","V","IV","I"
        };


        #endregion

        #region Chinese Numeral Settings

        /// <summary>
        /// Paired by index with SimplifiedChineseMultiDigitsSymbols: ten thousand, thousand,
        /// hundred, ten.
        /// </summary>
        private static int[] ChineseMultiDigitsDecimals = new int[] { 10000, 1000, 100, 10 };
        private static string[] SimplifiedChineseMultiDigitsSymbols = new string[] { "万", "千", "百", "十", };

        private static string[] SimplifiedChineseBaseSymbols = new string[] { "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private static string SimplifiedChinese10 = "十";
        private static string SimplifiedChinese0 = "〇";
 
        #endregion

        public static string ConvertToString(NumeralType type, int number, bool isUpperCase = false)
        {
            string result = string.Empty;

            if (!IsValueInRange(number))
            {
                return string.Empty;
            }

            switch (type)
            {
                case NumeralType.Numerical:
                    result = GetNormalString(number);
                    break;
                case NumeralType.Roman:
                    result = GetRomanString(number, isUpperCase);
                    break;
                case NumeralType.Alphabetic:
                    result = GetAlphabeticString(number, isUpperCase);
                    break;
                case NumeralType.SimplifiedChinese:
                    result = GetSimplifiedChineseString(number);
                    break;
                default:
                    break;
            }

            return result;
        }

        private static string GetNormalString(int number)
        {
            return UtilConverter.ToStringE(number);
        }

        /// <summary>
        /// Bijective base 26, like spreadsheet column names: decrementing before each digit maps 1
        /// to "a", 26 to "z" and 27 to "aa". For 28: 27 % 26 = 1 gives 'b', then 27 / 26 = 1,
        /// decremented to 0, gives 'a'. Reversed, the result is "ab".
        /// </summary>
        private static string GetAlphabeticString(int number, bool isUpperCase)
        {
            List<char> charList = new List<char>();

            char ch = isUpperCase ? 'A' : 'a';

            for (; number > 0; number = number / 26)
            {
                number--;

                int remain = number % 26;

                char factor = (char)(ch + remain);

                charList.Add(factor);
            }

            charList.Reverse();

            return new string(charList.ToArray());
            
        }

        private static string GetRomanString(int number, bool isUpperCase)
        {
            StringBuilder strBuilder = new StringBuilder();

            // Thousands are written as repeated M's, so values of 4000 and above still convert;
            // 65535 starts with 65 M's. Exactly 1000 skips this step and is handled by the table.
            if (number > 1000)
            {
                var smallNum = number / 1000;

                strBuilder.Append('M', smallNum);

                number = number % 1000;
            }

            int length = RomanDecimals.Length;

            // Greedy: each pass appends the largest symbol that fits. 1994 gives M, then 994 gives
            // CM, XC and IV, for "MCMXCIV".
            while (number > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    if (number >= RomanDecimals[i])
                    {
                        strBuilder.Append(RomanSymbols[i]);
                        number -= RomanDecimals[i];
                        break;
                    }
                }
            }

            return isUpperCase ? strBuilder.ToString() : strBuilder.ToString().ToLower();
        }

        #region GetSimplifiedChineseString

        /// <summary>
        /// From 10 to 19 the leading one is dropped, so 15 gives 十五. Numbers below 10 also reach
        /// the else branch, where the recursive helper returns the same single character.
        /// </summary>
        private static string GetSimplifiedChineseString(int number)
        {
            string result = string.Empty;

            if (number < 10)
            {
                result = GetSimplifiedChineseStringForSingleDigitNumber(number);
            }

            if (number >= 10 && number < 20)
            {
                result = SimplifiedChinese10 +
                         GetSimplifiedChineseStringForSingleDigitNumber(number % 10);
            }
            else
            {
                result = GetSimplifiedChineseStringForNumber(number);
            }

            return result;
        }


        /// <summary>
        /// Finds the largest unit not above the number. It writes the count before the unit
        /// recursively, then the unit symbol, then recurses on the remainder; a zero remainder
        /// gives empty text. For example, 25 gives 二十五, 20 gives 二十 and 110 gives 一百一十.
        /// </summary>
        private static string GetSimplifiedChineseStringForNumber(int number)
        {
            StringBuilder strBuilder = new StringBuilder();

            string before = string.Empty;
            string after = string.Empty;

            if (number < 10)
            {
                return GetSimplifiedChineseStringForSingleDigitNumber(number);
            }

            int length = ChineseMultiDigitsDecimals.Length;

            for (int i = 0; i < length; i++)
            {
                var num = ChineseMultiDigitsDecimals[i];

                var multiple = num / 10;

                var remainder = 0;

                if (number >= num)
                {
                    var factor = number / num;

                    remainder = number % num;

                    before = GetSimplifiedChineseStringForNumber(factor);

                    strBuilder.Append(before);
                    strBuilder.Append(SimplifiedChineseMultiDigitsSymbols[i]);

                    // A remainder that skips the next lower unit gets a 〇, so 105 is 一百 + 〇 + 五.
                    // For tens the multiple is 1, so no zero is added.
                    if (multiple >= 10 && remainder > 0 &&
                        remainder < multiple)
                    {
                        strBuilder.Append(SimplifiedChinese0);
                    }

                    after = GetSimplifiedChineseStringForNumber(remainder);

                    strBuilder.Append(after);

                    break;
                }
            }

            return strBuilder.ToString();
        }

        private static string GetSimplifiedChineseStringForSingleDigitNumber(int number)
        {
            string result = string.Empty;

            // Zero and anything outside 1 to 9 give empty text, which is how zero remainders
            // disappear.
            if (number >= 1 && number <= 9)
            {
                result = SimplifiedChineseBaseSymbols[number - 1];
            }

            return result;
        }

        #endregion
    }
}
