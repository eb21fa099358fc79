/*
 * Tests whether two convex polygons, each given as an ordered vertex list, intersect, using the
 * separating axis method. CheckPolygonIntersection asks GetAxisForPolygon for one edge normal per
 * non-degenerate edge of each polygon. It projects both polygons onto each normal through
 * ProjectPolygonOnAxis and lets AxisProjection.CheckOverlap compare the two intervals. The first
 * axis with disjoint intervals proves a gap and ends the test with false; only when the intervals
 * overlap on every axis of both polygons is the answer true. Intervals that merely touch count as
 * overlapping, so polygons sharing an edge or a vertex are reported as intersecting.
 */
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Utility
{
    public class ConvexPolygonCollisionDetector
    {
        /// <summary>
        /// judge two convex polygon whether has a intersection.
        /// </summary>
        /// <param name="polyA"></param>
        /// <param name="polyB"></param>
        /// <returns></returns>
        public static bool CheckPolygonIntersection(List<PointF> polyA, List<PointF> polyB)
        {
            int polyALen = polyA == null?0:polyA.Count;
            int polyBLen = polyB == null ? 0 : polyB.Count;

            // Fewer than three vertices, including a null list, is not a polygon and returns
            // false. This also ensures GetAxisForPolygon never returns null to the loops below.
            if(polyALen < 3 || polyBLen < 3 )
            {
                return false;
            }

            List<Vector2D> axisA = GetAxisForPolygon(polyA);
            List<Vector2D> axisB = GetAxisForPolygon(polyB);

            // Both polygons' normals are tried because, for two convex shapes, a separating axis,
            // if one exists, is among the edge normals of one of them.
            foreach (Vector2D vect in axisA)
            {
                AxisProjection prjPolyA = ProjectPolygonOnAxis(polyA, vect);
                AxisProjection prjPolyB = ProjectPolygonOnAxis(polyB, vect);

                if (!prjPolyA.CheckOverlap(prjPolyB))
                {
                    return false;
                }
            }

            foreach (Vector2D vect in axisB)
            {
                AxisProjection prjPolyA = ProjectPolygonOnAxis(polyA, vect);
                AxisProjection prjPolyB = ProjectPolygonOnAxis(polyB, vect);
                
                if (!prjPolyA.CheckOverlap(prjPolyB))
                {
                    return false;
                }
             }
            return true;  
        }

        /// <summary>
        /// the method to calc the polygon's axis List. 
        /// </summary>
        /// <param name="pts">polygon's point list</param>
        /// <returns></returns>
        static List<Vector2D> GetAxisForPolygon(List<PointF> pts)
        {
            List<Vector2D> listAxis = new List<Vector2D>();
            int ptsLen = pts == null ? 0 : pts.Count;
            if (ptsLen <= 1)
            {
                return null;
            }
            for (int i = 0; i < ptsLen; i++)
            {
                PointF pt1 = pts[i];
                PointF pt2 = pts[(i + 1) % ptsLen];
                // Repeated consecutive vertices would give a zero edge and a zero normal, onto
                // which every point projects to 0 and always overlaps, so such edges are skipped.
                if (pt1 == pt2)
                {
                    continue;
                }
                Vector2D v_pt1,v_pt2;
                v_pt1.X = pt1.X;
                v_pt1.Y = pt1.Y;
                v_pt2.X = pt2.X;
                v_pt2.Y = pt2.Y;
                Vector2D v = UtilVector2D.SubtractVectors(v_pt1, v_pt2);

                Vector2D axis;
                // Rotating the edge vector a quarter turn gives its normal. It is not normalised;
                // that is harmless because both polygons are projected on the same axis, so
                // scaling stretches both intervals alike.
                axis.X = -v.Y;
                axis.Y = v.X;
                listAxis.Add(axis);
            }
            return listAxis;
        }

        /// <summary>
        ///使用该轴投影多边形
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="axis"></param>
        /// <returns></returns>
        static AxisProjection ProjectPolygonOnAxis(List<PointF> pts, Vector2D axis)
        {
            AxisProjection axisPrj = new AxisProjection();
            double val_min = 0.0;
            double val_max = 0.0;
            // isFirst seeds min and max from the first vertex, so no sentinel value is needed.
            bool isFirst = true;
            foreach (PointF pt in pts)
            {
                Vector2D v_pt;
                v_pt.X = pt.X;
                v_pt.Y = pt.Y;
                double val = UtilVector2D.DotProduct(axis, v_pt);
                if (isFirst)
                {
                    val_min = val;
                    val_max = val;
                    isFirst = false;
                }
                else
                {  
                    if (val < val_min)
                    {
                        val_min = val;
                    }
                    if(val > val_max)
                    {
                        val_max = val;
                    }
                }
            }
            axisPrj.From = val_min;
            axisPrj.To = val_max;
            return axisPrj;
        }
    }

    class AxisProjection
    {
        double _from;
        double _to;

        public AxisProjection()
        {
            _from = 0.0;
            _to = 0.0;
        }

        public AxisProjection(double fromValue, double toValue)
        {
            _from = fromValue;
            _to = toValue;
        }

        public double From
        {
            get { return _from;}
            set { _from = value;}
        }

        public double To
        {
            get { return _to; }
            set { _to = value; }
        }

        /// <summary>
        /// check wheithr two AxisProjection has an segment whether there has an overlap region.
        /// </summary>
        /// <param name="projection"></param>
        /// <returns></returns>
        public bool CheckOverlap(AxisProjection projection)
        {
            // Strict comparisons make touching ends count as overlap. Example: on axis (0,1) the
            // unit square projects to [0,1] and a square raised by one unit to [1,2]; From 1 is
            // not greater than To 1, so the result is true.
            if (projection.From > _to || projection.To < _from)
            {
                return false;
            }
            return true;
        }
    }
}
