namespace valsaVia.Utility
{
    /// <summary>
    /// Number checks and conversion written as calls on the text; they read numbers the way
    /// UtilValidation and UtilConverter do (current culture).
    /// </summary>
    public static class StringExtension
    {
        public static bool IsValidNumber(this string strData)
        {
            return UtilValidation.IsValidNumber(strData);
        }

        public static bool IsValidPositiveNumber(this string strData)
        {
            return UtilValidation.IsValidPositiveNumber(strData);
        }

        public static double ToDouble(this string str)
        {
            return UtilConverter.ToDouble(str);
        }
    }
}
