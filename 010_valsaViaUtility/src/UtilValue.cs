/*
 * Small numeric helpers: comparison of doubles and points against a fixed absolute tolerance of
 * 1e-15, normalising a rotation angle and classifying it into quarter turns, counting decimal
 * digits, and formatting DMS and Fraction values as decimal strings through
 * UtilConverter.ToString. DetermineRotationType builds on NormalizeRotation and
 * DoubleValueIdentical.
 */
using System;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilValue
    {
        private const int DefaultPrecisionLatLong = 8;

        //Follow VC++ _EPSILON, 
        public static bool DoubleValueIdentical(double f1, double f2)
        {
            // The do/while(false) only gives a block that can be left with break. The tolerance is
            // absolute, so around 1e6, where neighbouring doubles differ by about 1e-10, it
            // amounts to exact equality. With a NaN operand the comparison is false, no break
            // happens and the result is true.
            bool bFlag = false;
            do
            {
                if (Math.Abs(f1 - f2) >= 1e-15) break;

                bFlag = true;
            }
            while (false);

            return bFlag;
        }

        //because we expect that some small changes can also be ignored, we change the _EPSILON to 1e-15
        public static bool IsZero(double f)
        {
            bool bFlag = false;
            do
            {
                if (Math.Abs(f) >= 1e-15) break;

                bFlag = true;
            }
            while (false);

            return bFlag;
        }

        public static bool PointsIdentical(PointF pt1, PointF pt2)
        {
            // PointF coordinates are floats, whose distinct values near 1 differ by about 1e-7, so
            // for ordinary coordinates this is an exact match.
            return DoubleValueIdentical(pt1.X, pt2.X) && DoubleValueIdentical(pt1.Y, pt2.Y);
        }

        public static bool IsInt32(double value)
        {
            // The round trip through int rejects fractions, so 3.5 fails and 3.0 passes. The range
            // test rejects values outside int, for which the language leaves the cast result
            // unspecified.
            return value == (int)value && value >= Int32.MinValue && value <= Int32.MaxValue;
        }

        #region Utility
        public static void SwapValue<T>(ref T t0, ref T t1)
        {
            T t2 = t0;
            t0 = t1;
            t1 = t2;
        }

        public static double NormalizeRotation(double rotation)
        {
            // C# % keeps the dividend's sign, so -90 % 360 is -90 and the addition gives 270,
            // while 725 becomes 5. A tiny negative such as -1e-20 plus 360 rounds to exactly 360,
            // so the result can equal 360.
            rotation %= 360;
            if (rotation < 0)
                rotation += 360;
            return rotation;
        }

        public static RotationType DetermineRotationType(double rotation)
        {
            rotation = NormalizeRotation(rotation);
            // 360 is tested because NormalizeRotation can return it after rounding. With the 1e-15
            // tolerance, 90.0000001 is classed as Arbitrary.
            if (DoubleValueIdentical(rotation, 0) || DoubleValueIdentical(rotation, 360))
            {
                return RotationType.None;
            }
            else if (DoubleValueIdentical(rotation, 90))
            {
                return RotationType.Deg90;
            }
            else if (DoubleValueIdentical(rotation, 180))
            {
                return RotationType.Deg180;
            }
            else if (DoubleValueIdentical(rotation, 270))
            {
                return RotationType.Deg270;
            }
            return RotationType.Arbitrary;
        }

        /// <summary>
        /// The sign is not counted: -305 gives 3, and 0 gives 1.
        /// </summary>
        public static int CalcDigitsForInt(int num)
        {
            if (num < 0)
                num = -num;
            if (num == 0) return 1;

            int nDigits = 0;
            while (num > 0)
            {
                num /= 10;
                nDigits++;
            }

            return nDigits;
        }

        public static int CalcDigitsForLong(long num)
        {
            if (num < 0)
                num = -num;
            if (num == 0) return 1;

            int nDigits = 0;
            while (num > 0)
            {
                num /= 10;
                nDigits++;
            }
            return nDigits;
        }

        //used for output:  left-right and up-down in decimal format only. but not for metric coordinate
        public static string GetStringDMSInDecimalFormat(MeasureDMS data, int nDecimal = DefaultPrecisionLatLong)
        {
            // Null yields an empty string; otherwise the value is formatted with nDecimal
            // decimals, eight by default.
            if (null == data) return "";

            double fValue = data.GetValue(); //deg.Min.S
            string strRet = UtilConverter.ToString(fValue, nDecimal);
            return strRet;
        }

        public static string GetDoubleValue(Fraction data, int nDecimal = 2)
        {
            if (null == data) return "";

            double fValue = data.SignedDoubleValue;
            string strRet = UtilConverter.ToString(fValue, nDecimal);
            return strRet;
        }

        #endregion
    }
}
