using System.Collections.Generic;

using System.Drawing;

namespace valsaVia.Curve
{
  /// <summary>
  /// Utility class for PointF array.
  /// </summary>
  internal class UtilPointArray
  {
    #region Public Methods

    /// <summary>
    /// Multiply the x values of the points with the factor.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="factor"></param>
    public static void MagnifyX(List<PointF> pts, double factor)
    {     
      // A null list is treated as empty.
      int count = pts == null ? 0 : pts.Count;
      for (int index = 0; index < count; index++)
      {
        PointF pt = pts[index];
        pt.X = (float)(pt.X * factor);
        // PointF is a struct, so the changed copy must be written back into the list.
        pts[index] = pt;
      }
    }

    /// <summary>
    /// Multiply the y values of the points with the factor.
    /// </summary>
    /// <param name="pts"></param>
    /// <param name="factor"></param>
    public static void MagnifyY(List<PointF> pts, double factor)
    {
      // A null list is treated as empty.
      int count = pts == null ? 0 : pts.Count;
      for (int index = 0; index < count; index++)
      {
        PointF pt = pts[index];
        pt.Y = (float)(pt.Y * factor);
        // Written back because the element is a value copy.
        pts[index] = pt;
      }
    }
    #endregion
  }
}
