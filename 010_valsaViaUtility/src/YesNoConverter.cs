/*
 * Lets a property grid show localized Yes and No text for bool properties instead of True and
 * False. It maps each way between the two resource strings and bool values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace valsaVia.Utility
{
    /// <summary>
    /// This class is used for properties grid control - we want to show an option menu
    /// instead of "True/False" for bool settings. 
    /// </summary>
    public class YesNoConverter : BooleanConverter
    {
        /// <summary>
        /// Index 0 holds the Yes text and index 1 holds the No text; ConvertTo and ConvertFrom both
        /// rely on this order.
        /// </summary>
        private List<string> _values;
        public YesNoConverter()
        {
            _values = new List<String>();
            _values.Add(Properties.Resources.YesNoConverter_Yes);
            _values.Add(Properties.Resources.YesNoConverter_No);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            if ((value is Boolean) && (destinationType == typeof(string)))
            {
                bool select = (bool)value;
                if (select)
                {
                    return _values[0];
                }
                else
                {
                    return _values[1];
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string strValue = value as string;
            // Matching ignores case, so text that differs only in case from the Yes string gives
            // true. Anything that matches neither string, including non-string input, goes to
            // BooleanConverter.
            if (string.Equals(strValue, _values[0], StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            else if (string.Equals(strValue, _values[1], StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
