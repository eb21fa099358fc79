using System;
using System.Drawing;
using System.Collections.Generic;

namespace valsaVia.Render
{
	/// <summary>
	/// Helper to determine a point is within, outside or on the edge of a polygon.
	/// </summary>
	internal class HitTestPolygonHelper
	{
		public static readonly int TestResultError = -1;
		public static readonly int TestResultExterior = 0;
		public static readonly int TestResultInterior = 1;
		public static readonly int TesultResultOnEdge = 2;
		public static readonly int TestResultVertex = 3;

		/// <summary>
		/// Returns null for a null or empty array, so callers must check for that.
		/// </summary>
		private static PointF[] CopyPoints(PointF[] pts)
		{
			int count = (pts == null) ? 0 : pts.Length;
			if (count <= 0) return null;

			PointF[] points = new PointF[count];
			for (int i = 0; i < count; i++)
			{
				points[i] = pts[i];
			} // for

			return points;
		} // CopyPoints

		/// <summary>
		/// Moves the polygon so the test point is at the origin. The crossing tests below can then
		/// compare against zero.
		/// </summary>
		private static void ShiftPoints(PointF[] pts, PointF ptOrigin)
		{
			int count = (pts == null) ? 0 : pts.Length;
			for (int i = 0; i < count; i++)
			{
				PointF pt = pts[i];
				pt.X -= ptOrigin.X;
				pt.Y -= ptOrigin.Y;
				pts[i] = pt;
			}
		} // ShiftPoints

		/// <remarks>
		/// <para>Return Value</para>
		/// <list type="bullet">
		///		<item>
		///			<term>TestResultError(-1)</term>
		///			<description>error</description>
		///		</item>
		///		<item>
		///			<term>TestResultExterior(0)</term>
		///			<description>point is outside polygon</description>
		///		</item>
		///		<item>
		///			<term>TestResultInterior(1)</term>
		///			<description>point is within polygon</description>
		///		</item>
		///		<item>
		///			<term>TesultResultOnEdge(2)</term>
		///			<description>point is on edge of polygon</description>
		///		</item>
		///		<item>
		///			<term>TestResultVertex(3)</term>
		///			<description>point is a vertex of polygon</description>
		///		</item>
		///	</list>
		/// </remarks>
		public static int InPolygon(PointF pt, PointF[] ptsPoly)
		{
			int i1, i2;
			int ix = 0;
			int ax = 0;
			bool xFlag0, xFlag1;
			int count = (ptsPoly == null) ? 0 : ptsPoly.Length;

			if (count <= 0) return TestResultError;

			PointF[] pts = CopyPoints(ptsPoly);

			if (pts == null) return TestResultError;

			ShiftPoints(pts, pt);

			// Each edge runs from the previous vertex to this one. Edges of zero length are
			// skipped so the intercept never divides by zero.
			for (i1 = 0; i1 < count; i1++)
			{
				// Check for vertex
				if ((pts[i1].X == 0) && (pts[i1].Y == 0)) return TestResultVertex;

				i2 = (i1 + count - 1) % count; // Index to the other point, i2 = i1-1

				// Check for boundary condition
				if ((pts[i1].X != pts[i2].X) || (pts[i1].Y != pts[i2].Y))
				{
					// xFlag0 is set when the edge crosses y = 0 strictly from above or below, and
					// xFlag1 when it crosses strictly from below or above. An endpoint that lies
					// exactly on the axis counts on one side only.
					xFlag0 = !((pts[i1].Y > 0) == (pts[i2].Y > 0));
					xFlag1 = !((pts[i1].Y < 0) == (pts[i2].Y < 0));
					if (xFlag0 || xFlag1)
					{
						// This gets the x intercept between two points along y
						double evalAt = (double)(pts[i1].X * pts[i2].Y - pts[i2].X * pts[i1].Y) / (double)(pts[i2].Y - pts[i1].Y);
						if (xFlag0 && (evalAt > 0))
							ix++; // always increment for x axis
						if (xFlag1 && (evalAt < 0))
							ax++; // always increment for -x axis
					} // if
				} // if
			} // for

			// Crossings are counted separately on the +x and -x rays. If their parities differ,
			// the point lies on an edge. If both are odd, it is inside.
			if (ix % 2 != ax % 2) return TesultResultOnEdge; // On edge

			if ((ix % 2) == 1) return TestResultInterior; // Inside
			else return TestResultExterior; // Outside
		} // InPolygon

		/// <summary>
		/// Points on an edge or at a vertex count as inside. A null or empty list gives false.
		/// </summary>
		public static bool IsInPolygon(PointF pt, List<PointF> pts)
		{
			if (pts == null)
			{
				return false;
			}

			PointF[] points = pts.ToArray();
			int res = InPolygon(pt, points);
			bool isIn = false;

			if (res == TestResultInterior || res == TestResultVertex || res == TesultResultOnEdge)
			{
				isIn = true;
			}

			return isIn;
		}
	} // end of HitTestPolygonHelper
} // end of namespace
