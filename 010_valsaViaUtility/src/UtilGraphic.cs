/*
 * Static 2D geometry helpers for System.Drawing points, sizes and rectangles. They cover
 * point-line side tests, line intersection and projection, distances, extents, rotation and
 * translation, angles, ellipse and circle intersections, arc range tests, and rectangle sizing and
 * fitting. Several angle conventions sit side by side, and callers must pick the matching method.
 * There are radians from the +x axis, degrees from +x in [0, 360), and degrees clockwise from
 * "up", where up means decreasing y as on a screen. Ellipse-line intersection runs as a chain of
 * helpers: translate to the ellipse centre, undo its rotation, stretch the ellipse into a circle,
 * rotate the segment to horizontal, intersect, then undo each step in reverse. No state is shared;
 * results come back through return values, ref/out parameters, or by rewriting elements of
 * caller-supplied arrays and lists.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
	/// <summary>
	/// Holds no fields, so its methods can be called in any order and from any thread without
	/// setup.
	/// </summary>
	public class UtilGraphic
	{
		#region PointLinePosition
		/// <summary>
		/// Classifies pt against the infinite line through ptLineStart→ptLineEnd using the sign of
		/// a 2D cross product. For example, with the line (0,0)→(1,0) and pt (0,1), cross = 1·1 −
		/// 0·0 = 1 &gt; 0, so the result is Right; with y growing downward, that point lies below
		/// the line.
		/// </summary>
		public static PointLinePosition DeterminePointOnLineSide(PointF ptLineStart, PointF ptLineEnd, PointF pt)
		{
			float x1 = ptLineStart.X;
			float y1 = ptLineStart.Y;
			float x2 = ptLineEnd.X;
			float y2 = ptLineEnd.Y;
			float x = pt.X;
			float y = pt.Y;

			// A zero-length line has no direction, so it is reported as Beginning before any cross
			// product is taken.
			if (x1 == x2 && y1 == y2)
			{
				return PointLinePosition.Beginning;
			}

			// Z component of (end − start) × (pt − start); its sign tells the side and its
			// magnitude is twice the triangle area.
			float cross = (x2 - x1) * (y - y1) - (y2 - y1) * (x - x1);

			// Magnitudes below 1e-15 are treated as collinear, so points exactly on the line (or
			// its extension) return On.
			if (Math.Abs(cross) < 1e-15)
				return PointLinePosition.On;

			return cross > 0 ? PointLinePosition.Right : PointLinePosition.Left;
		}
		#endregion

		#region Line

		/// <summary>
		/// Shifts the segment sideways by distance, perpendicular to pt0→pt1, on the chosen side,
		/// and keeps its length and direction.
		/// </summary>
		public static void TransferLineInParallel(PointF pt0, PointF pt1, double distance,
			bool isLeftSide, out PointF pt0New, out PointF pt1New)
		{
			ConstructPerpendicularPoint(pt0, pt1, distance, out pt0New, isLeftSide);
			// The offset found for pt0 is reused for pt1, which is what keeps the new segment
			// parallel to the old one.
			float xSpan = pt0New.X- pt0.X;
			float ySpan = pt0New.Y - pt0.Y;
			pt1New = new PointF();
			pt1New.X = pt1.X + xSpan;
			pt1New.Y = pt1.Y + ySpan;
		}

		// get intersection point for two lines
		// return Bool:   false means no solution, 
		// true means get 1 solution,ttt(x,y)
		public static bool IntersectLines(PointF pt0, PointF pt1, 
			PointF pt2, PointF pt3, out PointF ptIntersect)
		{
			bool bFound = false;
			ptIntersect = new PointF();

			// Each line is written as a·x + b·y = c from its two points; the lines are treated as
			// infinite, not as segments.
			float a1 = pt1.Y - pt0.Y;
			float b1 = pt0.X - pt1.X;
			float c1 = a1 * pt0.X + b1 * pt0.Y;

			float a2 = pt3.Y - pt2.Y;
			float b2 = pt2.X - pt3.X;
			float c2 = a2 * pt2.X + b2 * pt2.Y;

			// Cramer's rule determinant; zero means parallel or coincident lines, and then
			// ptIntersect stays (0,0) and false is returned. Example: (0,0)-(2,2) and (0,2)-(2,0)
			// give D = −8, X = −8/−8 = 1, Y = 1.
			float D = a1 * b2 - a2 * b1;
			if (D != 0)
			{
				// calculate cross point
				ptIntersect.X = (b2 * c1 - b1 * c2) / D;
				ptIntersect.Y = (a1 * c2 - a2 * c1) / D;
				bFound = true;
			}

			return bFound;
		}

		/// <summary>
		/// Tests whether the infinite line through pt2-pt3 crosses segment pt0-pt1. ratio receives
		/// the crossing position along pt0→pt1 (0 at pt0, 1 at pt1) even when it falls outside the
		/// segment.
		/// </summary>
		public static bool IntersectLinesWithExtension(PointF pt0, PointF pt1, PointF pt2, PointF pt3, 
			out double ratio)
		{
			ratio = 0;
			bool bFound = false;

			// Either segment having zero length leaves no direction, so the method returns false
			// with ratio 0.
			if (pt0 == pt1 || pt2==pt3)
			{
				return false;
			}

			// Rotates everything about pt0 by minus the first segment's angle, so pt0→pt1 lies
			// along +x and the crossing can be found by horizontal distance alone.
			double angle = UtilGraphic.CalcLineAngle(pt0, pt1);
			RotatePoint(pt0, ref pt1, -angle);

			RotatePoint(pt0, ref pt2, -angle);
			RotatePoint(pt0, ref pt3, -angle);

			// The second line's angle in the rotated frame; exactly 0 means it is parallel to the
			// first segment, and no crossing is reported.
			angle = UtilGraphic.CalcLineAngle(pt2, pt3);
			if (angle == 0)
			{
				return false;
			}
			
			// Runs back from pt3 along the second line to the height of pt0. Example: pt0 (0,0),
			// pt1 (10,0), pt2 (5,−5), pt3 (5,5) gives angle π/2, x2 ≈ 0, x0 = 5, ratio 0.5.
			double yDist = pt3.Y - pt0.Y;
			double x2 = yDist / Math.Tan(angle);
			double x0 = pt3.X - x2;
			ratio = (x0 - pt0.X) / (pt1.X - pt0.X);

			// A ratio outside [0,1] means the crossing lies on the extension of pt0-pt1; the value
			// is still returned, but the result is false.
			if (ratio >= 0 && ratio <= 1)
			{
				bFound = true;
			}
			
			return bFound;
		}

		public static PointF CalcLineCenter(PointF pt0, PointF pt1)
		{
			double x = (pt0.X + pt1.X) / 2;
			double y = (pt0.Y + pt1.Y) / 2;
            return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// Walks distanceToStartingPoint units from pt0 toward pt1. Distances longer than the
		/// segment run past pt1, and negative ones run back behind pt0. Example: (0,0)-(3,4) with
		/// distance 10 gives factor 2 and (6,8).
		/// </summary>
		public static PointF CalcPointOnLine(PointF pt0, PointF pt1,
			double distanceToStartingPoint)
		{
			// Zero distance returns pt0 unchanged and skips the square root.
			if (distanceToStartingPoint == 0)
				return pt0;

			double dist = CalcDistance(pt0.X, pt0.Y, pt1.X, pt1.Y);
			// A zero-length segment gives no direction, so pt0 is returned.
			if (dist <= 0)
				return pt0;

			double x = pt0.X;
			double y = pt0.Y;
			double factor = distanceToStartingPoint / dist;
			// When a coordinate is equal at both ends, the exact start value is kept instead of
			// being recomputed through the factor.
			if (pt0.X != pt1.X)
			{
				x = factor * (pt1.X - pt0.X) + pt0.X;
			}
			if (pt0.Y != pt1.Y)
			{
				y = factor * (pt1.Y - pt0.Y) + pt0.Y;
			}

			return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// Same as CalcPointOnLine, but the caller passes the fraction of the segment directly: 0.5
		/// gives the midpoint, and 2 gives the point one segment length beyond pt1.
		/// </summary>
		public static PointF CalcPointOnLineByDistanceFactor(PointF pt0, PointF pt1,
			double distanceFactor)
		{
			if (CalcDistance(pt0.X, pt0.Y, pt1.X, pt1.Y) <= 0)
				return pt0;

			double x = pt0.X;
			double y = pt0.Y;
			if (pt0.X != pt1.X)
			{
				x = distanceFactor * (pt1.X - pt0.X) + pt0.X;
			}
			if (pt0.Y != pt1.Y)
			{
				y = distanceFactor * (pt1.Y - pt0.Y) + pt0.Y;
			}

			return new PointF((float)x, (float)y);
		}

		/// <summary>
		/// Moves pt1 along the pt0→pt1 direction so that the segment has the requested length; pt0
		/// never moves. Example: (0,0)-(3,4) with length 10 gives ratio 2 and pt1 = (6,8).
		/// </summary>
		public static void ChangeLineLength(PointF pt0, ref PointF pt1, double length)
		{
			// A non-positive length collapses the segment by placing pt1 on pt0.
			if (length <= 0)
			{
				pt1=pt0;
				return;
			}

			double ptDist = CalcDistForPoints(pt0, pt1);
			// A zero-length segment has no direction to stretch along, so pt1 is left unchanged.
			if (ptDist <= 0)
				return;

			double ratio = length / ptDist;

			double x;
			if (pt0.X == pt1.X)
			{
				x = pt0.X;
			}
			else
			{
				x = (pt1.X - pt0.X) * ratio + pt0.X;
			}

			double y;
			if (pt0.Y == pt1.Y)
			{
				y = pt0.Y;
			}
			else
			{
				y = (pt1.Y - pt0.Y) * ratio + pt0.Y;
			}
			pt1 = new PointF((float)x, (float)y);
		}

        // calculate a value ratio for the perpendicular point of the (x,y) and line
        // considering the pt0 as start point, pt1 as end point
        // return    0: pt == pt0
        //           1: pt == pt1
        //           0.5: middle
        //           > 1:  on extended line, > (pt1,pt)/(pt0,pt1);
        //           < 0:  on extended line, < (pt1,pt)/(pt0,pt1);
        public static double ProjectPointOnLine(PointF pt0, PointF pt1, PointF pt)
        {
            //    Perpendicular Point of X,Y, and line:
            //    pt0 + [(pt1 - pt0) dot (pt- pt0)] / |pt0 - pt1|^2 * (pt1 - pt0)
            // left part (X)
            //    u = (pt1 - pt0) dot (pt- pt0) / |pt0 - pt1|^2
            // if u=0, the point equals to pt0
            // if u=1, the point equasl to pt1
            // if u<0, the perpendicular point is outside of line segment, and at the start point's side
            // if u>1, the perpendicular point is outside of line segment, and at the end point's side
            if (pt0 == pt1 || pt0 == pt)
            {
                // The coincident cases return early, which also avoids dividing by a zero squared
                // length below.
                return 0;
            }
            else if (pt1 == pt)
            {
                return 1;
            }

            double xDist;
            double yDist;
            double dist;
            // Only the third output of ProjectAndResolve is used here; it becomes the numerator of
            // the ratio.
            UtilVector2D.ProjectAndResolve(pt0, pt1, pt, 
                out xDist, out yDist, out dist);

            // Dividing by the squared segment length scales the result so that pt0 maps to 0 and
            // pt1 maps to 1.
            double distLine = UtilGraphic.CalcDistSqForPoints(pt0, pt1);
            return dist / distLine;
        }

		// Calculate the distance between point and start point
		public static double CalcDistanceToLine(PointF ptFrom, PointF ptTo, PointF ptTest)
		{
			double fDist = 0, fDistReal;
			// With a zero-length segment there is no line, so the distance from the single point
			// to ptTest is returned instead.
			if (ptFrom == ptTo)
			{			
				return UtilGraphic.CalcDistForPoints(ptFrom, ptTest);
			}

			double xDist, yDist, dist;
			UtilVector2D.ProjectAndResolve(ptFrom, ptTo, ptTest, out xDist, out yDist, out dist);

			// The first ProjectAndResolve output is treated as a squared value: its square root is
			// returned, and non-positive values give 0.
			fDist = xDist;
			if (fDist > 0)
				fDistReal = Math.Sqrt(fDist);
			else
				fDistReal = 0;

			return fDistReal;
		}
		#endregion Line

		#region Point

		/// <summary>
		/// Euclidean distance in double precision. Non-positive squared sums return 0 before
		/// Math.Sqrt, and a NaN result is also turned into 0.
		/// </summary>
		public static double CalcDistance(double x0, double y0, double x1, double y1)
		{
			double fDistReal = 0;
			double fDist = (x0 - x1) * (x0 - x1) + (y0 - y1) * (y0 - y1);
            if (fDist <= 0)
            {
                return 0;
            }

            fDistReal = Math.Sqrt(fDist);
            if (Double.IsNaN(fDistReal))
            {
                fDistReal = 0;
            }

			return fDistReal;
		}

		/// <summary>
		/// Axis-aligned bounding box of the points as a RectangleF; a null or empty list gives an
		/// empty rectangle at the origin.
		/// </summary>
		public static RectangleF CalcExtents(List<PointF> pts)
		{
			if (pts == null || pts.Count <= 0)
				return new RectangleF();

			double left, top, right, bottom;
			CalcExtents(pts, out left, out top, out right, out bottom);

			return new RectangleF((float)left, (float)top,
				(float)(right - left), (float)(bottom - top));
		}

        /// <summary>
        /// Writes the bounding edges as doubles; all four stay 0 for a null or empty list.
        /// </summary>
        public static void CalcExtents(List<PointF> pts,
            out double left, out double top, out double right, out double bottom)
        {
            left = 0;
            top = 0;
            right = 0;
            bottom = 0;

            if (pts == null || pts.Count <= 0)
                return;
            // Seeding with the first point keeps left ≤ right and top ≤ bottom throughout. A value
            // therefore cannot be both below left and above right, which is why the else-if is
            // enough.
            left = pts[0].X;
            top = pts[0].Y;
            right = pts[0].X;
            bottom = pts[0].Y;

            foreach (PointF pt in pts)
            {
                if (pt.X < left)
                    left = pt.X;
                else if (pt.X > right)
                    right = pt.X;
                if (pt.Y < top)
                    top = pt.Y;
                else if (pt.Y > bottom)
                    bottom = pt.Y;
            }
        }

        /// <summary>
        /// Bounding edges of the two points in either order, so ptEnd may lie above or left of
        /// ptStart.
        /// </summary>
        public static void CalcExtents(PointF ptStart, PointF ptEnd,
            out double left, out double top, out double right, out double bottom)
        {
            CalcExtents(new List<PointF>() { ptStart, ptEnd}, 
                out left, out top, out right, out bottom);
        }

        /// <summary>
        /// Bounding box of the whole array; a null array gives count 0, which the range overload
        /// turns into an empty rectangle.
        /// </summary>
        public static RectangleF CalcExtents(PointF[] pts)
        {
            int count = pts == null ? 0 : pts.Length;
            return CalcExtents(pts, 0, count);
        }

        /// <summary>
        /// Bounding box of pts[startIndex] through pts[startIndex + count − 1].
        /// </summary>
        public static RectangleF CalcExtents(PointF[] pts, 
            int startIndex, int count)
        {
            int numberOfPts = pts == null ? 0:pts.Length;
            // A negative start, a non-positive count, or a count larger than the array returns a
            // zero rectangle; a null array fails the count check because its length is taken as 0.
            if (startIndex < 0
                || count <= 0 || count > numberOfPts)
            {
                return new RectangleF(0, 0, 0, 0);
            }

            float left = pts[startIndex].X;
            float top = pts[startIndex].Y;
            float right = pts[startIndex].X;
            float bottom = pts[startIndex].Y;

            // j is one past the last index examined.
            int j = startIndex + count;
            for (int i = startIndex; i < j; i++)
            {
                PointF pt = pts[i];
                if (pt.X < left)
                    left = pt.X;
                else if (pt.X > right)
                    right = pt.X;
                if (pt.Y < top)
                    top = pt.Y;
                else if (pt.Y > bottom)
                    bottom = pt.Y;
            }
            return new RectangleF(left, top, right - left, bottom - top);
        }

		/// <summary>
		/// Integer version for Point arrays; width and height come out as right − left, so a single
		/// point gives a 0×0 rectangle at that point.
		/// </summary>
		public static Rectangle CalcExtents(Point[] pts)
		{
			int numberOfPts = pts == null ? 0 : pts.Length;
			if (numberOfPts <= 0)
				return new Rectangle(0, 0, 0, 0);
			int left = pts[0].X;
			int top = pts[0].Y;
			int right = pts[0].X;
			int bottom = pts[0].Y;

			for (int i = 0; i < numberOfPts; i++)
			{
				Point pt = pts[i];
				if (pt.X < left)
					left = pt.X;
				else if (pt.X > right)
					right = pt.X;
				if (pt.Y < top)
					top = pt.Y;
				else if (pt.Y > bottom)
					bottom = pt.Y;
			}
			return new Rectangle(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Accepts points as separate arguments. The empty case builds a Rectangle, which converts
		/// implicitly to RectangleF.
		/// </summary>
		public static RectangleF CalcExtents2(params PointF[] pts)
		{
			int numberOfPts = pts == null ? 0 : pts.Length;
			if (numberOfPts <= 0)
				return new Rectangle(0, 0, 0, 0);

			float left = pts[0].X;
			float top = pts[0].Y;
			float right = pts[0].X;
			float bottom = pts[0].Y;

			for (int i = 0; i < numberOfPts; i++)
			{
				PointF pt = pts[i];
				if (pt.X < left)
					left = pt.X;
				else if (pt.X > right)
					right = pt.X;
				if (pt.Y < top)
					top = pt.Y;
				else if (pt.Y > bottom)
					bottom = pt.Y;
			}
			return new RectangleF(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Squared distance without a square root. The subtractions and products run in float and
		/// are widened to double only on return.
		/// </summary>
		public static double CalcDistSqForPoints(PointF pt0, PointF pt1)
		{
			return (pt0.X - pt1.X) * (pt0.X - pt1.X) + (pt0.Y - pt1.Y) * (pt0.Y - pt1.Y);
		}

		/// <summary>
		/// this is a real distance
		/// </summary>
		public static double CalcDistForPoints(PointF pt0, PointF pt1)
		{
			double fDistReal = 0;
			double fDist = (pt0.X - pt1.X) * (pt0.X - pt1.X) + (pt0.Y - pt1.Y) * (pt0.Y - pt1.Y);
			// A non-positive squared sum returns 0 directly, so Math.Sqrt never sees a negative
			// value.
			if (fDist <= 0)
				return 0;

			fDistReal = Math.Sqrt(fDist);
			if (Double.IsNaN(fDistReal))
				fDistReal = 0;

			return fDistReal;
		}

		/// <summary>
		/// Rotates pt about ptCenter by fAngle radians using the standard rotation matrix. Because
		/// y grows downward, positive angles turn clockwise on screen. Example: (1,0) about the
		/// origin by π/2 gives (0,1).
		/// </summary>
		public static void RotatePoint(Point ptCenter, ref Point pt, double fAngle)
		{
			pt.X = pt.X - ptCenter.X;
			pt.Y = pt.Y - ptCenter.Y;
			int x, y;

			double sina = Math.Sin(fAngle);
			double cosa = Math.Cos(fAngle);

			// The int casts truncate toward zero instead of rounding, so values such as 0.9999
			// become 0 and repeated rotations drift.
			x = (int)(cosa * pt.X - sina * pt.Y);
			y = (int)(sina * pt.X + cosa * pt.Y);

			pt.X = x + ptCenter.X;
			pt.Y = y + ptCenter.Y;
		}

        /// <summary>
        /// Float version of the same rotation; the result overwrites pt.
        /// </summary>
        public static void RotatePoint(PointF ptCenter, ref PointF pt, double fAngle)
        {
            pt.X = pt.X - ptCenter.X;
            pt.Y = pt.Y - ptCenter.Y;
            float x, y;

            double sina = Math.Sin(fAngle);
            double cosa = Math.Cos(fAngle);

            x = (float)(cosa * pt.X - sina * pt.Y);
            y = (float)(sina * pt.X + cosa * pt.Y);

            pt.X = x + ptCenter.X;
            pt.Y = y + ptCenter.Y;
        }

        /// <summary>
        /// Rotates a double-precision coordinate pair about a float centre; x and y are overwritten
        /// with the result.
        /// </summary>
        public static void RotatePoint(PointF ptCenter, ref double x, 
            ref double y, double fAngle)
        {
            x = x - ptCenter.X;
            y = y - ptCenter.Y;

            double sina = Math.Sin(fAngle);
            double cosa = Math.Cos(fAngle);

            double xNew = (cosa * x - sina * y);
            double yNew = (float)(sina * x + cosa * y);

            x = xNew + ptCenter.X;
            y = yNew + ptCenter.Y;
        }

        /// <summary>
        /// Same rotation with the centre given as separate doubles.
        /// </summary>
        public static void RotatePoint(double xCenter, double yCenter, 
            ref double x, ref double y, double fAngle)
        {
            x = x - xCenter;
            y = y - yCenter;

            double sina = Math.Sin(fAngle);
            double cosa = Math.Cos(fAngle);

            double xNew = (cosa * x - sina * y);
            double yNew = (float)(sina * x + cosa * y);

            x = xNew + xCenter;
            y = yNew + yCenter;
        }

        /// <summary>
        /// Converts degrees to radians and delegates to the radian RotatePoint.
        /// </summary>
        public static void RotatePointInDegree(PointF ptCenter, 
            ref PointF pt, double fAngle)
        {
            fAngle = UnitConverter.Degree2Radian(fAngle);
            RotatePoint(ptCenter, ref pt, fAngle);
        }

        public static void RotatePointInDegree(PointF ptCenter, ref double x,
            ref double y, double fAngle)
        {
            fAngle = UnitConverter.Degree2Radian(fAngle);
            RotatePoint(ptCenter, ref x, ref y, fAngle);
        }

        public static void RotatePointInDegree(double xCenter, double yCenter, ref double x,
            ref double y, double fAngle)
        {
            fAngle = UnitConverter.Degree2Radian(fAngle);
            RotatePoint(xCenter, yCenter, ref x, ref y, fAngle);
        }

        /// <summary>
        /// Converts degrees to radians, then rotates every list element in place through
        /// RotatePoints.
        /// </summary>
        public static void RotatePointsInDegree(PointF ptCenter, List<PointF> pts, double fAngle)
        {
            fAngle = UnitConverter.Degree2Radian(fAngle);
            RotatePoints(ptCenter, pts, fAngle);
        }

        /// <summary>
        /// Rotates every list element about ptCenter by fAngle radians. A null or empty list is
        /// left alone.
        /// </summary>
        public static void RotatePoints(PointF ptCenter, List<PointF> pts, double fAngle)
        {
            int count = pts == null ? 0 : pts.Count;
            if (count <= 0)
                return;

            float x, y;
            // Sine and cosine are computed once and shared by all points.
            double sina = Math.Sin(fAngle);
            double cosa = Math.Cos(fAngle);

            for (int i = 0; i < count; i++)
            {
                PointF ptSrc = pts[i];
                ptSrc.X = ptSrc.X - ptCenter.X;
                ptSrc.Y = ptSrc.Y - ptCenter.Y;

                x = (float)(cosa * ptSrc.X - sina * ptSrc.Y);
                y = (float)(sina * ptSrc.X + cosa * ptSrc.Y);

                ptSrc.X = x + ptCenter.X;
                ptSrc.Y = y + ptCenter.Y;
                // PointF is a value type, so the list indexer hands back a copy; storing it back
                // is what makes the rotation stick.
                pts[i] = ptSrc;
            }
        }

        /// <summary>
        /// Rotates a rectangle about its own centre; the result is four corner points, not a
        /// rectangle, because a rotated box is no longer axis-aligned.
        /// </summary>
        public static void RotateRectangle(RectangleF r, double fAngle, out PointF[] vPoints)
        {
            PointF ptCenter = new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
            RotateRectangle(r, fAngle, ptCenter, out vPoints);
        }

        public static void RotateRectangle(RectangleF r, double fAngle, 
            PointF ptCenter, out PointF[] vPoints)
        {
            // Corners are listed top-left, top-right, bottom-right, bottom-left before rotation,
            // and keep that order in vPoints.
            vPoints = new PointF[4];
            vPoints[0] = new PointF(r.X, r.Y);
            vPoints[1] = new PointF(r.Right, r.Y);
            vPoints[2] = new PointF(r.Right, r.Bottom);
            vPoints[3] = new PointF(r.X, r.Bottom);

            double x, y;
            double sina = Math.Sin(fAngle);
            double cosa = Math.Cos(fAngle);
            for (int i = 0; i < 4; i++)
            {
                PointF pt = vPoints[i];
                pt.X = pt.X - ptCenter.X;
                pt.Y = pt.Y - ptCenter.Y;

                x = (cosa * pt.X - sina * pt.Y);
                y = (sina * pt.X + cosa * pt.Y);

                pt.X = (float)(x + ptCenter.X);
                pt.Y = (float)(y + ptCenter.Y);
                
                vPoints[i] = pt;
            }
        }

		/// <summary>
		/// Array elements are variables, so X and Y can be changed in place without copying; a null
		/// array does nothing.
		/// </summary>
		public static void TranslatePoints(PointF[] pts, float delta_x, float delta_y)
		{
            int numberOfPts = pts == null ? 0:pts.Length;
            for (int i = 0; i < numberOfPts; i++)
			{
				pts[i].X += delta_x;
				pts[i].Y += delta_y;
			}
		}

		/// <summary>
		/// List elements are copies of PointF values, so each moved point is written back by index.
		/// </summary>
		public static void TranslatePoints(List<PointF> pts, float delta_x, float delta_y)
		{
            int count = pts == null ? 0 : pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.X += delta_x;
                pt.Y += delta_y;
                pts[i] = pt;
            }
        }

		/// <summary>
		/// Shifts pt in place through ref; the PointF-returning overload below leaves its argument
		/// untouched and returns a new point.
		/// </summary>
		public static void TranslatePoint(ref PointF pt, float delta_x, float delta_y)
		{
			pt.X += delta_x;
			pt.Y += delta_y;
		}

		public static void TranslatePoint(ref Point pt, int delta_x, int delta_y)
		{
			pt.X += delta_x;
			pt.Y += delta_y;
		}

		public static PointF TranslatePoint(PointF pt, float delta_x, float delta_y)
		{
			return new PointF(pt.X + delta_x, pt.Y + delta_y);
		}

		/// <summary>
		/// Moves the rectangle; Width and Height are not touched.
		/// </summary>
		public static void TranslateRectangle(ref RectangleF r, float delta_x, float delta_y)
		{
			r.X += delta_x;
			r.Y += delta_y;			
		}

		public static void TranslateRectangle(ref Rectangle r, int delta_x, int delta_y)
		{
			r.X += delta_x;
			r.Y += delta_y;	
		}

        /// <summary>
        /// Moves every point of the polyline in place; a null data object is ignored.
        /// </summary>
        public static void TranslatePolylineData(PolylineData data, 
            float delta_x, float delta_y)
        {
            if (data != null)
            {
                TranslatePoints(data.Points, delta_x, delta_y);
            }
        }

		/// <summary>
		/// Maps the points from their own bounding box onto rNew by scaling each axis
		/// independently. Example: old x range 0..10 mapped to rNew.X = 100 with width 50 sends x =
		/// 4 to 0.4·50 + 100 = 120.
		/// </summary>
		public static void FitPointsInNewExtents(List<PointF> pts, RectangleF rNew)
		{
			// With fewer than two points there is no extent to scale, so the list is left as it
			// is.
			if (pts == null || pts.Count <= 1)
				return;

			RectangleF r = CalcExtents(pts);
			float w = r.Width;
			float h = r.Height;
			float w1 = rNew.Width;
			float h1 = rNew.Height;

			float x, y;
			List<PointF> ptsNew = new List<PointF>();
            ptsNew.Capacity = pts.Count;

			foreach (PointF pt in pts)
			{
				// A zero-width source extent cannot be divided by, so every x collapses onto
				// rNew.X; the same rule applies to height below.
				if (w > 0)
				{
					x = ((pt.X - r.X) / w) * w1 + rNew.X;
				}
				else
				{
					x = rNew.X;
				}

				if (h > 0)
				{
					y = ((pt.Y - r.Y) / h) * h1 + rNew.Y;
				}
				else
				{
					y = rNew.Y;
				}
				ptsNew.Add(new PointF(x, y));
			}

            int index = 0;
			// The mapped points are written back over the caller's list, keeping the same count
			// and order.
			foreach (PointF pt in ptsNew)
			{
                pts[index] = pt;
                index++;
			}
		}

		/// <summary>
		/// Converts the points into coordinates relative to ptRelative by subtracting it from each
		/// one in place.
		/// </summary>
		public static void RelateToPoint(PointF[] pts, PointF ptRelative)
		{
            int numberOfPts = pts == null ? 0 : pts.Length;
            for (int i = 0; i < numberOfPts; i++)
			{
				PointF pt = pts[i];
				pt.X = pt.X - ptRelative.X;
				pt.Y = pt.Y - ptRelative.Y;
				pts[i] = pt;
			}
		}

        public static void RelateToPoint(List<PointF> pts, PointF ptRelative)
        {
            int count = pts == null ? 0 : pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.X = pt.X - ptRelative.X;
                pt.Y = pt.Y - ptRelative.Y;
                pts[i] = pt;
            }
        }

		public static void RelateToPoint(ref PointF pt, PointF ptRelative)
		{
			pt.X = pt.X - ptRelative.X;
			pt.Y = pt.Y - ptRelative.Y;
		}

		public static void RelateToPoint(ref float x, ref float y, PointF ptRelative)
		{
			x = x - ptRelative.X;
			y = y - ptRelative.Y;
		}

		public static void RelateToPoint(ref RectangleF r, PointF ptRelative)
		{
			r.X = r.X - ptRelative.X;
			r.Y = r.Y - ptRelative.Y;
		}

		#endregion

		#region Angle

		/// <summary>
		/// acquire the angle in radians
		/// </summary>
		public static double CalcLineAngle(Point pt0, Point pt1)
		{
			double fAngle = 0;
			// Returns radians from the +x axis via Atan2, in (−π, π]. Vertical segments get ±π/2
			// directly, and identical points get 0 instead of an undefined angle.
			if (pt0.X == pt1.X)
			{
				if (pt0.Y == pt1.Y)
				{
					fAngle = 0;
				}
				else if (pt0.Y < pt1.Y)
				{
                    fAngle = Math.PI / 2;
				}
				else
				{
                    fAngle = -Math.PI / 2;
				}
			}
			else
			{
				fAngle = Math.Atan2(pt1.Y - pt0.Y, pt1.X - pt0.X);
			}

			return fAngle;
		}

		/// <summary>
		/// PointF version; same rules and range as the Point overload.
		/// </summary>
		public static double CalcLineAngle(PointF pt0, PointF pt1)
		{
			double fAngle = 0;
			if (pt0.X == pt1.X)
			{
				if (pt0.Y == pt1.Y)
				{
					fAngle = 0;
				}
				else if (pt0.Y < pt1.Y)
				{
					fAngle = Math.PI / 2;
				}
				else
				{
					fAngle = -Math.PI / 2;
				}
			}
			else
			{
				fAngle = Math.Atan2(pt1.Y - pt0.Y, pt1.X - pt0.X);
			}

			return fAngle;
		}

		/// <summary>
		/// Degrees from +x in [0, 360). Vertical segments are 90 when y increases and 270 when it
		/// decreases, and identical points give 0.
		/// </summary>
		public static double CalcLineAngleDegree(PointF pt0, PointF pt1)
		{
			double fAngle = 0;
			if (pt0.X == pt1.X)
			{
				if (pt0.Y == pt1.Y)
				{
					fAngle = 0;
				}
				else if (pt0.Y < pt1.Y)
				{
					fAngle = 90;
				}
				else
				{
					fAngle = 270;
				}
			}
			else
			{
				fAngle = Math.Atan2(pt1.Y - pt0.Y, pt1.X - pt0.X);
				fAngle = UnitConverter.Radian2Degree(fAngle);

				// Atan2 yields (−180, 180], so negative results are wrapped. Example: (0,0)→(1,−1)
				// gives −45, which becomes 315.
				if (fAngle < 0)
					fAngle += 360;
			}

			return fAngle;
		}

        /// <summary>
        /// Same degree calculation as the PointF overload, taking separate coordinates.
        /// </summary>
        public static double CalcLineAngleDegree(float x0, float y0, float x1, float y1)
        {
            double fAngle = 0;
            if (x0 == x1)
            {
                if (y0 == y1)
                {
                    fAngle = 0;
                }
                else if (y0 < y1)
                {
                    fAngle = 90;
                }
                else
                {
                    fAngle = 270;
                }
            }
            else
            {
                fAngle = Math.Atan2(y1 - y0, x1 - x0);
                fAngle = UnitConverter.Radian2Degree(fAngle);

                if (fAngle < 0)
                    fAngle += 360;
            }

            return fAngle;
        }

		/// <summary>
		/// Radians measured clockwise from the upward (−y) direction, in [0, 2π). Examples:
		/// (0,0)→(1,0) is π/2, (0,0)→(0,−1) is 0, and (0,0)→(−1,0) is 3π/2.
		/// </summary>
		public static double CalcLineAngleFromYAxis(PointF pt0, PointF pt1)
		{
			double fAngle = 0;
			if (pt0.Y == pt1.Y)
			{
				if (pt0.X == pt1.X)
				{
					fAngle = 0;
				}
				else if (pt0.X < pt1.X)
				{
					fAngle = Math.PI / 2;
				}
				else
				{
					fAngle = -Math.PI / 2;
				}
			}
			else
			{
				// Swapping the Atan2 arguments and negating the y difference is what makes the
				// angle start from up and turn clockwise.
				fAngle = Math.Atan2(pt1.X - pt0.X, pt0.Y - pt1.Y);
			}

			// Negative Atan2 results are shifted by 2π so the angle lies in [0, 2π).
			if (fAngle < 0)
				fAngle += Math.PI * 2;
			return fAngle;
		}

		/// <summary>
		/// Angle from the ptStart ray to the ptEnd ray, both measured from up. Because each lies in
		/// [0, 2π), the difference can be negative and lies in (−2π, 2π).
		/// </summary>
		public static double CalcAngleFor2Lines(PointF ptCenter, PointF ptStart, PointF ptEnd)
		{			
			double fAngle = CalcLineAngleFromYAxis(ptCenter, ptStart);
			return CalcLineAngleFromYAxis(ptCenter, ptEnd) - fAngle;
		}

		/// <summary>
		/// Degree version of CalcAngleFor2Lines; it has the same signed range, in degrees.
		/// </summary>
		public static double CalcDegreeAngleFor2Lines(PointF ptCenter, PointF ptStart, PointF ptEnd)
		{			
			double fAngle = CalcLineAngleFromYAxis(ptCenter, ptStart);
			
			return UnitConverter.Radian2Degree(CalcLineAngleFromYAxis(ptCenter, ptEnd) - fAngle);
		}

		/// <summary>
		/// Places a point distanceToStartPoint from ptStart, turned by angle degrees from the
		/// ptStart→ptEnd direction. Example: line (0,0)→(1,0), angle 90, distance 5 gives
		/// angleInter π/2 and the point (0,−5), above the line on screen; angle 0 lies along the
		/// line.
		/// </summary>
		public static PointF ResolveAnglePoint(PointF ptStart, PointF ptEnd, 
            double angle, double distanceToStartPoint)
		{
			double angleLine = CalcLineAngle(ptStart, ptEnd);
			double angleRot = UnitConverter.Degree2Radian(angle);

			// A non-positive distance returns ptStart, so the angles computed above go unused in
			// that case.
			if (distanceToStartPoint <= 0)
				return ptStart;

			// A zero-length line has no direction, so the point is placed straight up from
			// ptStart.
			if (ptStart.X == ptEnd.X && ptStart.Y == ptEnd.Y)
			{
				return new PointF(ptStart.X, (float)(ptStart.Y - distanceToStartPoint));
			}

			// Subtracting the line's screen angle makes the requested angle relative to the line
			// instead of to the x axis.
			double angleInter = angleRot - angleLine;

			double x = distanceToStartPoint * Math.Cos(angleInter);		
			double y = distanceToStartPoint * Math.Sin(angleInter);

			double xNew = x + ptStart.X;
			// The y offset is subtracted because y grows downward, so positive angles turn
			// counterclockwise on screen.
			y = ptStart.Y - y;

			return new PointF((float)xNew,(float)y);
		}
        #endregion

        #region Ellipse

        /// <param name="r">bounding rectangle</param>
		public static bool IntersectEllipseLine(RectangleF r, PointF ptEnd, 
			out PointF ptIntersection)
		{
            // Finds where the ray from the centre of the axis-aligned ellipse bounded by r toward
            // ptEnd meets the ellipse. The initial value is a Point that converts implicitly to
            // PointF.
            ptIntersection = new Point();

			// A flat ellipse has no usable boundary, so false is returned.
			if (r.Width <= 0 || r.Height <= 0)
			{
				return false;
			}

            float xCenter = (r.Left + r.Right) / 2;
            float yCenter = (r.Top + r.Bottom) / 2;
			// A vertical ray would give an infinite slope below, so the top or bottom of r is
			// returned directly; the top is chosen when ptEnd is level with or above the centre.
			if (xCenter == ptEnd.X)
			{
				ptIntersection.X = xCenter;
				if (ptEnd.Y <= yCenter)
				{
					ptIntersection.Y = r.Top;
				}
				else
				{
					ptIntersection.Y = r.Bottom;
				}
				return true;
			}

			PointF ptTmp;
            double a = (r.Right-r.Left)/2;
            double b = (r.Bottom - r.Top) / 2;

			ptTmp = ptEnd;
            TranslatePoint(ref ptTmp, -xCenter, -yCenter);

			// In centre-relative coordinates the ray is y = factor·x. Substituting into x²/a² +
			// y²/b² = 1 gives the |x| below. Example: r (0,0,10,10) and ptEnd (15,5) give factor
			// 0, x = 5, and the result (10,5).
			double factor = (double)ptTmp.Y / (double)ptTmp.X;
			double x = Math.Sqrt(a * a * b * b / (a * a * factor * factor + b * b));
			// The square root is always non-negative, so the sign is taken from ptEnd's side of
			// the centre; y follows from the slope.
			if (ptTmp.X <= 0)
			{
				x = -1 * x;
			}
			double y = factor * x;

			ptIntersection.X = (float)x;
			ptIntersection.Y = (float)y;
            TranslatePoint(ref ptIntersection, xCenter, yCenter);

			return true;
		}

        /// <summary>
        /// Get intersections with the ellipse.
        /// Possible intersection number: 0, 1, 2.
        /// </summary>
        public static List<PointF> IntersectEllipseWithLine(RectangleF r,
            double rotation, PointF pt0, PointF pt1)
        {
            // Works in coordinates centred on r: both segment ends are shifted, the private helper
            // intersects, and the results are shifted back. pt0 and pt1 are local copies, so the
            // caller's points are unchanged.
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(r);
            double w = r.Width;
            double h = r.Height;
            float x = ptCenter.X;
            float y = ptCenter.Y;
            UtilGraphic.TranslatePoint(ref pt0, -x, -y);
            UtilGraphic.TranslatePoint(ref pt1, -x, -y);

            List<PointF> pts = IntersectEllipseWithLine(w, h, rotation, pt0, pt1);
            UtilGraphic.TranslatePoints(pts, x, y);
            return pts;
        }

        /// <summary>
        /// Get the point on the ellipse for the given angle.
        /// The angle is in degrees, clockwise, and starts with the upward direction
        /// such as 
        ///         0/360
        ///      270    90
        ///         180  
        /// 
        /// </summary>
        public static PointF CalcPointOnEllipse(RectangleF r, double angle)
        {
            float x = (r.Left + r.Right) / 2;
            float y = (r.Top + r.Bottom) / 2;

            // ClampAngle adjusts angle in place before the cardinal checks, so those checks
            // compare against the adjusted value.
            UtilValueRange.ClampAngle(ref angle);
            // Exact quarter angles return the edge midpoints of r directly; this also keeps 90 and
            // 270 away from the infinite tangent below.
            if (angle == 0 || angle == 360)
            {
                return new PointF(x, r.Top);
            }
            else if (angle == 90)
            {
                return new PointF(r.Right, y);
            }
            else if (angle == 180)
            {
                return new PointF(x, r.Bottom);
            }
            else if (angle == 270)
            {
                return new PointF(r.Left, y);
            }
            else if (r.Width <= 0)
            {
                return new PointF(r.X, y);
            }
            else if (r.Height <= 0)
            {
                return new PointF(x, r.Y);
            }

            double a = (r.Right - r.Left) / 2;
            double b = (r.Bottom - r.Top) / 2;
            double offsetX;
            double offsetY;
            double a2 = a * a;
            double b2 = b * b;
            double tan = Math.Tan(UnitConverter.Degree2Radian(angle));
            // Along a ray at angle θ from up, offsetX = tan θ · offsetY. Solving with x²/a² +
            // y²/b² = 1 gives offsetY. Example: a = b = 5 at 45° gives offsetY = √12.5 ≈ 3.54, so
            // centre (5,5) maps to (8.54, 1.46).
            offsetY = Math.Sqrt(a2 * b2 / (tan * tan * b2 + a2));
            offsetX = Math.Abs(tan * offsetY);
            
            // Both offsets are magnitudes; the angle range chooses the quadrant, with 0-90
            // up-right, 90-180 down-right, 180-270 down-left and the rest up-left.
            if (angle < 90)
            {
                return new PointF((float)(x + offsetX),
                    (float)(y - offsetY));
            }
            if (angle < 180)
            {
                return new PointF((float)(x + offsetX),
                    (float)(y + offsetY));
            }
            if (angle < 270)
            {
                return new PointF((float)(x - offsetX),
                    (float)(y + offsetY));
            }
            return new PointF((float)(x - offsetX),
                (float)(y - offsetY));
        }

        /// <summary>
        /// Point-in-ellipse test for the axis-aligned ellipse bounded by r, with boundary points
        /// counted as inside.
        /// </summary>
        public static bool IsPointInEllipse(RectangleF r, PointF pt)
        {
            // A cheap bounding-box rejection first; IsPointInRect counts the edges as inside.
            if (!IsPointInRect(pt.X, pt.Y, r.Left, r.Top, r.Right, r.Bottom))
            {
                return false;
            }

            float xCenter = (r.Left + r.Right) / 2;
            float yCenter = (r.Top + r.Bottom) / 2;

            double xFactor = r.Width / 2;
            double yFactor = r.Height / 2;

            double xOffset = pt.X - xCenter;
            double yOffset = pt.Y - yCenter;

            // Normalised ellipse equation: (dx/a)² + (dy/b)² ≤ 1 means inside or on the boundary.
            return (xOffset * xOffset / (xFactor * xFactor) + yOffset * yOffset / (yFactor * yFactor)) <= 1;
        }

        /// <summary>
        /// Approximate ellipse perimeter from the semi-axes of r.
        /// </summary>
        public static double CalcPerimeterForEllipse(RectangleF r)
        {
            double a = (r.Right - r.Left) / 2;
            double b = (r.Bottom - r.Top) / 2;

            // A zero semi-axis degenerates to a line traversed out and back, so the length is 4
            // times the other semi-axis.
            if (a <= 0)
            {
                return b * 4;
            }
            else if (b <= 0)
            {
                return a * 4;
            }
            else
            {
                // h = ((a − b)/(a + b))² feeds a closed-form approximation. For a circle h = 0,
                // the factor is 1, and the result is 2πr.
                double h = (a - b) * (a - b) / ((a + b) * (a + b));
                double factor = 1 + 3 * h / (10 + Math.Sqrt(4 - 3 * h));
                return Math.PI * (a + b) * factor;
            }
        }

        #endregion Ellipse

        #region Arc

        /// <summary>
        /// Get intersections with the circle with the center at (0, 0).
        /// Possible intersection number: 0, 1, 2.
        /// </summary>
        public static List<PointF> IntersectLineWithCircle(double r,
            PointF pt0, PointF pt1)
        {
            // The segment is tested against the circle of radius r at the origin. The horizontal
            // and vertical helpers only accept crossings within the segment's own coordinate
            // range.
            List<PointF> pts = new List<PointF>();

            // calculate the cross points between line y = k * x + m and circle
            // x*x + y*y = r*r
            // we get
            // x = (-k*m +- sqrt(k*k*m*m - (k*k+1) * (m*m-r*r) ) ) / (k*k+1) 
            // y = k*x+m

            // 1. same points
            if (pt0 == pt1)
            {
                // A degenerate segment counts only if the point lies exactly on the circle under
                // float comparison.
                if (pt0.X * pt0.X + pt0.Y * pt0.Y == r * r)
                {
                    pts.Add(pt0);
                }
                return pts;
            }

            // 2. vertical line
            if (pt0.X == pt1.X)
            {
                return IntersectVLineWithCircle(r, pt0.X, pt0.Y, pt1.Y);
            }

            // 3. horizontal line
            if (pt0.Y == pt1.Y)
            {
                return IntersectHLineWithCircle(r, pt0.Y, pt0.X, pt1.X);
            }

            // 4. rotate to a horizontal line
            PointF ptCenter = new PointF(0, 0);
            // Rotating both ends about the origin by minus the segment angle makes the segment
            // horizontal. The circle is unchanged by a rotation about its centre, so the crossings
            // can be found on a horizontal line.
            double angle = CalcLineAngle(pt0, pt1);
            PointF x0 = pt0, x1 = pt1;

            RotatePoint(ptCenter, ref x0, -angle);
            RotatePoint(ptCenter, ref x1, -angle);

            // x0.Y is taken as the height of the rotated segment; x1.Y is not consulted.
            pts = IntersectHLineWithCircle(r, x0.Y, x0.X, x1.X);

            // Rotating the crossings back by the same angle returns them to the caller's frame.
            RotatePoints(ptCenter, pts, angle);
            return pts;
        }

        /// <summary>
        /// The angle is in degrees with the upward direction as 0.
        /// Positive of the angle means clockwise.
        /// </summary>
        public static PointF CalcPointOnCircle(double xCenter, double yCenter,
            double radius, double angle)
        {
            // NormalizeRotation adjusts angle before the cardinal checks, so those checks see the
            // normalised value.
            angle = UtilValue.NormalizeRotation(angle);
            // Exact quarter angles give exact results without trigonometric round-off; 0 is
            // straight up, at yCenter − radius.
            if (angle == 0 || angle == 360)
            {
                return new PointF((float)xCenter, (float)(yCenter - radius));
            }
            else if (angle == 90)
            {
                return new PointF((float)(xCenter + radius), (float)yCenter);
            }
            else if (angle == 180)
            {
                return new PointF((float)xCenter, (float)(yCenter + radius));
            }
            else if (angle == 270)
            {
                return new PointF((float)(xCenter - radius), (float)yCenter);
            }
            else if (radius <= 0)
            {
                return new PointF((float)xCenter, (float)yCenter);
            }

            double angleRadian = UnitConverter.Degree2Radian(angle);
            // Clockwise from up: x = sin·r and y = −cos·r. Example: angle 30 and r = 2 give an
            // offset of (1, −1.732), up and to the right on screen.
            double x = Math.Sin(angleRadian) * radius;
            double y = -Math.Cos(angleRadian) * radius;

            return new PointF((float)(xCenter + x), (float)(yCenter + y));
        }

        /// <summary>
        /// Shifts by 90 degrees so that 0 points right (+x) instead of up. Example: angle 0 returns
        /// (xCenter + radius, yCenter).
        /// </summary>
        public static PointF CalcPointOnCircleH(double xCenter, double yCenter,
            double radius, double angle)
        {
            return CalcPointOnCircle(xCenter, yCenter, radius, angle + 90);
        }

        /// <summary>
        /// Determine if a point is within the arc range.
        /// </summary>
        public static bool IsPointInArcSweepAngle(RectangleF r, double angleStart,
            double angleSweep, PointF pt)
        {
            // A flat bounding rectangle has no arc, so false is returned.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return false;
            }

            PointF ptCenter = CalcRectangleFCenter(r);
            double angleEnd = angleStart + angleSweep;

            // The point's direction from the centre, in degrees from +x in [0, 360).
            double angle = UtilGraphic.CalcLineAngleDegree(ptCenter, pt);
            // Adding 360 to angles below the start handles arcs that pass 360. Example: start 300
            // and sweep 90 give an end of 390, and a point at 10° becomes 370, which is inside.
            if (angle < angleStart)
            {
                angle += 360;
            }

            return angle >= angleStart && angle <= angleEnd;
        }

        public static void CalcArcEndPoints(RectangleF r, double angleStart, double angleSweep,
            out PointF ptStart, out PointF ptEnd)
        {
            // Arc angles are measured from +x, while CalcPointOnEllipse measures from up; adding
            // 90 converts between them.
            ptStart = CalcPointOnEllipse(r, angleStart + 90);
            ptEnd = CalcPointOnEllipse(r, angleStart + angleSweep + 90);
        }

        public static void CalcArcEndPoints(RectangleF r, double angleStart, double angleSweep,
            out PointF ptStart, out PointF ptEnd, double rotation)
        {
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(r);
            ptStart = CalcPointOnEllipse(r, angleStart + 90);
            ptEnd = CalcPointOnEllipse(r, angleStart + angleSweep + 90);
            // The end points are rotated about the rectangle centre by rotation degrees after they
            // are placed on the unrotated ellipse.
            RotatePointInDegree(ptCenter, ref ptStart, rotation);
            RotatePointInDegree(ptCenter, ref ptEnd, rotation);
        }

        public static bool IsPointWithinArcRange(PointF ptArcCenter, double angleStart, 
            double angleSweep, PointF pt)
        {
            bool isWithin = false;
            // Points that IsValidPoint rejects are reported as outside the range.
            if (UtilGraphicObjects.IsValidPoint(pt))
            {
                double angle = CalcLineAngleDegree(ptArcCenter, pt);
                isWithin = IsAngleWithinArcRange(angleStart, angleSweep, angle);
            }
            return isWithin;
        }

        public static bool IsAngleWithinArcRange(double angleStart, double angleSweep,
            double angleTest)
        {
            // All three angles are normalised before the range test.
            angleStart = UtilValue.NormalizeRotation(angleStart);
            angleSweep = UtilValue.NormalizeRotation(angleSweep);
            angleTest = UtilValue.NormalizeRotation(angleTest);

            double d1 = angleStart;
            double d2 = angleStart + angleSweep;
            // The second test covers arcs that cross 360. Example: with normalised start 350,
            // sweep 20 and test 5, d2 is 370 and 5 + 360 = 365 falls inside.
            return (angleTest >= d1 && angleTest <= d2)
                || (angleTest + 360 >= d1 && angleTest + 360 <= d2);
        }

        #endregion Arc

        #region Rectangle

        /// <summary>
        /// Inclusive on all four edges.
        /// </summary>
        public static bool IsPointInRect(float x, float y, 
            float leftRect, float topRect, float rightRect, float bottomRect)
        {
            return ((x >= leftRect) && (x <= rightRect) && (y >= topRect) && (y <= bottomRect));
        }

        /// <summary>
        /// Square box test: true when both offsets from the centre lie within ±buffer, edges
        /// included. A negative buffer makes the test always false.
        /// </summary>
        public static bool IsPointWithinBuffer(float xCenter, float yCenter, float buffer,
            float x, float y)
        {
            float xDeltaAbs = x - xCenter;
            float yDeltaAbs = y - yCenter;

            return (xDeltaAbs >= -buffer) && (xDeltaAbs <= buffer) &&
                   (yDeltaAbs >= -buffer) && (yDeltaAbs <= buffer);
        }

        /// <summary>
        /// Stops at the first point inside r. RectangleF.Contains counts the left and top edges but
        /// not the right and bottom ones. A null list gives false.
        /// </summary>
        public static bool ContainAnyPoint(List<PointF> pts, RectangleF r)
        {
            bool found = false;
            if (pts == null)
                return false;

            foreach (PointF pt in pts)
            {
                if (r.Contains(pt))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Midpoint of the rectangle computed from its edges, in float.
        /// </summary>
        public static PointF CalcRectangleFCenter(RectangleF r)
        {
            return new PointF()
            {
                X = (r.Left + r.Right) / 2,
                Y = (r.Top + r.Bottom) / 2,
            };
        }

        public static void CalcRectangleFCenter(RectangleF r, out double x, out double y)
        {
            x = (r.Left + r.Right) / 2;
            y = (r.Top + r.Bottom) / 2;
        }

        /// <summary>
        /// Integer version; the division truncates, so odd sizes put the centre half a pixel toward
        /// the smaller coordinate for non-negative values.
        /// </summary>
        public static Point CalcRectangleFCenter(Rectangle r)
        {
            return new Point()
            {
                X = (r.Left+r.Right)/2,
                Y = (r.Top+r.Bottom)/2,
            };
        }

        /// <summary>
        /// fZoomFactor not above 0: empty rectangle at the same center; 
        /// fZoomFactor above 0: scaled around the same center
        /// </summary>
        public static RectangleF ZoomRectangleF(RectangleF r, double fZoomFactor)
        {
            // Scales the rectangle about its centre. Example: (0,0,100,50) with factor 2 gives
            // (−50,−25,200,100).
            double x, y;
            double width = 0;
            double height = 0;

            PointF ptCenter = CalcRectangleFCenter(r);
            // A non-positive factor returns an empty rectangle located at the centre.
            if (fZoomFactor <= 0)
            {
                x = ptCenter.X;
                y = ptCenter.Y;
            }
            else
            {
                width = r.Width * fZoomFactor;
                height = r.Height * fZoomFactor;
                x = r.X + (r.Width - width) / 2;
                y = r.Y + (r.Height - height) / 2;
            }

            return new RectangleF((float)x, (float)y, (float)width, (float)height);
        }

        /// <summary>
        /// Builds a rectangle of the given size whose centre is (xCenter, yCenter); the coordinates
        /// are narrowed to float at the end.
        /// </summary>
        public static RectangleF CreateRectangleFAtCenter(double xCenter, double yCenter, double width, double height)
        {
            RectangleF r = new RectangleF()
            {
                X = (float)(xCenter - width / 2),
                Y = (float)(yCenter - height / 2),
                Width = (float)width,
                Height = (float)height
            };
            return r;
        }

        public static RectangleF CreateRectangleFAtCenter(PointF ptCenter, float w, float h)
        {
            RectangleF r = new RectangleF()
            {
                X = ptCenter.X - w / 2,
                Y = ptCenter.Y - h / 2,
                Width = w,
                Height = h
            };
            return r;
        }

        /// <summary>
        /// Integer halving truncates. Example: centre x 10 and width 5 give X = 8, so the rectangle
        /// spans 8..13 and its true centre is 10.5.
        /// </summary>
        public static Rectangle CreateRectangleAtCenter(Point ptCenter, int w, int h)
        {
            Rectangle r = new Rectangle()
            {
                X = ptCenter.X - w / 2,
                Y = ptCenter.Y - h / 2,
                Width = w,
                Height = h
            };
            return r;
        }

        public static Rectangle CreateRectangleAtCenter(int xCenter, int yCenter, int w, int h)
        {
            Rectangle r = new Rectangle()
            {
                X = xCenter - w / 2,
                Y = yCenter - h / 2,
                Width = w,
                Height = h
            };
            return r;
        }

        public static Rectangle CreateRectangleAtCenter(Rectangle rClient, int w, int h)
        {
            // Centres a w×h rectangle inside rClient; a rectangle larger than the client gets a
            // position left of or above rClient.
            int x = rClient.X + (rClient.Width - w) / 2;
            int y = rClient.Y + (rClient.Height - h) / 2;

            return new Rectangle(x, y, w, h);
        }

        public static RectangleF CreateRectangleFAtCenter(RectangleF rClient, float w, float h)
        {
            float x = rClient.X + (rClient.Width - w) / 2;
            float y = rClient.Y + (rClient.Height - h) / 2;

            return new RectangleF(x, y, w, h);
        }

        /// <summary>
        /// Returns the edges of a w×h box centred at ptCenter as doubles. FindNearestPointInLine
        /// uses this as its search window.
        /// </summary>
        public static void CreateRectangleAtCenter(PointF ptCenter, double w, double h,
            out double left, out double top, out double right, out double bottom)
        {
            left = ptCenter.X - w / 2;
            right = ptCenter.X + w / 2;
            top = ptCenter.Y - h / 2;
            bottom = ptCenter.Y + h / 2;
        }

        /// <summary>
        /// Moves r so that its centre lands on ptCenter; the size is unchanged.
        /// </summary>
        public static void AlignRectangleFCenterAt(PointF ptCenter, ref RectangleF r)
        {
            PointF ptNowCenter = CalcRectangleFCenter(r);
            float xOffset = ptCenter.X - ptNowCenter.X;
            float yOffset = ptCenter.Y - ptNowCenter.Y;
            r.X = r.X + xOffset;
            r.Y = r.Y + yOffset;
        }

        /// <summary>
        /// Bounding box of both rectangles. Empty rectangles are not skipped, so a zero-size
        /// rectangle at the origin still pulls the box toward (0,0).
        /// </summary>
        public static RectangleF UnionRectangle(RectangleF r0, RectangleF r1)
        {
            RectangleF rBound = new RectangleF();

            float xMax = Math.Max(r0.Right, r1.Right);
            float yMax = Math.Max(r0.Bottom, r1.Bottom);
            rBound.X = Math.Min(r0.X, r1.X);
            rBound.Y = Math.Min(r0.Y, r1.Y);
            rBound.Width = xMax - rBound.X;
            rBound.Height = yMax - rBound.Y;
            return rBound;
        }

        public static RectangleF UnionRectangles(List<RectangleF> v)
        {
            // Throws on a null or empty list; otherwise unions pairwise starting from the first
            // rectangle.
            if (v == null || v.Count <= 0)
                throw new Exception("Error in trying to make a union from 0 number of rectangles.");

            RectangleF rBound = v[0];

            int count = v.Count;
            for (int index = 1; index < count; index++)
            {
                rBound = UnionRectangle(rBound, v[index]);
            }
            return rBound;
        }

        public static RectangleF UnionRectangles(params RectangleF[] v)
        {
            // Array version with the same rule: no rectangles is an exception.
            if (v == null || v.Length == 0)
                throw new Exception("Error in trying to make a union from 0 number of rectangles.");

            RectangleF rBound = v[0];

            int count = v.Length;
            for (int index = 1; index < count; index++)
            {
                rBound = UnionRectangle(rBound, v[index]);
            }
            return rBound;
        }

        /// <summary>
        /// Each change is a fraction of the original size. Example: r (10,10,100,50) with
        /// leftChange −0.1 gives X = 0, and widthChange 1.2 gives width 120.
        /// </summary>
        public static RectangleF ResizeRectangle(RectangleF r, double leftChange, double topChange,
            double widthChange, double heightChange)
        {
            RectangleF rResult = r;

            rResult.X = (float)(leftChange * r.Width + r.X);
            rResult.Y = (float)(topChange * r.Height + r.Y);
            rResult.Width = (float)(widthChange * r.Width);
            rResult.Height = (float)(heightChange * r.Height);
            return rResult;
        }

        public static RectangleF ResizeRectangle(RectangleF r, double factor)
        {
            RectangleF rResult;

            if (factor > 0)
            {
                // factor − 1 is the growth on each side, so the overall size becomes (2·factor −
                // 1) times the original, centred. Example: factor 1.5 doubles the width; a
                // non-positive factor returns r unchanged.
                factor--;
                rResult = new RectangleF();
                rResult.X = (float)(r.X - r.Width * factor);
                rResult.Y = (float)(r.Y - r.Height * factor);
                rResult.Width = (float)(r.Width + r.Width * factor * 2);
                rResult.Height = (float)(r.Height + r.Height * factor * 2);
            }
            else
            {
                rResult = r;
            }

            return rResult;
        }

        public static RectangleF ScaleRectangle(RectangleF r, double factor)
        {
            double x, y;
            CalcRectangleFCenter(r, out x, out y);

            // collapse to the center
            if (factor <= 0)
            {
                return new RectangleF((float)x, (float)y, 0, 0);
            }
            else if (factor == 1)
            {
                return r;
            }

            double w = r.Width * factor;
            double h = r.Height * factor;

            return CreateRectangleFAtCenter(x, y, w, h);
        }

        /// <summary>
        /// Builds a rectangle from two opposite corners given in any order, sorting each axis so
        /// that the width and height are non-negative.
        /// </summary>
        public static RectangleF ConstructRectangle(float x0, float y0, float x1, float y1)
        {
            RectangleF r = new RectangleF();
            float x, y, x2, y2;
            if (x0 < x1)
            {
                x = x0;
                x2 = x1;
            }
            else
            {
                x = x1;
                x2 = x0;
            }

            float yTop, yBottom;
            if (y0 < y1)
            {
                yTop = y0;
                yBottom = y1;
            }
            else
            {
                yTop = y1;
                yBottom = y0;
            }

            r.X = x;
            r.Y = yTop;
            r.Width = x2 - x;
            r.Height = yBottom - yTop;
            return r;
        }

        /// <summary>
        /// Corners in clockwise screen order starting at the top-left.
        /// </summary>
        public static List<PointF> GetCorners(RectangleF r)
        {
            return new List<PointF>() {
                    new PointF(r.X, r.Y),
                    new PointF(r.Right, r.Y),
                    new PointF(r.Right, r.Bottom),
                    new PointF(r.X, r.Bottom)
                };
        }

        public static void GetCorners2(RectangleF r, List<PointF> pts)
        {
            if (pts != null)
            {
                // The caller's list is cleared first, so it ends with exactly the four corners; a
                // null list is ignored.
                pts.Clear();
                pts.Add(new PointF(r.X, r.Y));
                pts.Add(new PointF(r.Right, r.Y));
                pts.Add(new PointF(r.Right, r.Bottom));
                pts.Add(new PointF(r.X, r.Bottom));
            }
        }

        public static PointF GetCorner(RectangleF r, RectCorner corner)
        {
            switch (corner)
            {
                case RectCorner.LeftTop:
                    return new PointF(r.Left, r.Top);
                case RectCorner.RightTop:
                    return new PointF(r.Right, r.Top);
                case RectCorner.RightBottom:
                    return new PointF(r.Right, r.Bottom);
                case RectCorner.LeftBottom:
                // Any RectCorner value not matched above falls through to the bottom-left corner.
                default:
                    return new PointF(r.Left, r.Bottom);
            }
        }

        /// <summary>
        /// Same midpoint as CalcRectangleFCenter, computed from X and Right.
        /// </summary>
        public static PointF GetRectangleCenter(RectangleF r)
        {
            return new PointF()
            {
                X = (r.X + r.Right) / 2,
                Y = (r.Y + r.Bottom) / 2
            };
        }

        /// <summary>
        /// Returns the horizontal segment across the full width of r at its vertical middle; the
        /// height is halved with integer division.
        /// </summary>
        public static void CalcRectangleVCentralLine(Rectangle r, 
            out Point pt0, out Point pt1)
        {
            int x0 = r.X;
            int x1 = r.Right;
            int y = r.Y + r.Height / 2;

            pt0 = new Point(x0, y);
            pt1 = new Point(x1, y);
        }

        public static void CalcRectangleVCentralLine(Rectangle r, int padding,
            out Point pt0, out Point pt1)
        {
            int x0 = r.X + padding;
            int x1 = r.Right - padding;
            int y = r.Y + r.Height / 2;
            int xCenter = (r.X + r.Right) / 2;
            // Padding is clamped at the centre, so when it exceeds half the width both end points
            // meet at xCenter instead of crossing.
            if (x0 > xCenter)
            {
                x0 = xCenter;
            }
            if (x1 < xCenter)
            {
                x1 = xCenter;
            }
            pt0 = new Point(x0, y);
            pt1 = new Point(x1, y);
        }

        public static void ScaleWithRectangle(RectangleF rOrgContainer,
            RectangleF rNewContainer, ref PointF pt)
        {
            float xNow = pt.X - rOrgContainer.X;
            float yNow = pt.Y - rOrgContainer.Y;
            float wo = rOrgContainer.Width;
            float ho = rOrgContainer.Height;
            float w = rNewContainer.Width;
            float h = rNewContainer.Height;

            // Each axis is scaled by the ratio of new size to original size; an original of zero
            // size uses factor 1 so no division by zero occurs. Example: orig (0,0,100,100), new
            // (50,50,200,100) and pt (10,20) give (70,70).
            float ex = wo <= 0 ? 1 : w / wo;
            float ey = ho <= 0 ? 1 : h / ho;
            float xNew = xNow * ex;
            float yNew = yNow * ey;

            pt.X = rNewContainer.X + xNew;
            pt.Y = rNewContainer.Y + yNew;
        }

        public static void ScaleWithRectangle(RectangleF rOrgContainer,
            RectangleF rNewContainer, ref RectangleF r)
        {
            // Position and size are scaled by the container ratio on each axis; a non-positive new
            // container width or height collapses r onto that container edge with zero size.
            float xNow = rNewContainer.Width <= 0 ? rNewContainer.X : 
                rNewContainer.Width / rOrgContainer.Width * (r.X - rOrgContainer.X) + rNewContainer.X;
            float yNow = rNewContainer.Height <= 0 ? rNewContainer.Y : 
                rNewContainer.Height / rOrgContainer.Height * (r.Y - rOrgContainer.Y) + rNewContainer.Y;
            float wNow = rNewContainer.Width <= 0 ? 0 : rNewContainer.Width / rOrgContainer.Width * r.Width;
            float hNow = rNewContainer.Height <=0 ? 0 :rNewContainer.Height / rOrgContainer.Height * r.Height;
            r = new RectangleF(xNow, yNow, wNow, hNow);
        }

        /// <summary>
        /// The degrees are converted to radians, the corners are rotated about the centre, and
        /// their bounding box is returned. The result is the axis-aligned extent the rotated
        /// rectangle occupies.
        /// </summary>
        public static RectangleF CalcRectangleExtent(RectangleF r, double rotationAngle)
        {
            double angle = UnitConverter.Degree2Radian(rotationAngle);
            PointF[] vPoints;
            RotateRectangle(r, angle, out vPoints);
            return CalcExtents(vPoints);
        }

        /// <summary>
        /// Shrinks r by the Windows Forms padding on each side; the width and height are clamped to
        /// 0 instead of going negative.
        /// </summary>
        public static void AdjustRectangleWithPadding(ref Rectangle r, Padding padding)
        {
            r.X = r.X + padding.Left;
            r.Width = r.Width - padding.Left - padding.Right;
            if (r.Width < 0)
                r.Width = 0;
            r.Y = r.Y + padding.Top;
            r.Height = r.Height - padding.Top - padding.Bottom;
            if (r.Height < 0)
                r.Height = 0;
        }

        public static void IncreaseRectangleByOne(ref Rectangle r)
        {
            r.Width = r.Width + 1;
            r.Height = r.Height + 1;
        }

        /// <summary>
        /// Shrinks by one pixel per axis, but never below zero.
        /// </summary>
        public static void DecreaseRectangleByOne(ref Rectangle r)
        {
            if (r.Width > 0)
                r.Width = r.Width - 1;
            if (r.Height > 0)
                r.Height = r.Height - 1;
        }

        public static void DecreaseRectangleFByOne(ref RectangleF r)
        {
            if (r.Width > 0)
                r.Width = r.Width - 1;
            if (r.Height > 0)
                r.Height = r.Height - 1;
        }

        /// <summary>
        /// to the plus direction (right)
        /// percentage not above -100 keeps the width
        /// </summary>
        public static float ExtentRectangleRightSide(RectangleF r, double percentage)
        {
            // Returns the new width, not a rectangle. Example: width 100 and percentage 50 give
            // 150. A percentage of −100 or less leaves the width as it is, which prevents zero or
            // negative sizes.
            float width = r.Width;
            if (percentage > -100)
            {
                width = (float)(r.Width * (percentage / 100 + 1));
            }
            return width;
        }

        /// <summary>
        /// to the plus direction (down)
        /// percentage not above -100 keeps the height
        /// </summary>
        public static float ExtentRectangleDownSide(RectangleF r, double percentage)
        {
            // Height counterpart of ExtentRectangleRightSide with the same −100 limit.
            float height = r.Height;
            if (percentage > -100)
            {
                height = (float)(r.Height * (percentage / 100 + 1));
            }
            return height;
        }

        /// <summary>
        /// to the plus direction (left)
        /// </summary>
        public static float ExtentRectangleLeftSide(RectangleF r, double percentage)
        {
            // Returns the new X that keeps Right fixed while the width grows by the percentage.
            // Example: X 10, width 100 and 50% give 110 − 150 = −40.
            float x = r.X;
            if (percentage > -100)
            {
                x = (float)(r.Right - r.Width * (percentage / 100 + 1));
            }
            return x;
        }

        /// <summary>
        /// to the plus direction (up)
        /// </summary>
        public static float ExtentRectangleUpSide(RectangleF r, double percentage)
        {
            // Returns the new Y that keeps Bottom fixed while the height grows.
            float y = r.Y;
            if (percentage > -100)
            {
                y = (float)(r.Bottom - r.Height * (percentage / 100 + 1));
            }
            return y;
        }

        public static void ConstrainRectInView(RectangleF rView, ref RectangleF r)
        {
            // Pushes r inside rView without resizing it. The right and bottom checks run after the
            // left and top ones, so when r is larger than the view its right and bottom edges end
            // up aligned and its left and top stick out.
            if (r.X < rView.Left)
            {
                r.X = rView.Left;
            }
            if (r.Right > rView.Right)
            {
                r.X = rView.Right - r.Width;
            }
            if (r.Y < rView.Top)
            {
                r.Y = rView.Top;
            }
            if (r.Y + r.Height > rView.Bottom)
            {
                r.Y = rView.Bottom - r.Height;
            }
        }

        /// <summary>
        /// Grows one dimension about the centre to reach the requested height/width ratio; neither
        /// dimension ever shrinks. Example: 100×50 with ratio 1 has 0.5 &lt; 1, so the height
        /// becomes 100.
        /// </summary>
        public static bool EnlargeRectangleWithRatio(ref RectangleF r,
            double expectedHeightWidthRatio)
        {
            // A non-positive ratio or an empty rectangle leaves r unchanged and returns false.
            if (expectedHeightWidthRatio <= 0)
            {
                return false;
            }
            if (r.Width <= 0 || r.Height <= 0)
            {
                return false;
            }

            double w = r.Width;
            double h = r.Height;
            double ratio = h / w;

            double x, y;
            UtilGraphic.CalcRectangleFCenter(r, out x, out y);

            if (ratio < expectedHeightWidthRatio)
            {
                h = w * expectedHeightWidthRatio;
            }
            else
            {
                w = h / expectedHeightWidthRatio;
            }
            r = UtilGraphic.CreateRectangleFAtCenter(x, y, w, h);
            return true;
        }

        /// <summary>
        /// rotation in degrees
        /// </summary>
        public static Size RotateRectangle(Size sz, double rotation, out PointF ptOrg)
        {
            rotation = UtilValue.NormalizeRotation(rotation);
            // The origin corner is not passed through the transformer; only the other three
            // corners are transformed.
            PointF pt1 = new PointF(0,0);
            PointF pt2 = new PointF(sz.Width, 0);
            PointF pt3 = new PointF(sz.Width, sz.Height);
            PointF pt4 = new PointF(0, sz.Height);

            // use transformer to rotate the points
            SimpleTransformer st = new SimpleTransformer(rotation, 0, 0);
            st.TransformPoint(ref pt2);
            st.TransformPoint(ref pt3);
            st.TransformPoint(ref pt4);

            // The bounding box of the four corners gives the size needed to hold the rotated
            // shape.
            RectangleF r = UtilGraphic.CalcExtents2(pt1, pt2, pt3, pt4);

            // Adding 0.5 before the int cast rounds positive sizes to the nearest integer.
            int nWidth = (int)(r.Width + 0.5);
            int nHeight = (int)(r.Height + 0.5);
            Size szs = new Size(nWidth, nHeight);
            
            // ptOrg is the offset that moves the transformed extents so that their top-left lands
            // on (0,0).
            ptOrg = new PointF(-r.X, -r.Y);
            return szs;
        }

        /// <summary>
        /// Same size calculation as the overload above, without the origin offset.
        /// </summary>
        public static Size RotateRectangle(Size sz, double rotation)
        {
            rotation = UtilValue.NormalizeRotation(rotation);
            PointF pt1 = new PointF(0, 0);
            PointF pt2 = new PointF(sz.Width, 0);
            PointF pt3 = new PointF(sz.Width, sz.Height);
            PointF pt4 = new PointF(0, sz.Height);

            // use transformer to rotate the points
            SimpleTransformer st = new SimpleTransformer(rotation, 0, 0);
            st.TransformPoint(ref pt2);
            st.TransformPoint(ref pt3);
            st.TransformPoint(ref pt4);

            RectangleF r = UtilGraphic.CalcExtents2(pt1, pt2, pt3, pt4);

            int nWidth = (int)(r.Width + 0.5);
            int nHeight = (int)(r.Height + 0.5);
            return new Size(nWidth, nHeight);
        }

        /// <summary>
        /// Four corners in clockwise screen order from the top-left, as a fresh list.
        /// </summary>
        public static List<PointF> ConstructPolygonFromRectangle(RectangleF r)
        {
            List<PointF> pts = new List<PointF>();
            pts.Add(new PointF(r.Left, r.Top));
            pts.Add(new PointF(r.Right, r.Top));
            pts.Add(new PointF(r.Right, r.Bottom));
            pts.Add(new PointF(r.Left, r.Bottom));
            return pts;
        }
        #endregion

        public static List<PointF> ConstructPolygonsFrom2Lines(List<PointF> pts1, List<PointF> pts2)
        {
            // If either list is null, the other is copied unchanged; if both are null, an empty
            // list is returned.
            List<PointF> pts = new List<PointF>();
            if (pts1 == null && pts2 == null)
            {
                return pts;
            }
            else if (pts1 == null)
            {
                pts.AddRange(pts2);
            }
            else if (pts2 == null)
            {
                pts.AddRange(pts1);
            }
            else
            {
                pts.AddRange(pts1);
                // pts2 is appended in reverse, so the ring walks out along pts1 and back along
                // pts2, closing the band between two parallel polylines.
                for (int index = pts2.Count - 1; index >= 0; index--)
                {
                    pts.Add(pts2[index]);
                }
            }
            return pts;
        }

        public static void ConstructPerpendicularPoints(PointF pt0, PointF pt1, double fDistLeft, double fDistRight, 
            out PointF ptLeft, out PointF ptRight)
        {
            // A zero-length segment has no direction, so points are offset along the x axis from
            // pt0.
            if (pt0.Equals(pt1))
            {
                ptLeft = new PointF((float)(pt0.X - fDistLeft), pt0.Y);
                ptRight = new PointF((float)(pt0.X + fDistLeft), pt0.Y);
                return;
            }

            // Only the magnitudes are used after the zero-length case; the side is fixed by which
            // output receives the point, not by the sign of a distance.
            fDistLeft = Math.Abs(fDistLeft);
            fDistRight = Math.Abs(fDistRight);
            double angle = UtilGraphic.CalcLineAngle(pt0, pt1);
            double sina = Math.Sin(angle);
            double cosa = Math.Cos(angle);

            ptLeft = new PointF();
            ptRight = new PointF();

            // The left point is pt0 + d·(sin, −cos), a quarter turn from the direction. For a
            // segment heading +x it lies above pt0 on screen, and the right point lies below,
            // matching DeterminePointOnLineSide.
            ptLeft.X = (float)(pt0.X + sina * fDistLeft);
            ptLeft.Y = (float)(pt0.Y - cosa * fDistLeft);
            ptRight.X = (float)(pt0.X - sina * fDistRight);
            ptRight.Y = (float)(pt0.Y + cosa * fDistRight);
        }

        /// <summary>
        /// Same construction with the direction given directly as an angle in radians.
        /// </summary>
        public static void ConstructPerpendicularPoints(PointF pt0, double angle, 
            double fDistLeft, double fDistRight,
            out PointF ptLeft, out PointF ptRight)
        {
            fDistLeft = Math.Abs(fDistLeft);
            fDistRight = Math.Abs(fDistRight);
            double sina = Math.Sin(angle);
            double cosa = Math.Cos(angle);

            ptLeft = new PointF();
            ptRight = new PointF();

            ptLeft.X = (float)(pt0.X + sina * fDistLeft);
            ptLeft.Y = (float)(pt0.Y - cosa * fDistLeft);
            ptRight.X = (float)(pt0.X - sina * fDistRight);
            ptRight.Y = (float)(pt0.Y + cosa * fDistRight);
        }

        /// <summary>
        /// Picks one side from ConstructPerpendicularPoints; both distances are the same value.
        /// </summary>
        public static void ConstructPerpendicularPoint(PointF pt0, PointF pt1,
            double fDist, out PointF pt, bool leftSide)
        {
            PointF ptLeft, ptRight;
            if (leftSide)
            {
                UtilGraphic.ConstructPerpendicularPoints(pt0, pt1, fDist, fDist, out pt, out ptRight);
            }
            else
            {
                UtilGraphic.ConstructPerpendicularPoints(pt0, pt1, fDist, fDist, out ptLeft, out pt);
            }
        }

        public static void ConstructPerpendicularMidPoint(PointF pt0, PointF pt1,
            double fDist, out PointF pt, bool leftSide)
        {
            // The offset is built at the midpoint, using the midpoint→pt1 direction, which equals
            // the pt0→pt1 direction.
            PointF ptMiddle = new PointF((pt0.X + pt1.X) / 2, (pt0.Y + pt1.Y) / 2);
            PointF ptTmp;
            if (leftSide)
            {
                UtilGraphic.ConstructPerpendicularPoints(ptMiddle, pt1, fDist, fDist, out pt, out ptTmp);
            }
            else
            {
                UtilGraphic.ConstructPerpendicularPoints(ptMiddle, pt1, fDist, fDist, out ptTmp, out pt);
            }
        }

        /// <summary>
        /// pt1 = ptCenter - nLen*(cos(fAngle), sin(fAngle));
        /// pt2 = ptCenter + nLen*(cos(fAngle), sin(fAngle));
        /// </summary>
        public static void CalcSymmetricPoints(Point ptCenter, double fAngle, int nLen,
            out Point pt1, out Point pt2)
        {
            // Points are placed nLen either side along x and then rotated about ptCenter with the
            // integer RotatePoint, so coordinates are truncated.
            pt1 = new Point(ptCenter.X - nLen, ptCenter.Y);
            pt2 = new Point(ptCenter.X + nLen, ptCenter.Y);

            UtilGraphic.RotatePoint(ptCenter, ref pt1, fAngle);
            UtilGraphic.RotatePoint(ptCenter, ref pt2, fAngle);
        }

        public static void SwapPoints(ref PointF pt0, ref PointF pt1)
        {
            float x = pt0.X;
            float y = pt0.Y;
            pt0.X = pt1.X;
            pt0.Y = pt1.Y;
            pt1.X = x;
            pt1.Y = y;
        }

        /// <summary>
        /// Clamps x into [rect.X, rect.Right − 1] and y likewise, treating Right and Bottom as
        /// exclusive pixel bounds. If the rectangle is narrower than 1, the upper clamp runs last
        /// and wins.
        /// </summary>
        public static void ConstrainPoint(RectangleF rect, ref float x, ref float y)
        {
            if (x < rect.X)
            {
                x = rect.X;
            }
            if (x > rect.Right - 1)
            {
                x = rect.Right - 1;
            }
            if (y < rect.Y)
            {
                y = rect.Y;
            }
            if (y > rect.Bottom - 1)
            {
                y = rect.Bottom - 1;
            }
        }

        public static void FindNearestPointInLine(List<PointF> pts, PointF ptTest,
            out int index, out double distance)
        {
            // The best squared distance starts at double.MaxValue, and its square root (about
            // 1.3e154) sizes the first search box. That value is also what distance returns when
            // no point is found.
            double distSquare = double.MaxValue;
            double dist = Math.Sqrt(distSquare);
            index = -1;
            distance = 0;


            int count = pts == null ? 0:pts.Count;
            double startX, startY, endX, endY;
            // Only points strictly inside a square of half-size dist around ptTest can beat the
            // current best. Points outside differ by at least dist on one axis, so they are
            // skipped without computing a distance.
            UtilGraphic.CreateRectangleAtCenter(ptTest, dist * 2, dist * 2,
                out startX, out startY, out endX, out endY);
            for (int i = 0; i < count; i++)
            {
                double xCheck = pts[i].X;
                double yCheck = pts[i].Y;
                if (xCheck <= startX || xCheck >= endX || yCheck <= startY || yCheck >= endY)
                {
                    continue;
                }
                double distSquareCheck = UtilGraphic.CalcDistSqForPoints(pts[i], ptTest);
                // Equal distances do not replace the earlier point, so the first of several
                // equally near points is kept.
                if (distSquareCheck >= distSquare)
                {
                    continue;
                }
                else if (distSquareCheck <= 0)
                {
                    // An exact hit cannot be beaten, so the scan stops with distance 0.
                    index = i;
                    dist = 0;
                    break;
                }

                // A better point shrinks the search box to twice its distance for the rest of the
                // scan.
                distSquare = distSquareCheck;
                dist = Math.Sqrt(distSquare);
                UtilGraphic.CreateRectangleAtCenter(ptTest, dist * 2, dist * 2,
                    out startX, out startY, out endX, out endY);
                index = i;
            }
            distance = dist;
        }

        public static void CalculatePointFrom(double xOrg, double yOrg,
            double distance, double angle, out double xDest, out double yDest)
        {
            // Angles here are degrees from +x. Because y grows downward, 90 moves down on screen;
            // the angle is normalised first.
            angle = UtilValue.NormalizeRotation(angle);
            if (distance <= 0)
            {
                xDest = xOrg;
                yDest = yOrg;
                return;
            }
            // A non-positive normalised angle goes straight along +x with no trigonometry.
            if (angle <= 0)
            {
                xDest = xOrg + distance;
                yDest = yOrg;
                return;
            }

            double angleInRadian = UnitConverter.Degree2Radian(angle);
            // Example: distance 10 and angle 90 give (xOrg + ~0, yOrg + 10).
            xDest = Math.Cos(angleInRadian) * distance + xOrg;
            yDest = Math.Sin(angleInRadian) * distance + yOrg;
        }

        // calculate a point from the start point, according to the angle and distance
        // angle is in degrees and starts from the y-negative direction
        // up: 0 or 360 degrees, rigth: 90 degrees, down: 180 degrees, left: 270 degrees
        public static void CalcPointWithAngleAndDistance(float x0, float y0,
            double angle, double distance, out float x1, out float y1)
        {
            // ClampAngle adjusts angle before the cardinal tests, so those compare against the
            // adjusted value.
            UtilValueRange.ClampAngle(ref angle);
            x1 = x0;
            y1 = y0;
            if (distance <= 0)
                return;

            // Exact quarter angles avoid round-off; 0 moves toward smaller y, which is up on
            // screen.
            if (angle == 0 || angle == 360)
            {
                x1 = x0;
                y1 = (float)(y0 - distance);
            }
            else if (angle == 90)
            {
                x1 = (float)(x0 + distance);
                y1 = y0;
            }
            else if (angle == 180)
            {
                x1 = x0;
                y1 = (float)(y0 + distance);
            }
            else if (angle == 270)
            {
                x1 = (float)(x0 - distance);
                y1 = y0;
            }
            else
            {
                // Clockwise from up: x offset = sin·d and y offset = −cos·d, after converting the
                // degrees to radians in place.
                angle = Math.PI * angle / 180;
                x1 = (float)(x0 + distance * Math.Sin(angle));
                y1 = (float)(y0 - distance * Math.Cos(angle));
            }
        }

        public static PointF CalcPointsCenter(List<PointF> pts)
        {
            // Centre of the bounding box, not the average of the points. Example: (0,0), (0,0),
            // (10,0) give (5,0), whereas the mean x would be 3.33.
            return CalcRectangleFCenter(CalcExtents(pts));
        }

        public static void FitIntoContainer(Size szContainer, ref Size sz)
        {
            if (szContainer.Width <= 0 || szContainer.Height <= 0
                || sz.Width <= 0 || sz.Height <= 0)
            {
                // Any non-positive dimension in either size throws instead of producing a ratio.
                throw new Exception("Cannot handle size with 0 width or height in FitInfoSize().");
            }

            // sz only ever shrinks; a size that already fits is left untouched.
            if (sz.Width <= szContainer.Width && sz.Height <= szContainer.Height)
            {
                return;
            }

            // compare aspect ratio
            double ratio0 = (double)szContainer.Height / (double)szContainer.Width;
            double ratio1 = (double)sz.Height / (double)sz.Width;

            // A flatter sz than the container fills the width; otherwise it fills the height.
            // Example: container 100×100 and sz 200×100 have 0.5 < 1, so the result is 100×50.
            if (ratio1 < ratio0)
            {
                sz.Width = szContainer.Width;
                sz.Height = (int)(sz.Width * ratio1 + 0.5);
            }
            else
            {
                sz.Height = szContainer.Height;
                sz.Width = (int)(sz.Height / ratio1 + 0.5);
            }
        }

        public static void MaintainAspectRatio(double sourceWidth,
            double sourceHeight, ref double newWidth, ref double newHeight)
        {
            double ratioOriginal = sourceHeight / (double)sourceWidth;
            double ratio = newHeight / newWidth;

            // Shrinks whichever new dimension is too large for the source height/width ratio.
            // Example: source 200×100 (0.5) and new 100×100 (1) give newHeight 50.
            if (ratio < ratioOriginal)
            {
                newWidth = newHeight / ratioOriginal;
            }
            else if (ratio > ratioOriginal)
            {
                newHeight = newWidth * ratioOriginal;
            }
        }

        public static void CalcPosForCenteringRect(int widthFix, int heightFix,
            int widthCenter, int heightCenter, out int left, out int top)
        {
            // Offsets that centre one size within another; integer division truncates odd
            // differences.
            left = (widthFix - widthCenter) / 2;
            top = (heightFix - heightCenter) / 2;
        }

        public static void CalcPosForCenteringRect(int x, int y, int width, int height,
            int widthCenter, int heightCenter, out int left, out int top)
        {
            left = x + (width - widthCenter) / 2;
            top = y + (height - heightCenter) / 2;
        }

        public static Rectangle ZoomToFullExtent(Rectangle rFullExtent, Size sz)
        {
            Rectangle r = new Rectangle();
            if (rFullExtent.Width <= 0 || rFullExtent.Height <= 0
                || sz.Width <= 0 || sz.Height <= 0)
            {
                return r;
            }

            int width, height;
            // compare aspect ratio
            double ratio0 = (double)sz.Width / (double)sz.Height;
            double ratio1 = (double)rFullExtent.Width / (double)rFullExtent.Height;

            // Fits a rectangle with sz's aspect ratio inside rFullExtent as large as possible. A
            // wider sz uses the full width; otherwise it uses the full height.
            if (ratio0 > ratio1)
            {
                // use the full width
                width = rFullExtent.Width;
                height = (int)(width / ratio0 + 0.5);
            }
            else
            {
                height = rFullExtent.Height;
                width = (int)(height * ratio0 + 0.5);
            }

            // The fitted size is centred. Example: full 200×100 and sz 100×100 give a 100×100
            // rectangle at X offset 50.
            r.X = rFullExtent.X + (rFullExtent.Width - width) / 2;
            r.Y = rFullExtent.Y + (rFullExtent.Height - height) / 2;
            r.Width = width;
            r.Height = height;
            return r;
        }

        public static void UpdateRectangle(ref RectangleF r, float left, float top,
            float right, float bottom, bool nonZeroThickness)
        {
            // Swaps reversed edges so that X/Y are the minimum and the width/height are
            // non-negative.
            if (left >= right)
            {
                float tmp = left;
                left = right;
                right = tmp;
            }
            if (top >= bottom)
            {
                float tmp = top;
                top = bottom;
                bottom = tmp;
            }

            r.X = left;
            r.Y = top;
            r.Width = right - left;
            r.Height = bottom - top;
            // With nonZeroThickness, a collapsed axis is given size 1 so the rectangle stays
            // visible or hit-testable.
            if (r.Width == 0 && nonZeroThickness)
            {
                r.Width = 1;
            }
            if (r.Height == 0 && nonZeroThickness)
            {
                r.Height = 1;
            }
        }

        public static double CalcEllipseTangent(double a, double b, double fAngle)
        {
            double x = Math.Sin(fAngle);
            double y = Math.Cos(fAngle);

            // Non-positive semi-axes give 0 without evaluating the tangent.
            if (a <= 0 || b <= 0)
                return 0;

            // The result is the Atan of b·cos/(−a·sin), so it lies in (−π/2, π/2).
            return Math.Atan(b * y / (-a * x));
        }

        private static List<PointF> IntersectVLineWithCircle(double r, float x, float y0, float y1)
        {
            List<PointF> pts = new List<PointF>();

            float yStart, yEnd;
            PointF pt;
            if (y0 <= y1)
            {
                yStart = y0;
                yEnd = y1;
            }
            else
            {
                yStart = y1;
                yEnd = y0;
            }

            float xAbs = Math.Abs(x);
            // A segment of zero length counts only if the point lies exactly on the circle.
            if (y0 == y1)
            {
                if (x * x + y0 * y0 == r * r)
                {
                    pt = new PointF(x, y0);
                    pts.Add(pt);
                }
                return pts;
            }

            // 2. a vertical line
            if (r <= 0 || xAbs > r)
            {
                return pts;
            }
            else if (xAbs == r)
            {
                // the vertical line and the circle cross at only 1 point
                if (yStart <= 0 && yEnd >= 0)
                {
                    // Tangent case: the only contact is at y = 0, and it is kept if the segment's
                    // y range covers 0.
                    pt = new PointF(x, 0);
                    pts.Add(pt);
                }
                return pts;
            }

            // xAbs < r
            {
                // Two crossings at ±√(r² − x²), each kept only within [yStart, yEnd) and the
                // positive one first. Example: r = 5, x = 3 and y from −10 to 10 give (3,4) and
                // (3,−4).
                double yCross = Math.Sqrt(r * r - xAbs * xAbs);
                if (yCross >= yStart && yCross < yEnd)
                {
                    pt = new PointF(x, (float)yCross);
                    pts.Add(pt);
                }
                if (-yCross >= yStart && -yCross < yEnd)
                {
                    pt = new PointF(x, (float)-yCross);
                    pts.Add(pt);
                }
            }
            return pts;
        }

        private static List<PointF> IntersectHLineWithCircle(double r, float y, float x0, float x1)
        {
            List<PointF> pts = new List<PointF>();

            float xStart, xEnd;
            PointF pt;
            if (x0 <= x1)
            {
                xStart = x0;
                xEnd = x1;
            }
            else
            {
                xStart = x1;
                xEnd = x0;
            }

            // 1. same points
            float yAbs = Math.Abs(y);
            // Mirror of the vertical helper: a zero-length segment is kept only when the point
            // lies exactly on the circle.
            if (x0 == x1)
            {
                if (x0 * x0 + y * y == r * r)
                {
                    pt = new PointF(x0, y);
                    pts.Add(pt);
                }
                return pts;
            }

            // 2. a horizontal line
            if (r <= 0 || yAbs > r)
            {
                return pts;
            }
            else if (yAbs == r)
            {
                // the horizontal line and the circle cross at only 1 point
                if (xStart <= 0 && xEnd >= 0)
                {
                    // Tangent case: the single contact is (0, y), kept if the segment's x range
                    // covers 0.
                    pt = new PointF(0, y);
                    pts.Add(pt);
                }
                return pts;
            }

            // yAbs < r
            {
                // Crossings at ±√(r² − y²) within [xStart, xEnd), with the positive x first.
                double xCross = Math.Sqrt(r * r - yAbs * yAbs);
                if (xCross >= xStart && xCross < xEnd)
                {
                    pt = new PointF((float)xCross, y);
                    pts.Add(pt);
                }
                if (-xCross >= xStart && -xCross < xEnd)
                {
                    pt = new PointF((float)-xCross, y);
                    pts.Add(pt);
                }
            }
            return pts;
        }

        private static List<PointF> IntersectEllipseWithLine(double width, double height,
            double rotation, PointF pt0, PointF pt1)
        {
            List<PointF> pts = new List<PointF>();
            PointF ptAnchor = new PointF(0, 0);
            // Rotating the segment by −rotation about the origin lines the ellipse up with the
            // axes; the crossings are rotated back by +rotation afterward.
            UtilGraphic.RotatePointInDegree(ptAnchor, ref pt0, -rotation);
            UtilGraphic.RotatePointInDegree(ptAnchor, ref pt1, -rotation);

            pts = IntersectEllipseWithLine(width, height, pt0, pt1);
            UtilGraphic.RotatePointsInDegree(ptAnchor, pts, rotation);
            return pts;
        }

        private static List<PointF> IntersectEllipseWithLine(double width, double height,
            PointF pt0, PointF pt1)
        {
            List<PointF> pts = new List<PointF>();
            PointF ptCross = new PointF(0, 0);
            if (width <= 0 && height <= 0)
            {
                // With both sizes non-positive the ellipse is the single point at the origin, and
                // it is returned only if it lies on the line.
                if (UtilGraphic.DeterminePointOnLineSide(pt0, pt1, ptCross) == PointLinePosition.On)
                {
                    pts.Add(ptCross);
                }
            }
            else
            {
                PointF pt;
                double length;
                // A zero width leaves a vertical line through the origin, given by (0, ±height/2),
                // which is intersected as an infinite line via IntersectLines.
                if (width <= 0)
                {
                    // vertical line with distance to origin = height / 2
                    float distOnX = (float)(height / 2);
                    if (UtilGraphic.IntersectLines(pt0, pt1,
                        new PointF(0, -distOnX), new PointF(0, distOnX), out pt))
                    {
                        pts.Add(pt);
                    }
                }
                else if (height <= 0)
                {
                    // horizontal line with distance to origin = width / 2
                    float distOnY = (float)(width / 2);
                    // A zero height likewise leaves the x axis, given by (±width/2, 0).
                    if (UtilGraphic.IntersectLines(pt0, pt1,
                        new PointF(-distOnY, 0), new PointF(distOnY, 0), out pt))
                    {
                        pts.Add(pt);
                    }
                }
                else if (width > height)
                {
                    double lenX = width / 2;
                    length = width / height;
                    // Stretching y by width/height turns the ellipse into a circle of radius
                    // width/2. Example: w = 10, h = 5 stretch y by 2, and the crossings are
                    // squeezed back by 1/2.
                    VerticalScalePoint(length, ref pt0);
                    VerticalScalePoint(length, ref pt1);
                    pts = UtilGraphic.IntersectLineWithCircle(lenX, pt0, pt1);
                    VerticalScalePoints(1 / length, pts);
                }
                else
                {
                    double lenY = height / 2;
                    length = height / width;
                    // For tall ellipses x is stretched by height/width instead, giving a circle of
                    // radius height/2.
                    HorizontalScalePoint(length, ref pt0);
                    HorizontalScalePoint(length, ref pt1);
                    pts = UtilGraphic.IntersectLineWithCircle(lenY, pt0, pt1);
                    HorizontalScalePoints(1 / length, pts);
                }
            }
            return pts;
        }

        private static void HorizontalScalePoint(double scale, ref PointF pt)
        {
            pt.X = (float)(pt.X * scale);
        }

        /// <summary>
        /// List elements are PointF copies, so each scaled point is stored back by index; the same
        /// holds for VerticalScalePoints.
        /// </summary>
        private static void HorizontalScalePoints(double scale, List<PointF> pts)
        {
            int count = pts == null ? 0 : pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.X = (float)(pt.X * scale);
                pts[i] = pt;
            }
        }

        private static void VerticalScalePoint(double scale, ref PointF pt)
        {
            pt.Y = (float)(pt.Y * scale);
        }

        private static void VerticalScalePoints(double scale, List<PointF> pts)
        {
            int count = pts == null ? 0 : pts.Count;
            for (int i = 0; i < count; i++)
            {
                PointF pt = pts[i];
                pt.Y = (float)(pt.Y * scale);
                pts[i] = pt;
            }
        }
    }
}
