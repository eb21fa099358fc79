/*
 * Samples points along a circular arc, with angles in degrees. GeneratePoints chooses the sample
 * angles, and CalcPointsOnCircle converts each angle into an x, y position around the center.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using valsaVia.Utility;

namespace valsaVia.Curve
{
  public static class CirclePointsCalculator
  {
    public static List<PointF> GeneratePoints(double xCenter, double yCenter, double radius, double startAngle, double sweepAngle, int steps, bool includeEndPoints = true)
    {
      List<PointF> pts = new List<PointF>();
      sweepAngle = UtilAngleValue.NormalizeRotation(sweepAngle);

      double x, y;

      // After normalization, a non-positive sweep gives at most the start point, and an empty list
      // when includeEndPoints is false.
      if (sweepAngle <= 0.0)
      {
        if (includeEndPoints)
        {
          CalcPointsOnCircle(xCenter, yCenter, radius, startAngle, out x, out y);
          pts.Add(new PointF((float)x, (float)y));
        }
      }
      else
      {
        if (includeEndPoints)
        {
          CalcPointsOnCircle(xCenter, yCenter, radius, startAngle, out x, out y);
          pts.Add(new PointF((float)x, (float)y));
        }
        // Adds steps-1 interior points at equal increments; for example, start 0, sweep 90 and
        // steps 4 give 22.5, 45 and 67.5, then the endpoints 0 and 90 make five points.
        for (int index = 1; index < steps; index++)
        {
          double angle = startAngle + (sweepAngle / steps) * index;
          CalcPointsOnCircle(xCenter, yCenter, radius, angle, out x, out y);
          pts.Add(new PointF((float)x, (float)y));
        }
        if (includeEndPoints)
        {
          CalcPointsOnCircle(xCenter, yCenter, radius, startAngle + sweepAngle, out x, out y);
          pts.Add(new PointF((float)x, (float)y));
        }
      }
      return pts;
    }

    private static void CalcPointsOnCircle(double xCenter, double yCenter, double radius, double angle, out double x, out double y)
    {
      // A non-positive radius places every point on the center.
      if (radius <= 0.0)
      {
        x = xCenter;
        y = yCenter;
        return;
      }
      angle = UtilAngleValue.NormalizeRotation(angle);
      angle = UnitConverter.Degree2Radian(angle);
      x = radius * Math.Cos(angle) + xCenter;
      y = radius * Math.Sin(angle) + yCenter;
    }
  }
}
