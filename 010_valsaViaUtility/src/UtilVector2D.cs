/*
 * Plane vector arithmetic on the Vector2D value type, plus point-to-line distances built on it.
 * The distance methods form vectors from pt0 to pt1 and from pt0 to ptM, project the second onto
 * the first, and take the squared length of the remainder. That remainder is the perpendicular
 * offset from the infinite line through pt0 and pt1, and the DistToLine versions take its square
 * root. The distance methods handle exact coincidence with an end and a zero-length line before
 * dividing by the direction's squared length.
 */
using System;
using System.Drawing;

namespace valsaVia.Utility
{
    public class UtilVector2D
    {
        #region Vector
        public static Vector2D AddVectors(Vector2D v0, Vector2D v1)
        {
            Vector2D vecRet = new Vector2D();
            vecRet.X = v0.X + v1.X;
            vecRet.Y = v0.Y + v1.Y;
            return vecRet;
        }

        public static Vector2D ScaleVector(Vector2D v0, double scale)
        {
            Vector2D vecRet = new Vector2D();
            vecRet.X = v0.X * scale;
            vecRet.Y = v0.Y * scale;
            return vecRet;
        }

        public static double DotProduct(Vector2D v0, Vector2D v1)
        {
            // The casts keep the products and the sum in double.
            return (double)v0.X * v1.X + (double)v0.Y * v1.Y;
        }

        public static Vector2D SubtractVectors(Vector2D v0, Vector2D v1)
        {
            Vector2D vecRet = new Vector2D();
            vecRet.X = v0.X - v1.X;
            vecRet.Y = v0.Y - v1.Y;
            return vecRet;
        }

        public static double VectorMagnitude(Vector2D v0)
        {
            double f2 = VectorSquared(v0);
            // The guard also maps NaN to 0, since NaN > 0 is false.
            if (f2 > 0) f2 = Math.Sqrt(f2);
            else f2 = 0;
            return f2;
        }

        public static double VectorSquared(Vector2D v0)
        {
            return (double)v0.X * v0.X + (double)v0.Y * v0.Y;
        }

        public static Projection ProjectAndResolve(Vector2D v0, Vector2D v1)
        {
            Vector2D vecResult, v4;
            double scl;
            Projection pj;
            pj = new Projection();

            // scl is the coefficient of v0's projection on v1. Example: v0 (3,4) and v1 (1,0) give
            // scl 3, projection (3,0) of length 3, and perpendicular remainder (0,4) of length 4.
            scl = DotProduct(v0, v1) / DotProduct(v1, v1);
            vecResult.X = v1.X * scl;
            vecResult.Y = v1.Y * scl;
            v4 = SubtractVectors(v0, vecResult);
            pj.lengthProjection = VectorMagnitude(vecResult);
            pj.lengthPerpProjection = VectorMagnitude(v4);
            pj.ttProjection.X = vecResult.X;
            pj.ttProjection.Y = vecResult.Y;
            pj.ttPerpProjection.X = v4.X;
            pj.ttPerpProjection.Y = v4.Y;
            return pj;
        }

        public static double GetLengthOfNormal(Vector2D a, Vector2D b)
        {
            Vector2D vecResult;
            // Returns the length of the part of a perpendicular to b. Example: a (3,4) and b (2,0)
            // give scl 6/4 = 1.5, projection (3,0), remainder (0,4) and length 4; the squared
            // variant below returns 16.
            double scl = DotProduct(a, b) / DotProduct(b, b);
            vecResult.X = b.X * scl;
            vecResult.Y = b.Y * scl;
            return VectorMagnitude(SubtractVectors(a, vecResult));
        }

        public static double GetLengthSqOfNormal(Vector2D a, Vector2D b)
        {
            Vector2D vecResult;
            double scl = DotProduct(a, b) / DotProduct(b, b);
            vecResult.X = b.X * scl;
            vecResult.Y = b.Y * scl;
            return VectorSquared(SubtractVectors(a, vecResult));
        }

        #endregion

        #region Maths
        //create vector from two points 
        public static Vector2D PointsVector2D(PointF pt0, PointF pt1)
        {
            // The vector runs from pt0 to pt1.
            Vector2D vec2d = new Vector2D();
            vec2d.X = pt1.X - pt0.X;
            vec2d.Y = pt1.Y - pt0.Y;
            return vec2d;
        }

        /// <summary>
        /// fDPBB is |b|² and fDPAB is a·b, with b from pt0 to pt1 and a from pt0 to ptM. fDPAB /
        /// fDPBB therefore places the foot of ptM along pt0 to pt1, at 0 for pt0 and 1 for pt1.
        /// fDistSq is the squared perpendicular distance; it stays 0 when ptM coincides exactly
        /// with an end, while the dot products are kept.
        /// </summary>
        public static void ProjectAndResolve(PointF pt0, PointF pt1, PointF ptM, out double fDistSq, out double fDPBB, out double fDPAB)
        {
            fDistSq = 0;
            fDPBB = 0;
            fDPAB = 0;
            Vector2D a;
            Vector2D b = UtilVector2D.PointsVector2D(pt0, pt1);
            a = UtilVector2D.PointsVector2D(pt0, ptM);

            fDistSq = 0;
            fDPBB = DotProduct(b, b);
            fDPAB = DotProduct(a, b);
            do
            {// for end point
                if (ptM.Y == pt0.Y && ptM.X == pt0.X) break;
                if (ptM.Y == pt1.Y && ptM.X == pt1.X) break;

                // A zero-length line would make fDPBB zero, so the distance falls back to the
                // plain squared point distance and both dot products are reported as 0.
                if (pt0.X == pt1.X && pt0.Y == pt1.Y) // for zero-length
                {
                    fDistSq = UtilGraphic.CalcDistSqForPoints(pt0, ptM);
                    fDPBB = 0;
                    fDPAB = 0;
                    break;
                }

                Vector2D vecResult;
                double scl = fDPAB / fDPBB;
                vecResult.X = b.X * scl;
                vecResult.Y = b.Y * scl;
                Vector2D v4 = SubtractVectors(a, vecResult);
                fDistSq = VectorSquared(v4);
            }
            while (false);
        }

        // from VC++ FlowCells SDK  DistToLine
        public static double DistToLine(PointF pt0, PointF pt1, PointF ptM)
        {
            double f2 = 0;
            f2 = DistSqToLine(pt0, pt1, ptM);
            if (f2 > 0) f2 = Math.Sqrt(f2);
            else f2 = 0;

            return f2;
        }

        public static double DistToLine(Point pt0, Point pt1, Point ptM)
        {
            double f2 = 0;
            f2 = DistSqToLine(pt0, pt1, ptM);
            if (f2 > 0) f2 = Math.Sqrt(f2);
            else f2 = 0;

            return f2;
        }

        //from VC++ FlowCells SDK  DistToLineSq
        public static double DistSqToLine(PointF pt0, PointF pt1, PointF ptM)
        {
            // The distance is to the infinite line, not clamped to the segment: pt0 (0,0), pt1
            // (1,0) and ptM (5,3) give a squared distance of 9 although ptM lies beyond pt1.
            double fDistSq = 0;
            do
            {// for end point
                // These tests use exact equality: a point on an end has zero distance, so the
                // division is skipped. The zero-length check comes after them, so a ptM equal to a
                // degenerate line's point also returns 0.
                if (ptM.Y == pt0.Y && ptM.X == pt0.X) break;
                if (ptM.Y == pt1.Y && ptM.X == pt1.X) break;

                if (pt0.X == pt1.X && pt0.Y == pt1.Y) // for zero-length
                {
                    fDistSq = UtilGraphic.CalcDistSqForPoints(pt0, ptM);
                    break;
                }
                Vector2D a = PointsVector2D(pt0, ptM); //point center relative to line
                Vector2D b = UtilVector2D.PointsVector2D(pt0, pt1);
                fDistSq = GetLengthSqOfNormal(a, b);
            }
            while (false);

            return fDistSq;
        }

        //from VC++ FlowCells SDK DistToLineSq
        public static double DistSqToLine(Point pt0, Point pt1, Point ptM)
        {
            // Follows the same steps as the PointF overload, on integer points.
            double f2 = 0;
            do
            {// for end point
                if (ptM.Y == pt0.Y && ptM.X == pt0.X) break;
                if (ptM.Y == pt1.Y && ptM.X == pt1.X) break;

                if (pt0.X == pt1.X && pt0.Y == pt1.Y) // for zero-length
                {
                    f2 = UtilGraphic.CalcDistSqForPoints(pt0, ptM);
                    break;
                }
                // Point converts implicitly to PointF here, so the integer coordinates are handled
                // as floats.
                Vector2D vecPtO2 = UtilVector2D.PointsVector2D(pt0, ptM);
                Vector2D vecLine = UtilVector2D.PointsVector2D(pt0, pt1);
                f2 = UtilVector2D.GetLengthSqOfNormal(vecPtO2, vecLine);
            }
            while (false);

            return f2;
        }
        #endregion
    }
}
