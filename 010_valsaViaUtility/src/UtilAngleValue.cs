using System;

namespace valsaVia.Utility
{
    /// <summary>
    /// Angle value utility class.
    /// </summary>
    public class UtilAngleValue
    {
        /// <summary>
        /// Test whether two angles is very close.
        /// </summary>
        /// <param name="angle1">Specific the first angle.</param>
        /// <param name="angle2">Specific the second angle.</param>
        /// <returns>Return true if the two angle is very close.</returns>
        public static bool AreAngleVeryClose(double angle1, double angle2)
        {
            // Both angles are normalised first, so 370 and 10 count as close. The tolerance is
            // 0.00001 degrees.
            angle1 = NormalizeRotation(angle1);
            angle2 = NormalizeRotation(angle2);
            return (Math.Abs(angle1 - angle2) < 0.00001 || 360 - Math.Abs(angle1 - angle2) < 0.00001);
        }

        /// <summary>
        /// Normalize angle value.
        /// </summary>
        /// <param name="rotation">Specific the angle value to be normalized.</param>
        /// <returns>The noramlized angle value.</returns>
        public static double NormalizeRotation(double rotation)
        {
            // In C#, % keeps the sign of the dividend, so negative input needs the +360 below. The
            // result lies in [0, 360): 725 gives 5 and -30 gives 330.
            rotation %= 360;
            if (rotation < 0)
            {
                rotation += 360;
            }
            return rotation;
        }

        /// <summary>
        /// Test whether a value is less than another.
        /// </summary>
        /// <param name="leftValue">Specific the left check value.</param>
        /// <param name="rightValue">Specific the right comparing value.</param>
        /// <returns>Return true if the first value is less than the second</returns>
        public static bool IsLessThan(double leftValue, double rightValue)
        {
            // Compares normalised values, so 350 is not less than -20, which becomes 340.
            leftValue = NormalizeRotation(leftValue);
            rightValue = NormalizeRotation(rightValue);
            return (leftValue < rightValue);
        }

        /// <summary>
        /// Test whether a value is greater than another.
        /// </summary>
        /// <param name="leftValue">Specific the left check value.</param>
        /// <param name="rightValue">Specific the right comparing value.</param>
        /// <returns>Return true if the first value is greater than the second</returns>
        public static bool IsGreaterThan(double leftValue, double rightValue)
        {
            // Compares normalised values, so 10 is not greater than 370, which becomes 10.
            leftValue = NormalizeRotation(leftValue);
            rightValue = NormalizeRotation(rightValue);
            return (leftValue > rightValue);
        }
    }
}
