/*
 * Builds a list-item marker from the prefix, the formatted number and the appendix, trimmed of
 * surrounding whitespace. With lower-case Roman numerals, prefix "(" and appendix ")", the number
 * 4 gives "(iv)". Null settings, NumeralType.None and numbers outside 1 to 65535 all give an empty
 * string.
 */
using System;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public static class NumberedListSymbolGenerator
    {       
        public static string GenerateSymbol(NumberedListSettings settings, int number)
        {
            string symbol = string.Empty;

            if (settings == null || settings.NumeralType == NumeralType.None)
            {
                return string.Empty;
            }

            //invalid number, the generator cannot generate
            if (!NumeralStringGenerator.IsValueInRange(number))
            {
                return string.Empty;
            }

            var numeralStr = NumeralStringGenerator.ConvertToString(settings.NumeralType ,number, settings.IsUpperCase);

            symbol = settings.Prefix + numeralStr + settings.Appendix;

            return symbol.Trim();
        }
    }
}
