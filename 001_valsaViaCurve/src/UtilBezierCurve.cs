/*
 * Finds where the straight start or end piece of one cubic Bezier crosses another Bezier. A shared
 * static CubicBezier flattens both curves into polylines. The first or last two points of the
 * second curve form a probe line, which IntersectLines tests against every segment of the first
 * curve, and the hit nearest the probe's end point wins. The result is a segment index plus a
 * fraction along that segment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Utility;

namespace valsaVia.Curve
{
    public class UtilBezierCurve
    {
        #region static field

        //PolyBezier Support
        static CubicBezier _bezier = new CubicBezier();

        #endregion

        #region public function

        public static void FindTouchPoint(PointF ptStart0, PointF ptEnd0, PointF ptControlStart0, PointF ptControlEnd0,
            PointF ptStart1, PointF ptEnd1, PointF ptControlStart1, PointF ptControlEnd1, bool bTestAtStart,
            out int indexVertex, out double intersectionRatio)
        {
            //[Out]
            indexVertex = -1;
            intersectionRatio = 0;

            //Interpolate a real curve
            List<PointF> pts0 = _bezier.CalcInterpolationPoints(ptStart0, ptEnd0, ptControlStart0, ptControlEnd0);
            List<PointF> pts1 = _bezier.CalcInterpolationPoints(ptStart1, ptEnd1, ptControlStart1, ptControlEnd1);
            int ptCount = (pts1 == null ? 0 : pts1.Count);
            // With one point or none there is no probe direction, so indexVertex stays -1.
            if (ptCount <= 1)
            {
                return;
            }

            //Start or End Point1/2
            PointF pt0, pt1;
            if (bTestAtStart)
            {
                // pt0 is the curve's point at the tested end and pt1 its neighbour, so the probe
                // follows the curve's direction there.
                pt0 = pts1[0];
                pt1 = pts1[1];
            }
            else
            {
                pt0 = pts1[ptCount - 1];
                pt1 = pts1[ptCount - 2];
            }//if

            // Coincident points define no line.
            if (pt0 == pt1)
            {
                return;
            }

            //Test from all (segment x control) lines
            List<int> indexList = new List<int>();
            List<double> distList = new List<double>();
            List<double> ratioList = new List<double>();
            int totalPoints = (pts0 == null ? 0 : pts0.Count);
            for (int i = 0; i < totalPoints - 1; i++)
            {
                PointF pt0_0 = pts0[i];
                PointF pt0_1 = pts0[i + 1];

                if (IntersectLines(pt0_0, pt0_1, pt0, pt1, out intersectionRatio))
                {
                    PointF ptTemp = CalcPoint(pt0_0, pt0_1, intersectionRatio);
                    // Squared distance is enough to pick the nearest hit and avoids a square root.
                    double distSq = UtilGraphic.CalcDistSqForPoints(ptTemp, pt0);
                    indexList.Add(i);
                    distList.Add(distSq);
                    ratioList.Add(intersectionRatio);
                }//if
            }//for i

            //Update return value which is closer to starting point
            if (indexList.Count >= 1)
            {
                // The hit lies between points indexVertex and indexVertex + 1 of the first curve's
                // polyline, at intersectionRatio along that segment.
                int j = UtilCollections.SearchMinValue(distList);
                indexVertex = indexList[j];
                intersectionRatio = ratioList[j];
            }
        }

        #endregion

        #region private function

        static bool IntersectLines(PointF ptA0, PointF ptA1, PointF ptB0, PointF ptB1, out double intersectionRatio)
        {
            //[OUT]
            intersectionRatio = 0;

            //Skip meaningless
            if (ptA0 == ptA1)
            {
                return false;
            }

            //[OUT]
            PointF ptIntersection = new PointF(0, 0);

            if (!UtilGraphic.IntersectLines(ptA0, ptA1, ptB0, ptB1, out ptIntersection))
            {
                return false;
            }

            // The fraction is taken along y for a vertical segment, where dividing by the x span
            // would divide by zero; a segment from (0,0) to (10,0) hit at x = 4 gives 0.4.
            if (ptA0.X == ptA1.X)
            {
                intersectionRatio = (ptIntersection.Y - ptA0.Y) / (ptA1.Y - ptA0.Y);
            }
            else
            {
                intersectionRatio = (ptIntersection.X - ptA0.X) / (ptA1.X - ptA0.X);
            }//if

            // Only hits between the segment's ends, inclusive, count.
            return (intersectionRatio >= 0 && intersectionRatio <= 1);
        }

        /// <summary>
        /// Linear interpolation: ratio 0.25 from (0,0) to (8,4) gives (2,1).
        /// </summary>
        static PointF CalcPoint(PointF ptStart, PointF ptEnd, double intersectionRatio)
        {
            double dx = (ptEnd.X - ptStart.X) * intersectionRatio + ptStart.X;
            double dy = (ptEnd.Y - ptStart.Y) * intersectionRatio + ptStart.Y;

            return new PointF((float)dx, (float)dy);
        }

        #endregion
    }
}
