using System;
using System.Linq;

using System.Drawing;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Curve
{
  /// <summary>
  /// Utility class for round corner calculation.
  /// </summary>
  internal static class UtilRoundCorner
  {
    #region Constants

    /// <summary>
    /// Threshold under which two angles are regarded as identical.
    /// </summary>
    private const double AngleComparisonThreshold = 1e-05;

    #endregion

    #region Methods

    /// <summary>
    /// Calculate the data for a round corner given by 2 lines.
    /// </summary>
    /// <param name="ptIntersection"></param>
    /// <param name="ptStart"></param>
    /// <param name="ptEnd"></param>
    /// <param name="radius"></param>
    /// <returns></returns>
    public static RoundCornerData CalcRoundCorderFor2Line(PointF ptIntersection, PointF ptStart, PointF ptEnd, double radius)
    {
      double angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptIntersection, ptStart, ptEnd); 
      angle = UtilAngleValue.NormalizeRotation(angle);
      // Parallel or anti-parallel lines (straight through or doubled back) have no finite round
      // corner.
      if (AreAngleIdentical(angle, 0.0) || AreAngleIdentical(angle, 180.0))
      {
        return null;
      }

      double distanceCenterToIntersection;

      RoundCornerData data = new RoundCornerData();
      // The radius may shrink so the tangent points stay within the shorter of the two legs.
      data.Radius = CalcCornerRadius(ptIntersection, ptStart, ptEnd, angle, radius, out distanceCenterToIntersection);
      // The corner angle is folded into 0..180 so the sweep is its supplement, e.g. a 60 degree
      // corner sweeps 120.
      angle = angle > 180.0 ? 360.0 - angle : angle;
      data.SweepAngle = 180.0 - angle;

      // The side of the turn decides which leg the arc starts from and whether its points must be
      // reversed.
      PointLinePosition side = UtilGraphic.DeterminePointOnLineSide(ptIntersection, ptStart, ptEnd);
      if (side == PointLinePosition.Left)
      {
        data.Reverse = false;
        data.StartAngle = UtilGraphic.CalcLineAngleDegree(ptStart, ptIntersection) - 90.0;
      }
      else
      {
        data.Reverse = true;
        data.StartAngle = UtilGraphic.CalcLineAngleDegree(ptEnd, ptIntersection) - 90.0;
      }

      //Recalculate the round corner circle center.
      double angleToCenter = 0.0;
      double angleLine = UtilGraphic.CalcLineAngleDegree(ptIntersection, ptStart);
      if (data.Reverse)
      {
        // The center lies on the bisector, half the corner angle off the first leg, turned toward
        // the inside of the turn.
        angleToCenter = angleLine + angle / 2.0;
      }
      else
      {
        angleToCenter = angleLine - angle / 2.0;
      }
      angleToCenter = UtilAngleValue.NormalizeRotation(angleToCenter);

      double xCenterNew = 0.0, yCenterNew = 0.0;
      // The center is placed at the distance from CalcCornerRadius along the bisector from the
      // vertex.
      UtilGraphic.CalculatePointFrom(ptIntersection.X, ptIntersection.Y, distanceCenterToIntersection, angleToCenter, out xCenterNew, out yCenterNew);
      data.Center = new Point2D(xCenterNew, yCenterNew);
      
      return data;
    }

    /// <summary>
    /// Calculate the degree angle between two lines which must have an intersection.
    /// If the 2 lines have a common point, 0 is returned.
    /// If the lines are parallel, 0 is returned.
    /// For other cases, the maximum angle is 180 degrees (inclusive).
    /// </summary>
    /// <param name="ptIntersection"></param>
    /// <param name="ptStart"></param>
    /// <param name="ptEnd"></param>
    /// <returns></returns>
    private static double CalcLinesAngle(PointF ptIntersection, PointF ptStart, PointF ptEnd)
    {
      if (UtilValue.PointsIdentical(ptIntersection, ptStart) || UtilValue.PointsIdentical(ptStart, ptEnd) || UtilValue.PointsIdentical(ptIntersection, ptEnd))
      {
        return 0.0;
      }
      double angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptIntersection, ptStart, ptEnd);
      if (angle < 0.0) 
      { 
        angle = -angle; 
      }
      angle = UtilAngleValue.NormalizeRotation(angle);
      if (angle > 180.0)
      {
        angle = 180.0;
      }
      return angle;
    }

    /// <summary>
    /// Calculate the distance between the center of a corner round and the intersection point (crossing) of two lines.
    /// </summary>
    /// <param name="ptIntersection">crossing point of two lines</param>
    /// <param name="ptStart"></param>
    /// <param name="ptEnd"></param>
    /// <param name="angle"></param>
    /// <param name="preferredRadius"></param>
    /// <param name="distanceCenterToIntersection"></param>
    /// <returns></returns>
    private static double CalcCornerRadius(PointF ptIntersection, PointF ptStart, PointF ptEnd, 
      double angle, double preferredRadius, out double distanceCenterToIntersection)
    {
      double radius = preferredRadius;

      double distFrom = UtilGraphic.CalcDistForPoints(ptIntersection, ptStart);
      double distTo = UtilGraphic.CalcDistForPoints(ptIntersection, ptEnd);
      double lenLimit = Math.Min(distFrom, distTo);

      // Half the corner angle is the angle at the vertex in the vertex, center, tangent-point
      // right triangle.
      double anglePositive = angle / 2.0;
      double angleTriangle = 90.0 - anglePositive;
      // Tangent length from the vertex; radius 10 at a 90 degree corner gives 10.
      double lenTriangle = preferredRadius * Math.Tan(UnitConverter.Degree2Radian(angleTriangle));
      if (lenTriangle < 0.0)
      {
        lenTriangle = -lenTriangle;
      }
      // If the tangent point falls past a leg end, the tangent length is capped there and the
      // radius shrunk to fit, e.g. leg 5 at 90 degrees gives radius 5.
      if (lenTriangle > lenLimit)
      {
        lenTriangle = lenLimit;
        radius = lenTriangle * Math.Tan(UnitConverter.Degree2Radian(anglePositive));
      }
      if (radius < 0.0)
      {
        radius = -radius;
      }
      // Hypotenuse of that triangle: radius 10 at 90 degrees puts the center about 14.14 from the
      // vertex.
      distanceCenterToIntersection = radius / Math.Sin(UnitConverter.Degree2Radian(anglePositive));
      return radius;
    }

    /// <summary>
    /// Determine whether 2 angles are identical.
    /// </summary>
    /// <param name="angle0"></param>
    /// <param name="angle1"></param>
    /// <returns></returns>
    private static bool AreAngleIdentical(double angle0, double angle1)
    {
      // Strictly under 1e-05 degrees counts as equal.
      return Math.Abs(angle0 - angle1) < AngleComparisonThreshold;
    }
    #endregion
  }
}
