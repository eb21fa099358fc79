using System;
using System.Collections.Generic;
using valsaVia.Interface;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class RectIntersectTester
	{
		#region interface
		
		/// <summary>
		/// test whether the polyline defined by vPoints is hit by rTest
		/// </summary>
		public static bool IntersectWithPolyline(RectangleF rTest, List<PointF> vPoints)
		{
			int nTestCount = vPoints == null ? 0 : vPoints.Count;
			// A point inside rTest is a hit even for a single-point polyline, so this test comes
			// before the count check.
			if (IntersectWithPoints(rTest, vPoints))
			{
				return true;
			}
			
			// With fewer than two points there are no segments to test.
			if (nTestCount <= 1)
			{
				return false;
			}
			
			for (int i = 0; i < nTestCount - 1; i++)
			{
				if (IntersectWithLine(rTest, vPoints[i], vPoints[i + 1]))
				{
					return true;
				}
			}
			
			return false;
		}

		public static bool IntersectWithLine(RectangleF rTest, PointF pt0, PointF pt1)
		{
			float x0 = rTest.Left;
			float y0 = rTest.Top;
			float x1 = rTest.Right;
			float y1 = rTest.Bottom;
			
			// For a zero-length segment the four edge intersections are undefined, so the single
			// point is tested instead.
			if (pt0 == pt1)
			{
				return rTest.Contains(pt0);
			}
			
			float xMin, xMax, yMin, yMax;
			if (pt0.X < pt1.X)
			{
				xMin = pt0.X;
				xMax = pt1.X;
			}
			else
			{
				xMin = pt1.X;
				xMax = pt0.X;
			}
			if (pt0.Y < pt1.Y)
			{
				yMin = pt0.Y;
				yMax = pt1.Y;
			}
			else
			{
				yMin = pt1.Y;
				yMax = pt0.Y;
			}
			// Bounding-box rejection: if the segment's box and rTest do not overlap, no edge
			// crossing is possible.
			if (x0 > xMax || x1 < xMin || y0 > yMax || y1 < yMin)
			{
				return false;
			}
			
			// Each side of rTest is tested for a crossing. A segment lying fully inside without
			// crossing any side is not caught here; callers test contained points separately.
			if (IntersectWithHorizontalLine(pt0, pt1, x0, x1, y0)
			    || IntersectWithHorizontalLine(pt0, pt1, x0, x1, y1)
			    || IntersectWithVerticalLine(pt0, pt1, y0, y1, x0)
			    || IntersectWithVerticalLine(pt0, pt1, y0, y1, x1))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// test whether any point in test array is hitted
		/// </summary>
		public static bool IntersectWithPoints(RectangleF rTest, List<PointF> vPoints)
		{
			if (vPoints == null)
			{
				return false;
			}
			foreach(PointF pt in vPoints)
			{
				if (rTest.Contains(pt))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IntersectWithEllipse(RectangleF rTest, RectangleF rEllipse)
		{
			PointF ptEllipseCenter = UtilGraphic.GetRectangleCenter(rEllipse);
			if (rEllipse.Width <= 0)
			{
				return IntersectWithLine(rTest, new PointF(rEllipse.X, rEllipse.Y), new PointF(rEllipse.X, rEllipse.Bottom));
			}
			if (rEllipse.Height <= 0)
			{
				return IntersectWithLine(rTest, new PointF(rEllipse.X, rEllipse.Y), new PointF(rEllipse.Right, rEllipse.Y));
			}
			
			if (rTest.Contains(rEllipse))
			{
				return true;
			}
			if (rTest.IntersectsWith(rEllipse))
			{
				// Once the boxes overlap, a test rectangle that spans the center's x or y is taken
				// as a hit: it crosses the ellipse's widest row or column within the overlap.
				if ((rTest.X <= ptEllipseCenter.X && rTest.Right >= ptEllipseCenter.X)
				    || (rTest.Y <= ptEllipseCenter.Y && rTest.Bottom >= ptEllipseCenter.Y))
				{
					return true;
				}
			}
			else
			{
				return false;
			}
			
			// A corner inside the ellipse is a hit even when no edge crosses the outline.
			if (EllipseContainsRectangleCorner(rEllipse, rTest))
			{
				return true;
			}
			
			//key : translate rectangle to make ellipse's center to (0, 0)
			rTest.X -= ptEllipseCenter.X;
			rTest.Y -= ptEllipseCenter.Y;
			
			//judge vertical
			if (CheckEllipseVerticalIntersection(rTest, rEllipse, rTest.X))
			{
				return true;
			}
			if (CheckEllipseVerticalIntersection(rTest, rEllipse, rTest.Right))
			{
				return true;
			}
			
			//judge horizontal
			if (CheckEllipseHorizontalIntersection(rTest, rEllipse, rTest.Y))
			{
				return true;
			}
			if (CheckEllipseHorizontalIntersection(rTest, rEllipse, rTest.Bottom))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with the ellipse defined by rEllipse and rotation around its center
		/// </summary>
		public static bool IntersectWithEllipse(RectangleF rTest, RectangleF rEllipse, double rotation)
		{
			PointF ptEllipseCenter = UtilGraphic.GetRectangleCenter(rEllipse);
			double rotationRadian = UnitConverter.Degree2Radian(rotation);
			if (rEllipse.Width <= 0 && rEllipse.Height <= 0)
			{
				return rTest.Contains(new PointF(rEllipse.X, rEllipse.Y));
			}
			// For a degenerate ellipse, the chosen corner pairs of the rotated bounding rectangle
			// give the rotated segment it collapses to.
			if (rEllipse.Width <= 0)
			{
				PointF[] vEllipsePointArray;
				UtilGraphic.RotateRectangle(rEllipse, rotationRadian, out vEllipsePointArray);
				return IntersectWithLine(rTest, vEllipsePointArray[1], vEllipsePointArray[2]);
			}
			if (rEllipse.Height <= 0)
			{
				PointF[] vEllipsePointArray;
				UtilGraphic.RotateRectangle(rEllipse, rotationRadian, out vEllipsePointArray);
				return IntersectWithLine(rTest, vEllipsePointArray[0], vEllipsePointArray[1]);
			}
			
			//0) test rect's corners
			if (ContainRectangle(rTest, rEllipse, ptEllipseCenter, rotation))
			{
				return true;
			}
			if (EllipseContainsRectangleCorner(rEllipse, rTest, ptEllipseCenter, -rotation))
			{
				return true;
			}
			
			//scale switch
			double rx = rEllipse.Width / 2;
			double ry = rEllipse.Height / 2;
			double biggerLength = rx > ry ? rx : ry;
			double xScale = biggerLength / rx;
			double yScale = biggerLength / ry;
			
			//1) transform rectangle to corresponding position
			List<PointF> vTransformedRectangleVertex = TransformRectangle(rTest, ptEllipseCenter, -rotation, xScale, yScale);
			
			//test circle polygon intersection
			return IntersectCirclePolygon(new PointF(0, 0), biggerLength, vTransformedRectangleVertex);
		}
		
		/// <summary>
		/// test whether the rect rTest intersects with the ellipse defined by rEllipse and rotation around its rotation center ptCenter
		/// </summary>
		public static bool IntersectWithEllipse(RectangleF rTest, RectangleF rEllipse, double rotation, PointF ptCenter)
		{
			double rotationRadian = UnitConverter.Degree2Radian(rotation);
			PointF ptEllipseCenter = UtilGraphic.GetRectangleCenter(rEllipse);
			// For a rotation about an outside point, the center is moved to its rotated position
			// first; the ellipse is then tested as rotated about its own new center by the same
			// angle.
			UtilGraphic.RotatePoint(ptCenter, ref ptEllipseCenter, rotationRadian);    //rotate center
			rEllipse = UtilGraphic.CreateRectangleFAtCenter(ptEllipseCenter , rEllipse.Width, rEllipse.Height);
			return IntersectWithEllipse(rTest, rEllipse, rotation);
		}

		/// <summary>
		/// test whether the rect r rotated around its center intersects with the rect rTest
		/// </summary>
		/// <param name="rotation"></param>
		public static bool IntersectWithRect(RectangleF rTest, RectangleF r, double rotation)
		{
			List<PointF> pts = UtilGraphic.GetCorners(r);
			PointF ptTestCenter = UtilGraphic.GetRectangleCenter(r);
			
			//rotate
			UtilShapeOperation.RotatePoints(pts, rotation, ptTestCenter);
			
			//intersection
			return RectIntersectTester.IntersectWithPolygon(rTest, pts);
		}

		/// <summary>
		/// determine whether rTest contains r
		/// </summary>
		/// <param name="rotationDegree">
		/// rotation in degree
		/// </param>
		public static bool ContainRectangle(RectangleF rTest, RectangleF r, PointF ptCenter, double rotationDegree)
		{
			List<PointF> pts = UtilGraphic.GetCorners(r);
			double rotationRadian = UnitConverter.Degree2Radian(rotationDegree);
			UtilGraphic.RotatePoints(ptCenter, pts, rotationRadian);
			
			foreach (PointF pt in pts)
			{
				if (!rTest.Contains(pt))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithRoundRect(RectangleF rTest, RectangleF r, float radiusCorner)
		{
			#region pre-process
			if (radiusCorner <= 0)
			{
				//same to rectangle
				return rTest.IntersectsWith(r);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> pts = UtilShapeGraphic.ConstructMajorPartForRoundRectangle(r, radiusCorner);
			if (RectIntersectTester.IntersectWithPolygon(rTest, pts))
			{
				return true;
			}
			#endregion
			
			#region four arcs
			RectangleF rArc;
			rArc = new RectangleF();
			rArc.Width = radiusCorner * 2;
			rArc.Height = radiusCorner * 2;
			
			rArc.X = r.X;
			rArc.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc))
			{
				return true;
			}
			
			rArc.X = r.Right - radiusCorner * 2;
			rArc.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc))
			{
				return true;
			}
			
			rArc.X = r.Right - radiusCorner * 2;
			rArc.Y = r.Bottom - radiusCorner * 2;
			if (IntersectWithEllipse(rTest, rArc))
			{
				return true;
			}
			
			rArc.X = r.X;
			rArc.Y = r.Bottom - radiusCorner * 2;
			if (IntersectWithEllipse(rTest, rArc))
			{
				return true;
			}
			#endregion
			
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithRoundRect(RectangleF rTest, RectangleF r, float radiusCorner, double rotation)
		{
			PointF ptRotateCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			#region pre-process
			if (radiusCorner <= 0)
			{
				//same to rectangle
				return IntersectWithRect(rTest, r, rotation);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> vPoint4Parts = UtilShapeGraphic.ConstructMajorPartForRoundRectangle(r, radiusCorner);
			if (IntersectWithPolygon(rTest, vPoint4Parts, ptRotateCenter, rotation))
			{
				return true;
			}
			#endregion
			
			#region four corners
			RectangleF rArc;
			rArc = new RectangleF();
			rArc.Width = radiusCorner * 2;
			rArc.Height = radiusCorner * 2;
			
			rArc.X = r.X;
			rArc.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc.X = r.Right - radiusCorner * 2;
			rArc.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc.X = r.Right - radiusCorner * 2;
			rArc.Y = r.Bottom - radiusCorner * 2;
			if (IntersectWithEllipse(rTest, rArc, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc.X = r.X;
			rArc.Y = r.Bottom - radiusCorner * 2;
			if (IntersectWithEllipse(rTest, rArc, rotation, ptRotateCenter))
			{
				return true;
			}
			#endregion
			
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithDiagonalRoundRect(RectangleF rTest, RectangleF r, float radiusCorner1, float radiusCorner2)
		{
			#region pre-process
			if (radiusCorner1 <= 0 && radiusCorner2 <= 0)
			{
				//same to rectangle
				return rTest.IntersectsWith(r);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> pts = UtilShapeGraphic.ConstructMajorPartForDiagonalRoundRectangle(r, radiusCorner1, radiusCorner2);
			if (RectIntersectTester.IntersectWithPolygon(rTest, pts))
			{
				return true;
			}
			#endregion
			
			#region four arcs
			RectangleF rArc1;
			rArc1 = new RectangleF();
			rArc1.Width = radiusCorner1 * 2;
			rArc1.Height = radiusCorner1 * 2;
			RectangleF rArc2;
			rArc2 = new RectangleF();
			rArc2.Width = radiusCorner2 * 2;
			rArc2.Height = radiusCorner2 * 2;
			
			rArc1.X = r.X;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1))
			{
				return true;
			}
			
			rArc2.X = r.Right - radiusCorner2 * 2;
			rArc2.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc2))
			{
				return true;
			}
			
			rArc1.X = r.Right - radiusCorner1 * 2;
			rArc1.Y = r.Bottom - radiusCorner1 * 2;
			if (IntersectWithEllipse(rTest, rArc1))
			{
				return true;
			}
			
			rArc2.X = r.X;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2))
			{
				return true;
			}
			#endregion
			
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithDiagonalRoundRect(RectangleF rTest, RectangleF r, float radiusCorner1, float radiusCorner2, double rotation)
		{
			PointF ptRotateCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			#region pre-process
			if (radiusCorner1 <= 0 && radiusCorner2 <= 0)
			{
				//same to rectangle
				return IntersectWithRect(rTest, r, rotation);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> vPoint4Parts = UtilShapeGraphic.ConstructMajorPartForDiagonalRoundRectangle(r, radiusCorner1, radiusCorner2);
			if (IntersectWithPolygon(rTest, vPoint4Parts, ptRotateCenter, rotation))
			{
				return true;
			}
			#endregion
			
			#region four corners
			RectangleF rArc1;
			rArc1 = new RectangleF();
			rArc1.Width = radiusCorner1 * 2;
			rArc1.Height = radiusCorner1 * 2;
			RectangleF rArc2;
			rArc2 = new RectangleF();
			rArc2.Width = radiusCorner2 * 2;
			rArc2.Height = radiusCorner2 * 2;
			
			rArc1.X = r.X;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc2.X = r.Right - radiusCorner2 * 2;
			rArc2.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc2, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc1.X = r.Right - radiusCorner1 * 2;
			rArc1.Y = r.Bottom - radiusCorner1 * 2;
			if (IntersectWithEllipse(rTest, rArc1, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc2.X = r.X;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2, rotation, ptRotateCenter))
			{
				return true;
			}
			#endregion
			
			return false;
		}
		
		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithSameSideRoundRect(RectangleF rTest, RectangleF r, float radiusCorner1, float radiusCorner2)
		{
			#region pre-process
			if (radiusCorner1 <= 0 && radiusCorner2 <= 0)
			{
				//same to rectangle
				return rTest.IntersectsWith(r);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> pts = UtilShapeGraphic.ConstructMajorPartForSameSideRoundRectangle(r, radiusCorner1, radiusCorner2);
			if (RectIntersectTester.IntersectWithPolygon(rTest, pts))
			{
				return true;
			}
			#endregion
			
			#region four arcs
			RectangleF rArc1;
			rArc1 = new RectangleF();
			rArc1.Width = radiusCorner1 * 2;
			rArc1.Height = radiusCorner1 * 2;
			RectangleF rArc2;
			rArc2 = new RectangleF();
			rArc2.Width = radiusCorner2 * 2;
			rArc2.Height = radiusCorner2 * 2;
			
			rArc1.X = r.X;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1))
			{
				return true;
			}
			
			rArc1.X = r.Right - radiusCorner1 * 2;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1))
			{
				return true;
			}
			
			rArc2.X = r.Right - radiusCorner2 * 2;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2))
			{
				return true;
			}
			
			rArc2.X = r.X;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2))
			{
				return true;
			}
			#endregion
			
			return false;
		}
		
		/// <summary>
		/// test whether the rTest intersects with given round rect
		/// </summary>
		public static bool IntersectWithSameSideRoundRect(RectangleF rTest, RectangleF r, float radiusCorner1, float radiusCorner2, double rotation)
		{
			PointF ptRotateCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			#region pre-process
			if (radiusCorner1 <= 0 && radiusCorner2 <= 0)
			{
				//same to rectangle
				return IntersectWithRect(rTest, r, rotation);
			}
			#endregion
			
			#region four rectangle parts
			List<PointF> vPoint4Parts = UtilShapeGraphic.ConstructMajorPartForSameSideRoundRectangle(r, radiusCorner1, radiusCorner2);
			if (IntersectWithPolygon(rTest, vPoint4Parts, ptRotateCenter, rotation))
			{
				return true;
			}
			#endregion
			
			#region four corners
			RectangleF rArc1;
			rArc1 = new RectangleF();
			rArc1.Width = radiusCorner1 * 2;
			rArc1.Height = radiusCorner1 * 2;
			RectangleF rArc2;
			rArc2 = new RectangleF();
			rArc2.Width = radiusCorner2 * 2;
			rArc2.Height = radiusCorner2 * 2;
			
			rArc1.X = r.X;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc1.X = r.Right - radiusCorner1 * 2;
			rArc1.Y = r.Y;
			if (IntersectWithEllipse(rTest, rArc1, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc2.X = r.Right - radiusCorner2 * 2;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2, rotation, ptRotateCenter))
			{
				return true;
			}
			
			rArc2.X = r.X;
			rArc2.Y = r.Bottom - radiusCorner2 * 2;
			if (IntersectWithEllipse(rTest, rArc2, rotation, ptRotateCenter))
			{
				return true;
			}
			#endregion
			
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with given plaque
		/// </summary>
		public static bool IntersectWithPlaque(RectangleF rTest, RectangleF r, float radiusCorner, double rotation)
		{
			PointF ptRotateCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			#region pre-process
			if (radiusCorner <= 0)
			{
				//same to rectangle
				return IntersectWithRect(rTest, r, rotation);
			}
			#endregion
			
			#region cross part
			List<PointF> vPoints = UtilShapeGraphic.ConstructCrossPartForRoundRectangle(r, radiusCorner);
			if (IntersectWithPolygon(rTest, vPoints, ptRotateCenter, rotation))
			{
				return true;
			}
			#endregion
			
			#region four corners
			// Corners are turned by -rotation into the plaque's unrotated frame to test against
			// the corner regions.
			List<PointF> ptRectCornerArray = UtilGraphic.GetCorners(rTest);
			//rotate rectangle rTest
			UtilShapeOperation.RotatePoints(ptRectCornerArray, -rotation, ptRotateCenter);

			foreach (PointF pt in ptRectCornerArray)
			{
				if (HitTester.IsPointInPlaqueCorner(pt, r, radiusCorner, 0))
				{
					return true;
				}
			}
			#endregion
			
			return false;
		}
		
		/// <summary>
		/// test whether the rTest intersects with given plaque
		/// </summary>
		public static bool IntersectWithPlaque(RectangleF rTest, RectangleF r, float radiusCorner)
		{
			#region pre-process
			if (radiusCorner <= 0)
			{
				//same to rectangle
				return rTest.IntersectsWith(r);
			}
			#endregion
			
			#region cross part
			List<PointF> pts = UtilShapeGraphic.ConstructCrossPartForRoundRectangle(r, radiusCorner);
			if (RectIntersectTester.IntersectWithPolygon(rTest, pts))
			{
				return true;
			}
			#endregion
			
			#region four corners
			List<PointF> ptRectCornerArray = UtilGraphic.GetCorners(rTest);

			foreach (PointF pt in ptRectCornerArray)
			{
				if (HitTester.IsPointInPlaqueCorner(pt, r, radiusCorner, 0))
				{
					return true;
				}
			}
			#endregion
			
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with pie defined by rPie
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		public static bool IntersectWithPie(RectangleF rTest, RectangleF rPie, double angleStart, double angleSweep)
		{
			if (!IntersectWithEllipse(rTest, rPie))
			{
				return false;
			}

            // If the ellipse is hit and no corner lies inside the ellipse but outside the sweep,
            // the rectangle is counted as hitting the filled wedge.
            if (!AnyCornerInOpenPartOfPie(rPie, angleStart, angleSweep, rTest))
            {
                return true;
            }

            //intersect with two lines
            PointF ptPieCenter = UtilGraphic.CalcRectangleFCenter(rPie);
            // The +90 offset matches the angle convention of CalcPointOnEllipse to the one used
            // for the pie's sweep, giving the ends of the two radial edges.
            PointF pt3 = UtilGraphic.CalcPointOnEllipse(rPie, angleStart + 90);
            PointF pt4 = UtilGraphic.CalcPointOnEllipse(rPie, angleStart + angleSweep + 90);

            if (IntersectWithLine(rTest, ptPieCenter, pt3) || IntersectWithLine(rTest, ptPieCenter, pt4))
			{
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with a rotated pie defined by rPie
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithPie(RectangleF rTest, RectangleF rPie, double angleStart, double angleSweep, double rotation)
		{
			if (!IntersectWithEllipse(rTest, rPie, rotation))
			{
				return false;
			}
			
			double rotationRadian = UnitConverter.Degree2Radian(rotation);
			PointF ptCenterEllipse = UtilGraphic.CalcRectangleFCenter(rPie);
			
			//rotate reverinsely
			PointF[] pts;
			// The test rectangle's corners are brought into the pie's unrotated frame so the sweep
			// and ellipse checks can use rPie directly.
			UtilGraphic.RotateRectangle(rTest, -rotationRadian, ptCenterEllipse, out pts);
			if (!AnyPointInOpenPartOfPie(rPie, angleStart, angleSweep, pts))
			{
				return true;
			}
			
			PointF ptStart = UtilGraphic.CalcPointOnEllipse(rPie, angleStart + 90);
			PointF ptEnd = UtilGraphic.CalcPointOnEllipse(rPie, angleStart + angleSweep + 90);
			// rotate Start and End
			UtilGraphic.RotatePoint(ptCenterEllipse, ref ptStart, rotationRadian);
			UtilGraphic.RotatePoint(ptCenterEllipse, ref ptEnd, rotationRadian);

			//test segments
			if (IntersectWithLine(rTest, ptCenterEllipse, ptStart) || IntersectWithLine(rTest, ptCenterEllipse, ptEnd))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with arc defined by rArc
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		public static bool IntersectWithArc(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep)
		{
			//0) test end points
			PointF ptStart = new PointF(), ptEnd = new PointF();
			// An arc endpoint inside rTest is a quick hit and also covers arcs too short to cross
			// any side.
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart, out ptEnd);
			if (rTest.Contains(ptStart) || rTest.Contains(ptEnd))
			{
				return true;
			}

			//1) coarse test
			if (!IntersectWithEllipse(rTest, rArc))
			{
				return false;
			}
			// A zero-width or zero-height arc degenerates to a segment, which falls back to the
			// box overlap.
			if (rArc.Width <= 0 || rArc.Height <= 0)
			{
				//same to line
				return rTest.IntersectsWith(rArc);
			}

			//2) test intersection between interval of ellipse and rectangle
			List<PointF> vIntersections = CalcIntersetionOnEllipse(rArc, rTest);
			foreach (PointF ptIntersection in vIntersections)
			{
				if (UtilGraphic.IsPointInArcSweepAngle(rArc, angleStart, angleSweep, ptIntersection))
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with a rotated arc defined by rArc and rotation
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithArc(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep, double rotation)
		{
			//0) test end points
			PointF ptStart = new PointF(), ptEnd = new PointF();
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart, out ptEnd, rotation);
			if (rTest.Contains(ptStart) || rTest.Contains(ptEnd))
			{
				return true;
			}
			
			//1) coarse judge
			if (!IntersectWithEllipse(rTest, rArc, rotation))
			{
				return false;
			}
			if (rArc.Width <= 0 || rArc.Height <= 0)
			{
				//same to line
				return IntersectWithRect(rTest, rArc, rotation);
			}
			
			//2) intersection for four lines
			List<PointF> vCorners = UtilGraphic.GetCorners(rTest);
			if (vCorners == null || vCorners.Count != 4)
			{
				return false;
			}
			if (CheckLineIntersectWithArc(rArc, angleStart, angleSweep, rotation, vCorners[0], vCorners[1]))
			{
				return true;
			}
			if (CheckLineIntersectWithArc(rArc, angleStart, angleSweep, rotation, vCorners[1], vCorners[2]))
			{
				return true;
			}
			if (CheckLineIntersectWithArc(rArc, angleStart, angleSweep, rotation, vCorners[2], vCorners[3]))
			{
				return true;
			}
			if (CheckLineIntersectWithArc(rArc, angleStart, angleSweep, rotation, vCorners[3], vCorners[0]))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with block arc
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		/// <param name="innerArcSizeFactor">
		/// shrink factor to generate inner arc
		/// </param>
		public static bool IntersectWithBlockArc(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep, double innerArcSizeFactor)
		{
			//scale rArc
			RectangleF rArcInner = UtilGraphic.ScaleRectangle(rArc, innerArcSizeFactor);
			
			//0) test end points
			PointF ptStart1 = new PointF(), ptEnd1 = new PointF();
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart1, out ptEnd1);
			PointF ptStart2 = new PointF(), ptEnd2 = new PointF();
			UtilGraphic.CalcArcEndPoints(rArcInner, angleStart, angleSweep, out ptStart2, out ptEnd2);
			if (rTest.Contains(ptStart1) || rTest.Contains(ptEnd1) || rTest.Contains(ptStart2) || rTest.Contains(ptEnd2))
			{
				return true;
			}

			//1) coarse test
			if (!IntersectWithEllipse(rTest, rArc))
			{
				return false;
			}
			if (rArc.Width <= 0 || rArc.Height <= 0)
			{
				//same to line
				return rTest.IntersectsWith(rArc);
			}
			
			foreach(PointF ptTestCorner in UtilGraphic.GetCorners(rTest))
			{
				if (HitTester.HitTestBlockArc(rArc, angleStart, angleSweep, innerArcSizeFactor, ptTestCorner, 0))
				{
					return true;
				}
			}
			
			//test end point lines
			if (IntersectWithLine(rTest, ptStart1, ptStart2))
			{
				return true;
			}
			if (IntersectWithLine(rTest, ptEnd1, ptEnd2))
			{
				return true;
			}
			
			//2) test intersection between interval of ellipse and rectangle
			if (IntersectWithArc(rTest, rArc, angleStart, angleSweep))
			{
				return true;
			}
			if (IntersectWithArc(rTest, rArcInner, angleStart, angleSweep))
			{
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// test whether the rTest intersects with a rotated block arc
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		/// <param name="innerArcSizeFactor">
		/// shrink factor to generate inner arc
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithBlockArc(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep, double innerArcSizeFactor, double rotation)
		{
			//scale rArc
			RectangleF rArcInner = UtilGraphic.ScaleRectangle(rArc, innerArcSizeFactor);
			
			//0) test end points
			PointF ptStart1 = new PointF(), ptEnd1 = new PointF();
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart1, out ptEnd1, rotation);
			PointF ptStart2 = new PointF(), ptEnd2 = new PointF();
			UtilGraphic.CalcArcEndPoints(rArcInner, angleStart, angleSweep, out ptStart2, out ptEnd2, rotation);
			if (rTest.Contains(ptStart1) || rTest.Contains(ptEnd1) || rTest.Contains(ptStart2) || rTest.Contains(ptEnd2))
			{
				return true;
			}

			//1) coarse test
			if (!IntersectWithEllipse(rTest, rArc, rotation))
			{
				return false;
			}
			if (rArc.Width <= 0 || rArc.Height <= 0)
			{
				//same to line, test intersection
				return IntersectWithRect(rTest, rArc, rotation);
			}
			
			PointF ptCenterEllipse = UtilGraphic.CalcRectangleFCenter(rArc);
			double rotationRadian = UnitConverter.Degree2Radian(rotation);

			//test corners
			PointF[] ptRectCornerArray;
			UtilGraphic.RotateRectangle(rTest, -rotationRadian, ptCenterEllipse, out ptRectCornerArray);

			int nRectCornerCount = ptRectCornerArray.Length;
			// A rotated rectangle must give four corners for the edge loop below.
			if (nRectCornerCount != 4)
			{
				return false;
			}

			foreach (PointF ptTestCorner in ptRectCornerArray)
			{
				if (HitTester.HitTestBlockArc(rArc, angleStart, angleSweep, innerArcSizeFactor, ptTestCorner, 0))
				{
					return true;
				}
			}
			
			//test segments
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart1, out ptEnd1);
			UtilGraphic.CalcArcEndPoints(rArcInner, angleStart, angleSweep, out ptStart2, out ptEnd2);
			PointF ptDummy = new PointF();
			for (int i = 0; i < nRectCornerCount; i++)
			{
				PointF pt0 = ptRectCornerArray[i];
				PointF pt1 = ptRectCornerArray[(i + 1) % nRectCornerCount];
				
				//test end point lines
				if (UtilGraphic.IntersectLines(pt0, pt1, ptStart1, ptStart2, out ptDummy))
				{
					return true;
				}
				if (UtilGraphic.IntersectLines(pt0, pt1, ptEnd1, ptEnd2, out ptDummy))
				{
					return true;
				}
				
				// Corners are already in the arc's unrotated frame, so rotation 0 is passed here.
				if (CheckLineIntersectWithArc(rArc, angleStart, angleSweep, 0, pt0, pt1))
				{
					return true;
				}
				if (CheckLineIntersectWithArc(rArcInner, angleStart, angleSweep, 0, pt0, pt1))
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// test whether the rTest intersects with chord defined by rArc, angleStart and angleSweep
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		public static bool IntersectWithChord(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep)
		{
			//0) test end points
			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rArc);
			PointF ptStart = new PointF(), ptEnd = new PointF();
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart, out ptEnd);
			List<PointF> vPointTriangle = UtilCollections.CreateList(ptStart, ptEnd, ptCenter);
			if (rTest.Contains(ptStart) || rTest.Contains(ptEnd))
			{
				return true;
			}
			if (RectIntersectTester.IntersectWithLine(rTest, ptStart, ptEnd))
			{
				return true;
			}
			
			//1) do sth special for different angleSweep
			if (angleSweep < 180)
			{
				if (!IntersectWithPie(rTest, rArc, angleStart, angleSweep))
				{
					return false;
				}
				
				// special test(big rectangle contains arc)
				if (IsRectInTriangle(rTest, vPointTriangle))
				{
					return false;
				}
				// Under 180 degrees, touching a radial edge is treated as a miss.
				if (RectIntersectTester.IntersectWithLine(rTest, ptStart, ptCenter) || RectIntersectTester.IntersectWithLine(rTest, ptEnd, ptCenter))
				{
					return false;
				}
				return true;
			}
			//test like pie first
			if (IntersectWithPie(rTest, rArc, angleStart, angleSweep))
			{
				return true;
			}
			//test 3 points
			if (RectIntersectTester.IntersectWithPolygon(rTest, vPointTriangle))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with a rotated chord defined by rArc, angleStart and angleSweep
		/// </summary>
		/// <param name="angleStart">
		/// angle in degree
		/// </param>
		/// <param name="angleSweep">
		/// angle in degree
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithChord(RectangleF rTest, RectangleF rArc, double angleStart, double angleSweep, double rotation)
		{
			//0) test end points
			PointF ptStart = new PointF(), ptEnd = new PointF();
			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rArc);
			UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart, out ptEnd, rotation);
			List<PointF> vPointTriangle = UtilCollections.CreateList(ptStart, ptEnd, ptCenter);
			if (rTest.Contains(ptStart) || rTest.Contains(ptEnd))
			{
				return true;
			}
			if (RectIntersectTester.IntersectWithLine(rTest, ptStart, ptEnd))
			{
				return true;
			}
			
			//1) do sth special for different angleSweep
			if (angleSweep < 180)
			{
				if (!IntersectWithPie(rTest, rArc, angleStart, angleSweep, rotation))
				{
					return false;
				}
				
				if (IsRectInTriangle(rTest, vPointTriangle))
				{
					return false;
				}
				if (RectIntersectTester.IntersectWithLine(rTest, ptStart, ptCenter) || RectIntersectTester.IntersectWithLine(rTest, ptEnd, ptCenter))
				{
					return false;
				}
				return true;
			}
			//test like pie first
			if (IntersectWithPie(rTest, rArc, angleStart, angleSweep, rotation))
			{
				return true;
			}
			//test 3 points
			if (RectIntersectTester.IntersectWithPolygon(rTest, vPointTriangle))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// test whether the rect rTest intersects with stadium defined by r
		/// </summary>
		/// <param name="physicalArcHeight">
		/// arc height (absolute value) in pixel
		/// </param>
		public static bool IntersectWithStadium(RectangleF rTest, RectangleF r, double physicalArcHeight)
		{
			if (!rTest.IntersectsWith(r))
			{
				return false;
			}
			
			// Reached only after the overlap check above, so a degenerate stadium counts as a hit.
			if (r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0)
			{
				return rTest.IntersectsWith(r);
			}

			//rectangle part
			RectangleF rPart = new RectangleF((float)(r.X + physicalArcHeight), r.Y, (float)(r.Width - 2 * physicalArcHeight), r.Height);
			if (rTest.IntersectsWith(rPart))
			{
				return true;
			}
			
			//two arcs
			double x0 = r.X + physicalArcHeight;
			double y0 = r.Y;
			double x1 = r.Right - physicalArcHeight;
			double y1 = r.Bottom;
			
			//test left arcRectangle
			RectangleF rArc;
			double angleStart;
			double angleSweep;
			// The end points are ordered bottom to top on the left and top to bottom on the right,
			// so each arc bulges outward.
			if (ShapeArc2.CalcArc(new PointF((float)x0, (float)y1), new PointF((float)x0, (float)y0), physicalArcHeight, out rArc, out angleStart, out angleSweep))
			{
				if (IntersectWithChord(rTest, rArc, angleStart, angleSweep))
				{
					return true;
				}
			}
			
			//test right
			if (ShapeArc2.CalcArc(new PointF((float)x1, (float)y0), new PointF((float)x1, (float)y1), physicalArcHeight, out rArc, out angleStart, out angleSweep))
			{
				if (IntersectWithChord(rTest, rArc, angleStart, angleSweep))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// test whether the rect rTest intersects with stadium defined by r and rotation
		/// </summary>
		/// <param name="physicalArcHeight">
		/// arc height (absolute value) in pixel
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithStadium(RectangleF rTest, RectangleF r, double physicalArcHeight, double rotation)
		{
			if (!IntersectWithRect(rTest, r, rotation))
			{
				return false;
			}
			
			if (r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0)
			{
				return IntersectWithRect(rTest, r, rotation);
			}

			//rectangle part
			RectangleF rPart = new RectangleF((float)(r.X + physicalArcHeight), r.Y, (float)(r.Width - 2 * physicalArcHeight), r.Height);
			if (IntersectWithRect(rTest, rPart, rotation))
			{
				return true;
			}
			
			//two arcs
			double x0 = r.X + physicalArcHeight;
			double y0 = r.Y;
			double x1 = r.Right - physicalArcHeight;
			double y1 = r.Bottom;
			RectangleF rArc;
			double angleStart;
			double angleSweep;
			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			//test left
			if (ShapeArc2.CalcArc(new PointF((float)x0, (float)y1), new PointF((float)x0, (float)y0), physicalArcHeight, out rArc, out angleStart, out angleSweep))
			{
				//rotate center
				PointF ptArcCenter = UtilGraphic.CalcRectangleFCenter(rArc);
				// The arc's center is rotated about the stadium center, and the chord test then
				// applies the same angle about the arc's own center.
				UtilGraphic.RotatePointInDegree(ptCenter, ref ptArcCenter, rotation);
				UtilGraphic.AlignRectangleFCenterAt(ptArcCenter, ref rArc);
				if (IntersectWithChord(rTest, rArc, angleStart, angleSweep, rotation))
				{
					return true;
				}
			}
			
			//test right
			if (ShapeArc2.CalcArc(new PointF((float)x1, (float)y0), new PointF((float)x1, (float)y1), physicalArcHeight, out rArc, out angleStart, out angleSweep))
			{
				//rotate center
				PointF ptArcCenter = UtilGraphic.CalcRectangleFCenter(rArc);
				UtilGraphic.RotatePointInDegree(ptCenter, ref ptArcCenter, rotation);
				UtilGraphic.AlignRectangleFCenterAt(ptArcCenter, ref rArc);
				if (IntersectWithChord(rTest, rArc, angleStart, angleSweep, rotation))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// test whether the rect rTest intersects with semi-stadium defined by r and direction
		/// </summary>
		/// <param name="physicalArcHeight">
		/// arc height (absolute value) in pixel
		/// </param>
		public static bool IntersectWithSemiStadium(RectangleF rTest, RectangleF r, double physicalArcHeight, HorizontalDirection direction)
		{
			if (!rTest.IntersectsWith(r))
			{
				return false;
			}
			
			if (r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0)
			{
				return rTest.IntersectsWith(r);
			}

			//rectangle part
			double xO = (direction == HorizontalDirection.Left) ? r.X + physicalArcHeight : r.X;
			// The band starts after the arc on the left, or at r.X when the arc is on the right;
			// its width loses one arc height.
			RectangleF rPart = new RectangleF((float)xO, r.Y, (float)(r.Width - physicalArcHeight), r.Height);
			if (rTest.IntersectsWith(rPart))
			{
				return true;
			}
			
			//two sides
			double x0 = r.X + physicalArcHeight;
			double y0 = r.Y;
			double x1 = r.Right - physicalArcHeight;
			double y1 = r.Bottom;
			RectangleF rArc;
			double angleStart;
			double angleSweep;
			
			//test left arcRectangle
			if (direction == HorizontalDirection.Left)
			{
				if (ShapeArc2.CalcArc(new PointF((float)x0, (float)y1), new PointF((float)x0, (float)y0), physicalArcHeight, out rArc, out angleStart, out angleSweep))
				{
					if (IntersectWithChord(rTest, rArc, angleStart, angleSweep))
					{
						return true;
					}
				}
			}
			else //test right
			{
				if (ShapeArc2.CalcArc(new PointF((float)x1, (float)y0), new PointF((float)x1, (float)y1), physicalArcHeight, out rArc, out angleStart, out angleSweep))
				{
					if (IntersectWithChord(rTest, rArc, angleStart, angleSweep))
					{
						return true;
					}
				}
			}
			
			return false;
		}

		/// <summary>
		/// test whether the rect rTest intersects with semi-stadium defined by r, direction and rotation
		/// </summary>
		/// <param name="physicalArcHeight">
		/// arc height (absolute value) in pixel
		/// </param>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		public static bool IntersectWithSemiStadium(RectangleF rTest, RectangleF r, double physicalArcHeight, HorizontalDirection direction, double rotation)
		{
			if (!IntersectWithRect(rTest, r, rotation))
			{
				return false;
			}
			
			if (r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0)
			{
				return IntersectWithRect(rTest, r, rotation);
			}

			//rectangle part
			double xO = (direction == HorizontalDirection.Left) ? r.X + physicalArcHeight : r.X;
			RectangleF rPart = new RectangleF((float)xO, r.Y, (float)(r.Width - physicalArcHeight), r.Height);
			if (IntersectWithPolygon(rTest, UtilGraphic.GetCorners(rPart), UtilGraphic.CalcRectangleFCenter(r), rotation))
			{
				return true;
			}
			
			//two arcs
			double x0 = r.X + physicalArcHeight;
			double y0 = r.Y;
			double x1 = r.Right - physicalArcHeight;
			double y1 = r.Bottom;
			RectangleF rArc;
			double angleStart;
			double angleSweep;
			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(r);
			
			//test left arcRectangle
			if (direction == HorizontalDirection.Left)
			{
				if (ShapeArc2.CalcArc(new PointF((float)x0, (float)y1), new PointF((float)x0, (float)y0), physicalArcHeight, out rArc, out angleStart, out angleSweep))
				{
					//rotate center
					PointF ptArcCenter = UtilGraphic.CalcRectangleFCenter(rArc);
					UtilGraphic.RotatePointInDegree(ptCenter, ref ptArcCenter, rotation);
					UtilGraphic.AlignRectangleFCenterAt(ptArcCenter, ref rArc);
					if (IntersectWithChord(rTest, rArc, angleStart, angleSweep, rotation))
					{
						return true;
					}
				}
			}
			else //test right
			{
				if (ShapeArc2.CalcArc(new PointF((float)x1, (float)y0), new PointF((float)x1, (float)y1), physicalArcHeight, out rArc, out angleStart, out angleSweep))
				{
					//rotate center
					PointF ptArcCenter = UtilGraphic.CalcRectangleFCenter(rArc);
					UtilGraphic.RotatePointInDegree(ptCenter, ref ptArcCenter, rotation);
					UtilGraphic.AlignRectangleFCenterAt(ptArcCenter, ref rArc);
					
					if (IntersectWithChord(rTest, rArc, angleStart, angleSweep, rotation))
					{
						return true;
					}
				}
			}
			
			return false;
		}

		#endregion
		#region Private Utility
		public static bool IntersectWithPolygon(RectangleF rTest, List<PointF> pts)
		{
			int nPolyLines = pts == null ? 0 : pts.Count;
			if (nPolyLines <= 0)
			{
				return false;
			}
			
			RectangleF boundingRect = UtilGraphic.CalcExtents(pts);
			if (!rTest.IntersectsWith(boundingRect))
			{
				return false;
			}
			// A cheap check that a polygon vertex lies in rTest comes before the corner-in-polygon
			// and edge crossing tests.
			if (UtilGraphic.ContainAnyPoint(pts, rTest))
			{
				return true;
			}
			if (TestRectCornerInPolygon(rTest, pts))
			{
				return true;
			}
			
			// The loop stops at nPolyLines - 2, so the edge from the last point back to the first
			// is not tested here.
			for (int i = 0; i < nPolyLines - 1; i++)
			{
				if (IntersectWithLine(rTest, pts[i], pts[(i + 1) % nPolyLines]))
				{
					return true;
				}
			}
			return false;
		}
		
		public static bool IntersectWithPolygon(RectangleF rTest, List<PointF> pts, PointF ptCenter, double rotation)
		{
			// Rotates a copy so the caller's point list is left unchanged.
			List<PointF> vPointClone = UtilData.ClonePoints(pts);
			UtilShapeOperation.RotatePoints(vPointClone, rotation, ptCenter);
			return IntersectWithPolygon(rTest, vPointClone);
		}
		
		private static bool IntersectWithHorizontalLine(PointF pt0, PointF pt1, float x0, float x1, float y)
		{
			bool bIntersect = false;
			PointF ptHorz0 = new PointF(x0, y);
			PointF ptHorz1 = new PointF(x1, y);
			PointF ptIntersection = new PointF();
			if (UtilGraphic.IntersectLines(pt0, pt1, ptHorz0, ptHorz1, out ptIntersection))
			{
				if (ptIntersection.X >= x0 && ptIntersection.X <= x1)
				{
					bIntersect = true;
				}
			}
			return bIntersect;
		}

		private static bool IntersectWithVerticalLine(PointF pt0, PointF pt1, float y0, float y1, float x)
		{
			bool bIntersect = false;
			PointF ptVert0 = new PointF(x, y0);
			PointF ptVert1 = new PointF(x, y1);
			PointF ptIntersection = new PointF();
			if (UtilGraphic.IntersectLines(pt0, pt1, ptVert0, ptVert1, out ptIntersection))
			{
				if (ptIntersection.Y >= y0 && ptIntersection.Y <= y1)
				{
					bIntersect = true;
				}
			}
			return bIntersect;
		}
		
		/// <summary>
		/// check whether any corner of rectangle r in pts
		/// </summary>
		private static bool TestRectCornerInPolygon(RectangleF r, List<PointF> pts)
		{
			bool bIntersect = false;
			List<PointF> vPointRectCorner = UtilGraphic.GetCorners(r);
			if (pts == null)
			{
				return false;
			}
			PointF[] rgPt0 = pts.ToArray();
			foreach (PointF pt in vPointRectCorner)
			{
				int nHitTestResult = HitTestPolygonHelper.InPolygon(pt, rgPt0);
				// Corners on a vertex or on an edge count as inside.
				if (nHitTestResult == HitTestPolygonHelper.TestResultInterior || nHitTestResult == HitTestPolygonHelper.TestResultVertex || nHitTestResult == HitTestPolygonHelper.TesultResultOnEdge)
				{
					bIntersect = true;
					break;
				}
			}
			return bIntersect;
		}
		
		/// <summary>
		/// test whether any corner of rectangle r contained in ellipse rOval
		/// </summary>
		private static bool EllipseContainsRectangleCorner(RectangleF rOval, RectangleF r)
		{
			foreach(PointF pt in UtilGraphic.GetCorners(r))
			{
				if (UtilGraphic.IsPointInEllipse(rOval, pt))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// test whether any corner of rectangle r, rotated around ptCenter, is contained in ellipse rEllipse
		/// </summary>
		/// <param name="rotation">
		/// angle in degree
		/// </param>
		private static bool EllipseContainsRectangleCorner(RectangleF rEllipse, RectangleF r, PointF ptCenter, double rotation)
		{
			List<PointF> pts = UtilGraphic.GetCorners(r);
			// rotation is reused to hold radians from here on.
			rotation = UnitConverter.Degree2Radian(rotation);
			UtilGraphic.RotatePoints(ptCenter, pts, rotation);
			
			foreach (PointF pt in pts)
			{
				if (UtilGraphic.IsPointInEllipse(rEllipse, pt))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// test whether the vertical segment x, -y ~ x, y intersects with given ellipse defined by rEllipse
		/// </summary>
		private static bool CheckEllipseVerticalIntersection(RectangleF r, RectangleF rEllipse, float x)
		{
			//ellipse center is (0, 0)
			double rx = rEllipse.Width / 2;
			double ry = rEllipse.Height / 2;
			
			// Solves the ellipse for y at the given x: b² = (1 - x²/rx²)·ry². Example: rx = 10, ry
			// = 5, x = 6 gives (1 - 0.36)·25 = 16, so y = ±4.
			double b2 = (1 - x / rx * (x / rx)) * ry * ry;
			// Zero or negative means x is at or beyond the ellipse's left or right extreme; a
			// tangent touch (exactly zero) is not counted.
			if (b2 > 0)
			{
				double y = Math.Sqrt(b2);
				if ((y >= r.Y && y <= r.Bottom)
				    || (-y >= r.Y && -y <= r.Bottom))
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// test whether the Horizontal segment -x ~ x, y intersects with given ellipse defined by rEllipse
		/// </summary>
		private static bool CheckEllipseHorizontalIntersection(RectangleF r, RectangleF rEllipse, float y)
		{
			//ellipse center is (0, 0)
			double rx = rEllipse.Width / 2;
			double ry = rEllipse.Height / 2;
			
			// Mirror of the vertical case, solving for x at the given y: a² = (1 - y²/ry²)·rx².
			double a2 = (1 - y / ry * (y / ry)) * rx * rx;
			if (a2 > 0)
			{
				double x = Math.Sqrt(a2);
				if ((x >= r.X && x <= r.Right)
				    || (-x >= r.X && -x <= r.Right))
				{
					return true;
				}
			}
			
			return false;
		}
		
		private static List<PointF> CheckEllipseVerticalIntersectionPoints(RectangleF r, RectangleF rEllipse, float x)
		{
			List<PointF> vIntersections = new List<PointF>();
			
			//ellipse center is (0, 0)
			double rx = rEllipse.Width / 2;
			double ry = rEllipse.Height / 2;
			
			double b2 = (1 - x / rx * (x / rx)) * ry * ry;
			if (b2 > 0)
			{
				double y = Math.Sqrt(b2);
				if (y >= r.Y && y <= r.Bottom)
				{
					vIntersections.Add(new PointF(x, (float)y));
				}
				if (-y >= r.Y && -y <= r.Bottom)
				{
					vIntersections.Add(new PointF(x, (float)(-y)));
				}
			}
			return vIntersections;
		}
		
		private static List<PointF> CheckEllipseHorizontalIntersectionPoints(RectangleF r, RectangleF rEllipse, float y)
		{
			List<PointF> vIntersections = new List<PointF>();
			
			//ellipse center is (0, 0)
			double rx = rEllipse.Width / 2;
			double ry = rEllipse.Height / 2;
			
			double a2 = (1 - y / ry * (y / ry)) * rx * rx;
			if (a2 > 0)
			{
				double x = Math.Sqrt(a2);
				if (x >= r.X && x <= r.Right)
				{
					vIntersections.Add(new PointF((float)x, y));
				}
				if (-x >= r.X && -x <= r.Right)
				{
					vIntersections.Add(new PointF((float)(-x), y));
				}
			}
			return vIntersections;
		}
		
		/// <summary>
		/// transform r by scale and rotation according to point ptCenter based on rotationDegree
		/// </summary>
		/// <param name="r">
		/// rectangle to transform
		/// </param>
		/// <param name="ptCenter">
		/// PointF to rotate round
		/// </param>
		/// <param name="rotationDegree">
		/// rotation in degree
		/// </param>
		/// <param name="xScale">
		/// scale in x
		/// </param>
		/// <param name="yScale">
		/// scale in y
		/// </param>
		/// <returns>
		/// four corners of transformed rectangle
		/// </returns>
		private static List<PointF> TransformRectangle(RectangleF r, PointF ptCenter, double rotationDegree, double xScale, double yScale)
		{
			SimpleTransformer transformer = new SimpleTransformer();
			// Points are rotated about ptCenter and taken relative to it, since the scaling below
			// treats ptCenter as the origin.
			transformer.Init(rotationDegree, ptCenter.X, ptCenter.Y);
			
			//get rect's corners
			List<PointF> vPoints = UtilGraphic.GetCorners(r);
			int nCount = vPoints.Count;
			PointF pt;
			for (int i = 0; i < nCount; i++)
			{
				pt = vPoints[i];
				transformer.TransformPointAroundCenter(ref pt);
				pt.X = (float)(pt.X * xScale);
				pt.Y = (float)(pt.Y * yScale);
				vPoints[i] = pt;
			}
			
			return vPoints;
		}
		
		/// <summary>
		/// test intersection between circle defined by ptCenter and r with polygon defined by polygon
		/// </summary>
		private static bool IntersectCirclePolygon(PointF ptCenter, double r, List<PointF> polygon)
		{
			double rr = r * r;
			
			int numVertices = (polygon == null) ? 0 : polygon.Count;
			if (numVertices <= 0)
			{
				return false;
			}
			
			//test whether circle center in polygon
			if (HitTestPolygonHelper.IsInPolygon(ptCenter, polygon))
			{
				return true;
			}
			
			for (int i = 0; i < numVertices; ++i)
			{
				PointF V0 = polygon[i];
				PointF V1 = polygon[(i + 1) % numVertices];
				
				if (UtilGraphic.CalcDistSqForPoints(ptCenter, V0) <= rr || UtilGraphic.CalcDistSqForPoints(ptCenter, V1) <= rr)
				{
					return true;
				}

				// A zero-length edge is skipped because projecting onto it has no direction; its
				// vertex was already tested.
				if (V0 != V1)
				{
					double distSq = 0;
					double length = 0;
					double t = 0;
					UtilVector2D.ProjectAndResolve(V0, V1, ptCenter, out distSq, out length, out t);
					// A hit counts only when the foot of the perpendicular falls within the edge,
					// with 0 ≤ t ≤ length, and lies within the radius.
					if (distSq <= rr && t >= 0.0f && t <= length)
					{
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// True when a corner lies inside the ellipse but outside the sweep, in the pie's open
		/// part.
		/// </summary>
		private static bool AnyCornerInOpenPartOfPie(RectangleF rPie, double angleStart, double angleSweep, RectangleF rTest)
		{
			foreach (PointF pt in UtilGraphic.GetCorners(rTest))
			{
                //must not in sweep angle except where in boundary
                if (!UtilGraphic.IsPointInArcSweepAngle(rPie, angleStart, angleSweep, pt))
                {
                    if (UtilGraphic.IsPointInEllipse(rPie, pt))
                    {
                        return true;
                    }
                }
			}
			return false;
		}
		
		private static bool AnyPointInOpenPartOfPie(RectangleF rPie, double angleStart, double angleSweep, PointF[] pts)
		{
			if (pts == null)
			{
				return false;
			}
			foreach (PointF pt in pts)
			{
                //must not in sweep angle except where in boundary
                if (!UtilGraphic.IsPointInArcSweepAngle(rPie, angleStart, angleSweep, pt))
                {
                    if (UtilGraphic.IsPointInEllipse(rPie, pt))
                    {
                        return true;
                    }
                }
			}
			return false;
		}
		
		private static List<PointF> CalcIntersetionOnEllipse(RectangleF rEllipse, RectangleF rTest)
		{
			List<PointF> vIntersections = new List<PointF>();
			//translate rectangle to make ellipse's center to (0, 0)
			List<PointF> vTemp;
			PointF ptGlobalCenter = UtilGraphic.GetRectangleCenter(rEllipse);
			// Works on a copy of rTest; the points found are shifted back to world space at the
			// end.
			rTest.X -= ptGlobalCenter.X;
			rTest.Y -= ptGlobalCenter.Y;
			
			//test vertical
			vTemp = CheckEllipseVerticalIntersectionPoints(rTest, rEllipse, rTest.X);
			UtilCollections.AddToArray(vIntersections, vTemp);
			vTemp = CheckEllipseVerticalIntersectionPoints(rTest, rEllipse, rTest.Right);
			UtilCollections.AddToArray(vIntersections, vTemp);
			
			//test horizontal
			vTemp = CheckEllipseHorizontalIntersectionPoints(rTest, rEllipse, rTest.Y);
			UtilCollections.AddToArray(vIntersections, vTemp);
			vTemp = CheckEllipseHorizontalIntersectionPoints(rTest, rEllipse, rTest.Bottom);
			UtilCollections.AddToArray(vIntersections, vTemp);
			
			List<PointF> vIntersectionTransformed = new List<PointF>();
			foreach (PointF ptTemp in vIntersections)
			{
				PointF pt = new PointF(ptTemp.X + ptGlobalCenter.X, ptTemp.Y + ptGlobalCenter.Y);
				vIntersectionTransformed.Add(pt);
			}
			return vIntersectionTransformed;
		}
		
		//test line intersect with rotated arc
		private static bool CheckLineIntersectWithArc(RectangleF rArc, double angleStart, double angleSweep, double rotation, PointF pt0, PointF pt1)
		{
			//test intersection
			List<PointF> pts = UtilGraphic.IntersectEllipseWithLine(rArc, rotation, pt0, pt1);
			if (pts == null)
			{
				return false;
			}
			
			//rotate reverinsely
			UtilGraphic.RotatePointsInDegree(UtilGraphic.CalcRectangleFCenter(rArc), pts, -rotation);
			
			//test arc angle
			foreach (PointF pt in pts)
			{
				if (UtilGraphic.IsPointInArcSweepAngle(rArc, angleStart, angleSweep, pt))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Every corner must lie in the triangle; with a convex triangle this means the whole
		/// rectangle does.
		/// </summary>
		private static bool IsRectInTriangle(RectangleF rTest, List<PointF> ptsTriangle)
		{
			foreach (PointF ptTestCorner in UtilGraphic.GetCorners(rTest))
			{
				if (!HitTestPolygonHelper.IsInPolygon(ptTestCorner, ptsTriangle))
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
