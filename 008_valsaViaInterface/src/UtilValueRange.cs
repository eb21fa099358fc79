/*
 * Static helpers that keep numbers inside bounds: byte conversions saturating at 0 and 255, a
 * degree limit, in-place clamps through ref parameters, angle wrapping and a range test.
 */
namespace valsaVia.Interface
{
    public class UtilValueRange
    {
        /// <summary>
        /// In-range values are truncated toward zero by the cast, so 12.9 becomes 12, 300.5 becomes
        /// 255 and -0.2 becomes 0.
        /// </summary>
        public static byte ClampToByte(double value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;

            return (byte)value;
        }

        public static byte ClampToByte(float value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;

            return (byte)value;
        }

        public static byte ClampToByte(int value)
        {
            if (value > 255)
                return 255;
            else if (value < 0)
                return 0;

            return (byte)value;
        }

        /// <summary>
        /// Clamps rather than wraps, so 370 gives 360 and -10 gives 0. ClampAngle wraps instead.
        /// </summary>
        public static double ClampToPositiveDegree(double degree)
        {
            if (degree > 360)
                return 360;
            else if (degree < 0)
                return 0;

            return degree;
        }

        /// <summary>
        /// Changes the caller's variable. The early return skips the max test once min has been
        /// applied.
        /// </summary>
        public static void ClampInt(ref int value, int min , int max)
        {
            if (value < min)
            {
                value = min;
                return;
            }
            else if (value > max)
                value = max;
        }

        public static void ClampDouble(ref double value, double min, double max)
        {
            if (value < min)
            {
                value = min;
                return;
            }
            else if (value > max)
                value = max;
        }

        public static void ClampFloat(ref float value, float min, float max)
        {
            if (value < min)
            {
                value = min;
                return;
            }
            else if (value > max)
                value = max;
        }

        public static void ClampAngle(ref double angle)
        {
            // The % operator keeps the dividend's sign, so -30 stays -30 and the addition turns it
            // into 330. 725 becomes 5, giving a result in [0, 360).
            angle = angle % 360;
            if (angle < 0)
                angle = angle + 360;
        }

        /// <summary>
        /// The bounds are inclusive and may come in either order, so IsInRange(5, 10, 0) and
        /// IsInRange(5, 0, 10) are both true.
        /// </summary>
        public static bool IsInRange(float testValue, float fromValue, float toValue)
        {
            if (fromValue < toValue)
                return testValue >= fromValue && testValue <= toValue;
            else
                return testValue >= toValue && testValue <= fromValue;
        }
    }
}
