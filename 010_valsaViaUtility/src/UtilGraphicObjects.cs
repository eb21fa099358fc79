using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// Geometry object utility class.
    /// </summary>
    public class UtilGraphicObjects
    {
        /// <summary>
        /// Test whether a point value is valid.
        /// </summary>
        /// <param name="pt">Specific the point.</param>
        /// <returns>Return true if the point value is valid.</returns>
        public static bool IsValidPoint(PointF pt)
        {
            // Only NaN is rejected; infinite coordinates still count as valid.
            return (!float.IsNaN(pt.X) && !float.IsNaN(pt.Y));
        }
    }
}
