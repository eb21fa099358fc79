/*
 * Picks round step sizes from a table of 1, 2 and 5 times powers of ten, and counts the decimal
 * digits needed to show a fraction. The table stays null until GetRoundIncrement fills it on first
 * use, before scanning it.
 */
using System;

namespace valsaVia.Controls
{
    internal class NiceNumber
    {
        private static int     PowerRangeMin = -8;
        private static int     PowerRangeMax = 10;   // increase this value if you need HUGE numbers.
        private static double  [] NiceNumberArray10 = new double [] {1, 2, 5}; // e.g. 0.02, 0.05, 0.1, 0.2, 0.5, 1

        private static double  [] NiceNumbers;

        public static double GetRoundIncrement(double StartValue)
        {
            double      ret = 1;
            CheckPredefinedNiceNumbers();

            foreach (double num in NiceNumbers)
            {
                ret = num;
                // Returns the first entry strictly above StartValue: 3 gives 5, and 5 gives 10.
                // Anything at or above 5e10 falls through to the last entry.
                if (num > StartValue) { return ret; }
            }
            return ret;
        }
        public static int PrecisionNumber(double value)
        {
            int         ret = 0;
            if (value < 0) { value = -1.0 * value; }
            // Example: 0.05 has log10 of about -1.30, absolute value 1.30 and ceiling 2, so 2
            // digits. Values of 1 or more give 0.
            if (value < 1) { ret = (int)Math.Ceiling(Math.Abs(Math.Log10(value))); }
            return ret;
        }
        private static void CheckPredefinedNiceNumbers()
        {
            if (NiceNumbers == null)
            {
                int           mantissaCount = NiceNumberArray10.Length;
                // 10 - (-8) + 1 = 19 exponents times 3 mantissas gives 57 entries, stored in
                // ascending order because the exponent loop is outer.
                int           exponentRange = PowerRangeMax - PowerRangeMin + 1;
                int           len = mantissaCount * exponentRange;
                double        factor;
                NiceNumbers = new double[len];
                int           linearIndex = 0;
                for (int i = PowerRangeMin; i <= PowerRangeMax; i++)
                {
                    factor = Math.Pow(10,i);
                    for (int j = 0; j < mantissaCount; j++)
                    {
                        NiceNumbers[linearIndex++] = NiceNumberArray10[j] * factor;
                    }
                }
            }
        }

      
    }
}
