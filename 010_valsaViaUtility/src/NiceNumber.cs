/*
 * Rounds values to "nice" steps, each being 1, 2 or 5 times a power of ten, using a table that is
 * built on first use.
 */
using System;

namespace valsaVia.Utility
{
    public class NiceNumber
    {
        /// <summary>
        /// Powers from 1e-18 to 1e16 give 35 decades of three values each, so the table holds 105
        /// entries in ascending order.
        /// </summary>
        private static int PowerRangeMin = -18;
        private static int PowerRangeMax = 16;
      
        private static double[] NiceNumberArray10 = {1d, 2d, 5d };

        private static double[] NiceNumbers;
        
        /// <summary>
        /// Returns the smallest table value at or above StartValue: 3 gives 5, 7 gives 10 and 0.03
        /// gives 0.05. Above the top of the table, 5e16, the last entry is returned.
        /// </summary>
        public static double GetRoundIncrement(double StartValue)
        {
            double ret = 1d;

            CheckPredefinedNiceNumbers();

            for (int i = 0; i < NiceNumbers.Length; i++)
            {
                ret = NiceNumbers[i];

                if (ret >= StartValue)
                {
                    return ret;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the largest table value at or below StartValue: 3 gives 2 and 7 gives 5. Below
        /// 1e-18, including zero and negative values, the first entry 1e-18 is returned.
        /// </summary>
        public static double GetRoundDecrement(double StartValue)
        {           
            double ret = 1d;

            CheckPredefinedNiceNumbers();

            for (int i = NiceNumbers.Length - 1; i >= 0; i--)
            {
                ret = NiceNumbers[i];

                if (ret <= StartValue)
                {
                    return ret;
                }
            }

            return ret;
        }

        #region Private Member

        /// <summary>
        /// Counts the decimal places a magnitude below 1 needs. For 0.05, ceil(|log10 0.05|) =
        /// ceil(1.30) = 2; 0.1 gives 1. Magnitudes of 1 or more give 0.
        /// </summary>
        public static int PrecisionNumber(double value)
        {
            int ret = 0;

            if (value < 0)
            {
                value = -1 * value;
            }

            if (value < 1)
            {
                ret = (int)Math.Ceiling(Math.Abs(Math.Log10(value)));
            }

            return ret;
        }
        
        private static void CheckPredefinedNiceNumbers()
        {
            if (NiceNumbers == null)
            {
                int Cb10 = NiceNumberArray10.Length;
                int RangeSize = PowerRangeMax - PowerRangeMin + 1;

                NiceNumbers = new double[Cb10 * RangeSize];

                double b10e;
                int k = 0;

                for (int i = PowerRangeMin; i <= PowerRangeMax; i++)
                {
                    b10e = Math.Pow(10, i);
                    for (int j = 0; j < Cb10; j++)
                    {
                        NiceNumbers[k++] = NiceNumberArray10[j] * b10e;
                    }
                }
            }
        }

        #endregion
    }
}
