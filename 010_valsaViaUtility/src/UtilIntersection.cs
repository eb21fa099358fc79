using System;
using System.Drawing;

namespace valsaVia.Utility
{

//-----------------------------------------------------------------------
// A library containing routines for doing various kinds of intersection tests.
//-----------------------------------------------------------------------

public class UtilIntersection
{

    // ******************** ordinary intersections ********************

    public static int FindCircleCircleIntersections(
        double cx0, double cy0, double radius0,
        double cx1, double cy1, double radius1,
        out PointF ptIntersection0, out PointF ptIntersection1)
    {
        // Find the distance between the centers.
        double dx = cx0 - cx1;
        // Worked case: centres (0,0) and (8,0), both radius 5: dist 8, a 4, h 3, P2 (4,0), points
        // (4,-3) and (4,3).
        double dy = cy0 - cy1;
        double dist = Math.Sqrt(dx * dx + dy * dy);

        // See how many solutions there are.
        if (dist > radius0 + radius1)
        {
            // With no solution both outputs are NaN points, so callers must check the returned
            // count before using them.
            ptIntersection0 = new PointF(float.NaN, float.NaN);
            ptIntersection1 = new PointF(float.NaN, float.NaN);
            // No solutions, the circles are too far apart.
            return 0;
        }
        if (dist < Math.Abs(radius0 - radius1))
        {
            // No solutions, one circle contains the other.
            ptIntersection0 = new PointF(float.NaN, float.NaN);
            ptIntersection1 = new PointF(float.NaN, float.NaN);
            return 0;
        }
        // By here dist can be zero only with equal radii, since a zero distance with different
        // radii was caught above; this keeps the divisions by dist below from dividing by zero.
        if ((dist == 0) && (radius0 == radius1))
        {
            // No solutions, the circles coincide.
            ptIntersection0 = new PointF(float.NaN, float.NaN);
            ptIntersection1 = new PointF(float.NaN, float.NaN);
            return 0;
        }

        // Find a and h.
        double a = (radius0 * radius0 -
            radius1 * radius1 + dist * dist) / (2 * dist);
        double h = Math.Sqrt(radius0 * radius0 - a * a);

        // Find P2.
        double cx2 = cx0 + a * (cx1 - cx0) / dist;
        double cy2 = cy0 + a * (cy1 - cy0) / dist;

        // Get the points P3.
        ptIntersection0 = new PointF(
            (float)(cx2 + h * (cy1 - cy0) / dist),
            (float)(cy2 - h * (cx1 - cx0) / dist));
        // With h of zero both points coincide; only an exact match of dist with radius0 + radius1
        // returns 1.
        ptIntersection1 = new PointF(
            (float)(cx2 - h * (cy1 - cy0) / dist),
            (float)(cy2 + h * (cx1 - cx0) / dist));

        // See if we have 1 or 2 solutions.
        if (dist == radius0 + radius1)
        {
            // One solution.
            return 1;
        }

        // Two solutions.
        return 2;
    }

}
}
