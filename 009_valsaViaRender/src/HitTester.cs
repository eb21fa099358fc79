using System;
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
	public class HitTester
	{
		// Test whether the pt is near the line 
		// fFrom: Start point of the line 
		// fTo: End point of the line
		// fTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestLine(PointF ptFrom, PointF ptTo, PointF ptTest, float buffer)
		{
			double fDistSq = 0;
			double fDPAB = 0;
			double fDPBB = 0;
			
			float bufferSq = buffer * buffer;

			// Check inflated rectangle first
			RectangleF r = UtilGraphic.CalcExtents2(new PointF[] { ptFrom, ptTo });
			// The box is inflated by buffer so points within buffer of an end point still pass
			// this cheap reject.
			r.Inflate(buffer, buffer);
			// It's important to use contains insted of IntersectsWith
			if (!r.Contains(ptTest))
			{
				return false;
			}

			// Fills fDistSq with the squared distance to the infinite line, fDPAB with the
			// projection of the test vector and fDPBB with the comparison length, which the end
			// checks below use.
			UtilVector2D.ProjectAndResolve(ptFrom, ptTo, ptTest, out fDistSq, out fDPBB, out fDPAB);
			if (fDistSq > bufferSq)
			{
				return false;
			}
			// A negative projection means the test point lies before ptFrom, where distance to the
			// infinite line understates the true distance; fall back to the distance from the end
			// point.
			if (fDPAB < 0 && 
				UtilGraphic.CalcDistSqForPoints(ptFrom, ptTest) > bufferSq)
			{
				return false;
			}
			// A projection larger than the squared segment length lies past ptTo; measure to that
			// end point instead.
			if (fDPAB > fDPBB &&
				UtilGraphic.CalcDistSqForPoints(ptTo, ptTest) > bufferSq)
			{
				return false;
			}

			return true;
		}

		// Test whether the pt is near the line 
		// fFrom: Start point of the line 
		// fTo: End point of the line
		// fTest: Point to be tested
		// buffer: The half width of near defination
		// fDistSq: The distance between the line and the point
		// fDPBB: the dot product of vector BB and AB 
		// fDPAB: the dot product of vector AB and AB
		public static bool HitTestLine(PointF ptFrom, PointF ptTo, PointF ptTest, float buffer, 
			out double fDistSq, out double fDPBB, out double fDPAB)
		{
			fDPBB = 0;
			fDPAB = 0;

			float bufferSq = buffer * buffer;

			// Stays at MaxValue when the box test rejects, so a caller never reads a false near
			// distance.
			fDistSq = double.MaxValue;

			// Check inflated rectangle first
			RectangleF r = UtilGraphic.CalcExtents2(new PointF[] { ptFrom, ptTo });
			r.Inflate(buffer, buffer);
			// It's important to use contains insted of IntersectsWith
			if(!r.Contains(ptTest))
			{
				return false;
			}

			UtilVector2D.ProjectAndResolve(ptFrom, ptTo, ptTest, out fDistSq, out fDPBB, out fDPAB);

			if(fDistSq > bufferSq)
			{
				return false;
			}

			// Actually, the math part is done. 
			// Only the dirty work remains. 

			if(fDPAB <0 && UtilGraphic.CalcDistSqForPoints(ptFrom, ptTest) > bufferSq)
			{
				return false;
			}

			if(fDPAB > fDPBB && UtilGraphic.CalcDistSqForPoints(ptTo, ptTest) > bufferSq)
			{
				return false;
			}

			return true;
		}


		// Test whether the pt is near the polyline  
		// pts: Vertex of the polyline 
		// fTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPolyline(List<PointF> pts, PointF ptTest, float buffer)
		{
			PointF[] pArr = null;
			if(pts != null)
			{
				pArr = pts.ToArray();
			}

			if(pArr == null)
			{
				return false;
			}
			return HitTestPolyline(pArr, 0, pArr.Length, ptTest, buffer);
		}

		// Test whether the pt is near the polyline  
		// pts: Vertex of the polyline 
		// indexStart: start index to be tested 
		// count: Number to be tested
		// fTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPolyline(PointF[] pts, int indexStart, int count, PointF ptTest, float buffer)
		{
			// Null, empty or negative-start input is a miss rather than an exception.
			if (pts == null || count <= 0 || indexStart < 0)
			{
				return false;
			}

			// One point is compared by Euclidean distance, not by the square used in HitTestPoint.
			if (count == 1)
			{
				float bufferSq = buffer * buffer;
				return UtilGraphic.CalcDistSqForPoints(pts[indexStart], ptTest) <= bufferSq;
			}

			if (count == 2)
			{
				return HitTestLine(pts[indexStart], pts[indexStart + 1], ptTest, buffer);
			}

			// Check inflated rectangle first
			RectangleF r = UtilGraphic.CalcExtents(pts, indexStart, count);
			r.Inflate(buffer, buffer);
			if(!r.Contains(ptTest))
			{
				return false;
			}

			// The split vertex is shared: the first half takes nSplit + 1 points and the second
			// starts at indexStart + nSplit, so no segment is skipped. With count 5, nSplit is 2:
			// points 0..2 and 2..4 are tested.
			int nSplit = count / 2;
			// Test half length of the polyline 
			if (HitTestPolyline(pts, indexStart, nSplit + 1 , ptTest, buffer))
			{
				return true;
			}

			if (HitTestPolyline(pts, indexStart + nSplit, count - nSplit, ptTest, buffer))
			{
				return true;
			}

			return false;
		}

		// Test whether the pt is near the edge of the polyline 
		// pts: Vertex of the polyline 
		// indexStart: start index to be tested 
		// count: Number to be tested
		// fTest: Point to be tested
		// buffer: The half width of near defination
		public static int HitTestPolylineSegment(PointF[] pts, PointF ptTest, double buffer)
		{
			// Returns -1 when pts is null or empty, or when no vertex or segment is within buffer.
			int index = -1;
			int count = (pts == null)? 0 : pts.Length ;

			if(count <= 0)
			{
				return -1;
			}

			// buffer is passed by ref and reduced as closer hits are found, so the local copy ends
			// as the nearest distance.
			HitTestPolylineSegment(pts, 0, count, ptTest, ref buffer, ref index);
			return index;
		}

		// Test whether the pt is near the edge of the polyline 
		// pts: Vertex of the polyline 
		// indexStart: start index to be tested 
		// count: Number to be tested
		// fTest: Point to be tested
		// buffer: The half width of near defination
		private static void HitTestPolylineSegment(PointF[] pts, int indexStart, int count, 
			PointF ptTest, ref double buffer, ref int index)
		{
			if (count <= 0 || indexStart < 0)
			{
				return;
			}

			// A single point reports indexStart + 1, the same index a segment uses for a hit on
			// its interior.
			if (count == 1)
			{
				double fDistSq = UtilGraphic.CalcDistSqForPoints(pts[indexStart], ptTest);
				double fDist = Math.Sqrt(fDistSq);
				if (fDist < buffer) 
				{
					buffer = fDist;
					index = indexStart + 1;
				}
				return;
			}

			// Index encodes where on segment [indexStart, indexStart + 1] the hit fell: indexStart
			// before the start point, indexStart + 2 past the end point, indexStart + 1 between
			// them.
			if (count == 2)
			{
				double fDistSq = 0;
				double fDPAB = 0;
				double fDPBB = 0;

				if (HitTestLine(pts[indexStart], pts[indexStart + 1], ptTest, (float)buffer, 
					out fDistSq, out fDPBB, out fDPAB))
				{
					double fDist = Math.Sqrt(fDistSq);
					if (fDist < buffer) 
					{
						// Narrowing buffer to the found distance makes later segments win only
						// when strictly nearer.
						buffer = fDist;

						// Outside
						if (fDPAB < 0)
						{
							index = indexStart;
							return;
						}

						if (fDPAB > fDPBB)
						{
							index = indexStart + 2;
							return;
						}
						
						index = indexStart + 1;
					}
				}
				return;

			}

			// Check inflated rectangle first
			RectangleF r = UtilGraphic.CalcExtents(pts, indexStart, count);
			r.Inflate((float)buffer, (float)buffer);
			if(!r.Contains(ptTest))
			{
				return;
			}

			// Both halves share vertex indexStart + nSplit so every segment is covered; buffer
			// shrinks to the nearest distance found so far, so the second half only replaces index
			// when it finds a closer hit.
			int nSplit = count / 2;
			// Test half length of the polyline 
			HitTestPolylineSegment(pts, indexStart, nSplit + 1, 
				ptTest, ref buffer, ref index);

			HitTestPolylineSegment(pts, indexStart + nSplit, count - nSplit, 
				ptTest, ref buffer, ref index);

			return;
		}

		// Test whether the rectangle hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestRectangle(RectangleF r, PointF ptTest, float buffer)
		{
			RectangleF rIflt = r ;
			rIflt.Inflate(buffer, buffer);
			return rIflt.Contains(ptTest);
		}
		
		// Test whether the Oval hits the ptTest point  
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestOval(RectangleF r, PointF ptTest, float buffer)
		{
			// The bounding box check cheaply rejects most points before the ellipse test.
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}
			RectangleF rIflt = r ;
			rIflt.Inflate(buffer, buffer);
			return UtilGraphic.IsPointInEllipse(rIflt, ptTest) ;
		}
		
		// Test whether the Pie hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPie(RectangleF r, double angleStart, double angleSweep,
			PointF ptTest, float buffer)
		{
			if (!HitTestOval(r, ptTest, buffer))
			{
				return false;
			}
			
			PointF pt1 = UtilGraphic.CalcRectangleFCenter(r) ;
			// The 90 added to the angle matches the angle convention CalcPointOnEllipse expects
			// relative to angleStart.
			PointF pt2 = UtilGraphic.CalcPointOnEllipse(r, angleStart + 90);
			PointF pt3 = UtilGraphic.CalcPointOnEllipse(r, angleStart + angleSweep + 90);
		
			// A point near either radius counts even outside the sweep.
			if (HitTestLine(pt1, pt2, ptTest, buffer) || HitTestLine(pt1, pt3, ptTest, buffer))
			{
				return true ;
			}

			return UtilGraphic.IsPointInArcSweepAngle(r, angleStart, angleSweep, ptTest);
		}

		// Test whether the Arc hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestArc(RectangleF r, double angleStart, double angleSweep,
			PointF ptTest, float buffer)
		{
			if (!HitTestOval(r, ptTest, buffer))
			{
				return false;
			}
			
			// If hit the tweak one , return false
			// Deflated rectangle
			RectangleF rIflt = r ;
			// Shrinking by buffer gives the region strictly inside the arc stroke; a point in it
			// is too far from the curve to count as a hit.
			rIflt.Inflate(-buffer, -buffer);
			// Inflating by a negative amount can give negative width or height when buffer exceeds
			// half the size; that ellipse is skipped.
			if ( rIflt.Width >= 0 && rIflt.Height >= 0 && 
				UtilGraphic.IsPointInEllipse(rIflt, ptTest))
			{
				return false;
			}

			PointF pt1 = new PointF(), pt2 = new PointF() ;
			UtilGraphic.CalcArcEndPoints(r, angleStart, angleSweep, out pt1, out pt2) ;

			if(HitTestPoint(pt1, ptTest, buffer) || HitTestPoint(pt2, ptTest, buffer))
			{
				return true;
			}

			return UtilGraphic.IsPointInArcSweepAngle(r, angleStart, angleSweep, ptTest);
		}

		// Test whether the BlockArc hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestBlockArc(RectangleF r, double angleStart, double angleSweep, 
			double innerArcSizeFactor,
			PointF ptTest, float buffer)
		{
			// rInner is the inner boundary of the band, scaled by innerArcSizeFactor.
			RectangleF rInner = UtilGraphic.ScaleRectangle(r, innerArcSizeFactor);

			// Test two arcs first
			if(HitTestArc(r, angleStart, angleSweep, ptTest, buffer))
			{
				return true;
			}

			if(HitTestArc(rInner, angleStart, angleSweep, ptTest, buffer))
			{
				return true;
			}

			// Test the pie
			if(HitTestPie(r, angleStart, angleSweep, ptTest, buffer) && 
				!HitTestPie(rInner, angleStart, angleSweep, ptTest, buffer))
			{
				return true;
			}
			return false;
		}

		// Test whether the chord hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestChord(RectangleF r, double angleStart, double angleSweep,
			PointF ptTest, float buffer)
		{
			if (!HitTestOval(r, ptTest, buffer))
			{
				return false;
			}

			PointF pt1 = new PointF(), pt2 = new PointF() ;
			UtilGraphic.CalcArcEndPoints(r, angleStart, angleSweep, out pt1, out pt2) ;

			if (HitTestPoint(pt1, ptTest, buffer) ||
				HitTestPoint(pt2, ptTest, buffer) ||
				HitTestLine(pt1, pt2, ptTest, buffer) )
			{
				return true;
			}

			PointF pt3 = UtilGraphic.CalcRectangleFCenter(r) ;
			List<PointF> pts = UtilCollections.CreateList(pt1, pt2, pt3) ;

			// Below 180 degrees the centre lies outside the chord region, so the centre triangle
			// is subtracted from the swept sector; at 180 or more it is added.
			if (angleSweep < 180)
			{
				// For angleSweep Less than 180, other criteria will be used.
				// There are some other point(s) which are in the Oval but are not in the criteria
				return UtilGraphic.IsPointInArcSweepAngle(r, angleStart, angleSweep, ptTest) && 
					!HitTestPolygonHelper.IsInPolygon(ptTest, pts);
			}
	
			return UtilGraphic.IsPointInArcSweepAngle(r, angleStart, angleSweep, ptTest) ||
				HitTestPolygon(pts, ptTest, buffer);
		}

		// Test whether the stadium hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestStadium(RectangleF r, double physicalArcHeight,
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			// Degenerate size or no arc height reduces to the plain rectangle test already passed
			// above.
			if(r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0) 
			{
				return HitTestRectangle(r, ptTest, buffer);
			}

			// Test the middle part
			if(HitTestRectangle(
				new RectangleF(
					(float)(r.X + physicalArcHeight), 
					r.Y, 
					(float)(r.Width - 2 * physicalArcHeight),
					r.Height), 
				ptTest, buffer))
			{
				return true;
			}
		
			double fLeft = r.Left + physicalArcHeight;
			double fTop = r.Top;
			double fRight = r.Right - physicalArcHeight;
			double fBottom = r.Bottom;

			RectangleF rtFrom ;
			double fStartAngle, fSweepAngle ;

			// The left cap is built from bottom to top and the right cap from top to bottom so
			// that each arc bulges outward.
			if (ShapeArc2.CalcArc(
				new PointF((float)fLeft, (float)fBottom),
				new PointF((float)fLeft, (float)fTop),	
				physicalArcHeight,
				out rtFrom, 
				out fStartAngle, 
				out fSweepAngle))
			{
				if(HitTestChord(rtFrom, fStartAngle, fSweepAngle, ptTest, buffer))
				{
					return true;
				}
			}


			if (ShapeArc2.CalcArc(
				new PointF((float)fRight, (float)fTop),
				new PointF((float)fRight, (float)fBottom),	
				physicalArcHeight,
				out rtFrom, 
				out fStartAngle, 
				out fSweepAngle))
			{
				if(HitTestChord(rtFrom, fStartAngle, fSweepAngle, ptTest, buffer))
				{
					return true;
				}
			}
			return false;
		}

		// Test whether the semistadium hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestSemiStadium(RectangleF r, double physicalArcHeight, HorizontalDirection direction, 
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			if(r.Width <= 0 || r.Height <= 0 || physicalArcHeight <= 0) 
			{
				return HitTestRectangle(r, ptTest, buffer);
			}

			
			// Test the middle part
			double fLeftMiddlePart = 
				(direction == HorizontalDirection.Left)? 
				(r.X + physicalArcHeight) : r.X;

			if(HitTestRectangle(
				new RectangleF(
					(float)(fLeftMiddlePart), 
					r.Y, 
					(float)(r.Width - physicalArcHeight),
					r.Height), 
				ptTest, buffer))
			{
				return true;
			}

		
			double fLeft = r.Left + physicalArcHeight;
			double fTop = r.Top;
			double fRight = r.Right - physicalArcHeight;
			double fBottom = r.Bottom;

			RectangleF rtFrom ;
			double fStartAngle, fSweepAngle ;


			if (direction == HorizontalDirection.Left)
			{		

				if (ShapeArc2.CalcArc(
					new PointF((float)fLeft, (float)fBottom),
					new PointF((float)fLeft, (float)fTop),	
					physicalArcHeight,
					out rtFrom, 
					out fStartAngle, 
					out fSweepAngle))
				{
					if(HitTestChord(rtFrom, fStartAngle, fSweepAngle, ptTest, buffer))
					{
						return true;
					}
				}
				return false;
			}
			// Now this is the case for right
			if (ShapeArc2.CalcArc(
				new PointF((float)fRight, (float)fTop),
				new PointF((float)fRight, (float)fBottom),	
				physicalArcHeight,
				out rtFrom, 
				out fStartAngle, 
				out fSweepAngle))
			{
				if(HitTestChord(rtFrom, fStartAngle, fSweepAngle, ptTest, buffer))
				{
					return true;
				}
			}
			return false;
		}

		// Test whether the Round Rectangle hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestRoundRectangle(RectangleF r, 
			double cornerRadius,
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			// Zero or negative size is a miss even though the inflated rectangle above may have
			// passed.
			if(r.Width <= 0 || r.Height <= 0) 
			{
				return false;
			}

			float physicalCornerRadius = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius) ;

			// The polygon covers everything but the four corner squares; each corner is then
			// tested against its circle only when the point lies in that corner's quadrant.
			if (HitTestPolygon(	UtilShapeGraphic.ConstructMajorPartForRoundRectangle(r, physicalCornerRadius), 
				ptTest, buffer))
			{
				return true;
			}

			RectangleF rt = new RectangleF() ;
			rt.Width = physicalCornerRadius * 2 ;
			rt.Height = physicalCornerRadius * 2 ;

			// Left top corner
			if (ptTest.X <= r.Left + physicalCornerRadius && 
			    ptTest.Y <= r.Top + physicalCornerRadius) 
		    { 
		        rt.X = r.Left; 
		        rt.Y = r.Top; 
		        if(HitTestOval(rt, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right top corner
			if (ptTest.X >= r.Right - physicalCornerRadius && 
			    ptTest.Y <= r.Top + physicalCornerRadius) 
			{  
			    rt.X = r.Right - (physicalCornerRadius * 2); 
			    rt.Y = r.Top; 
			    if(HitTestOval(rt, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right bottom corner
			if (ptTest.X >= r.Right - physicalCornerRadius && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius) 
			{ 
			    rt.X = r.Right - (physicalCornerRadius * 2); 
			    rt.Y = r.Bottom - (physicalCornerRadius * 2); 
			    if(HitTestOval(rt, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Left bottom corner
			if (ptTest.X <= r.Left + physicalCornerRadius && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius) 
			{  
			    rt.X = r.Left ; 
			    rt.Y = r.Bottom - (physicalCornerRadius * 2); 
			    if(HitTestOval(rt, ptTest, buffer)) 
				{
					return true;
				}
			}

			return false;
		}

		// Test whether the Diagonal Round Rectangle hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestDiagonalRoundRectangle(RectangleF r, 
			double cornerRadius1, double cornerRadius2, 
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			if(r.Width <= 0 || r.Height <= 0) 
			{
				return false;
			}

			float physicalCornerRadius1 = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius1) ;

			float physicalCornerRadius2 = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius2) ;

			if (HitTestPolygon(	UtilShapeGraphic.ConstructMajorPartForDiagonalRoundRectangle(r, 
				physicalCornerRadius1, physicalCornerRadius2), 
				ptTest, buffer))
			{
				return true;
			}

			// rt1 and rt2 hold the circles for the two radii; radius 1 is used at top-left and
			// bottom-right, radius 2 at the other diagonal.
			RectangleF rt1 = new RectangleF() ;
			rt1.Width = physicalCornerRadius1 * 2 ;
			rt1.Height = physicalCornerRadius1 * 2 ;

			RectangleF rt2 = new RectangleF() ;
			rt2.Width = physicalCornerRadius2 * 2 ;
			rt2.Height = physicalCornerRadius2 * 2 ;

			// Left top corner
			if (ptTest.X <= r.Left + physicalCornerRadius1 && 
			    ptTest.Y <= r.Top + physicalCornerRadius1) 
		    { 
		        rt1.X = r.Left; 
		        rt1.Y = r.Top; 
		        if(HitTestOval(rt1, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right top corner
			if (ptTest.X >= r.Right - physicalCornerRadius2 && 
			    ptTest.Y <= r.Top + physicalCornerRadius2) 
			{  
			    rt2.X = r.Right - (physicalCornerRadius2 * 2); 
			    rt2.Y = r.Top; 
			    if(HitTestOval(rt2, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right bottom corner
			if (ptTest.X >= r.Right - physicalCornerRadius1 && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius1) 
			{ 
			    rt1.X = r.Right - (physicalCornerRadius1 * 2); 
			    rt1.Y = r.Bottom - (physicalCornerRadius1 * 2); 
			    if(HitTestOval(rt1, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Left bottom corner
			if (ptTest.X <= r.Left + physicalCornerRadius2 && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius2) 
			{  
			    rt2.X = r.Left ; 
			    rt2.Y = r.Bottom - (physicalCornerRadius2 * 2); 
			    if(HitTestOval(rt2, ptTest, buffer)) 
				{
					return true;
				}
			}

			return false;
		}

		// Test whether the Same Side Round Rectangle hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestSameSideRoundRectangle(RectangleF r, 
			double cornerRadius1, double cornerRadius2, 
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			if(r.Width <= 0 || r.Height <= 0) 
			{
				return false;
			}

			float physicalCornerRadius1 = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius1) ;

			float physicalCornerRadius2 = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius2) ;

			if (HitTestPolygon(	UtilShapeGraphic.ConstructMajorPartForSameSideRoundRectangle(r, 
				physicalCornerRadius1, physicalCornerRadius2), 
				ptTest, buffer))
			{
				return true;
			}

			// Radius 1 is used on the top corners and radius 2 on the bottom ones.
			RectangleF rt1 = new RectangleF() ;
			rt1.Width = physicalCornerRadius1 * 2 ;
			rt1.Height = physicalCornerRadius1 * 2 ;

			RectangleF rt2 = new RectangleF() ;
			rt2.Width = physicalCornerRadius2 * 2 ;
			rt2.Height = physicalCornerRadius2 * 2 ;

			// Left top corner
			if (ptTest.X <= r.Left + physicalCornerRadius1 && 
			    ptTest.Y <= r.Top + physicalCornerRadius1) 
		    { 
		        rt1.X = r.Left; 
		        rt1.Y = r.Top; 
		        if(HitTestOval(rt1, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right top corner
			if (ptTest.X >= r.Right - physicalCornerRadius1 && 
			    ptTest.Y <= r.Top + physicalCornerRadius1) 
			{  
			    // This reuses rt1, sized from radius 1, as does the quadrant check above.
			    rt1.X = r.Right - (physicalCornerRadius1 * 2); 
			    rt1.Y = r.Top; 
			    if(HitTestOval(rt1, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Right bottom corner
			if (ptTest.X >= r.Right - physicalCornerRadius2 && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius2) 
			{ 
			    rt2.X = r.Right - (physicalCornerRadius2 * 2); 
			    rt2.Y = r.Bottom - (physicalCornerRadius2 * 2); 
			    if(HitTestOval(rt2, ptTest, buffer)) 
				{
					return true;
				}
			}
		            
			// Left bottom corner
			if (ptTest.X <= r.Left + physicalCornerRadius2 && 
			    ptTest.Y >= r.Bottom - physicalCornerRadius2) 
			{  
			    rt2.X = r.Left ; 
			    rt2.Y = r.Bottom - (physicalCornerRadius2 * 2); 
			    if(HitTestOval(rt2, ptTest, buffer)) 
				{
					return true;
				}
			}

			return false;
		}

		// Test whether the Plaque hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination	        
		public static bool HitTestPlaque(RectangleF r, double cornerRadius,
			PointF ptTest, float buffer)
		{
			if (!HitTestRectangle(r, ptTest, buffer))
			{
				return false;
			}

			if(r.Width <= 0 || r.Height <= 0) 
			{
				return false;
			}

			float physicalCornerRadius = 
				(float)UtilShapeGraphic.CalcPhysicalCornerRadius(r, cornerRadius) ;

			if (HitTestPolygon(	UtilShapeGraphic.ConstructCrossPartForRoundRectangle(r, physicalCornerRadius), 
				ptTest, buffer))
			{
				return true;
			}

			// A plaque has concave corners, so the corner area is a hit only outside the quarter
			// circle centred on each rectangle corner.
			return IsPointInPlaqueCorner(ptTest, r, physicalCornerRadius, buffer );
		}

		public static bool IsPointInPlaqueCorner(PointF ptTest, RectangleF r, 
			float physicalCornerRadius, float buffer)
		{
			// The radius is reduced by buffer so points within buffer of the concave arc also
			// count; clamped at zero. For radius 10 and buffer 3 the bound is 7 squared, 49.
			double fBoundarySq = 
				((physicalCornerRadius - buffer) > 0)? physicalCornerRadius - buffer :
				0;
			fBoundarySq = fBoundarySq * fBoundarySq;

			RectangleF rt = new RectangleF() ;
			rt.Width = physicalCornerRadius ;
			rt.Height = physicalCornerRadius ;

			// Left top corner
			rt.X = r.Left ;
			rt.Y = r.Top ;
			if(rt.Contains(ptTest) && UtilGraphic.CalcDistSqForPoints(
				ptTest, new PointF(r.Left, r.Top)) >= fBoundarySq)
			{
				return true;
			}

		            
			// Right top corner
			rt.X = r.Right - physicalCornerRadius ;
			rt.Y = r.Top ;
			if(rt.Contains(ptTest) && UtilGraphic.CalcDistSqForPoints(
				ptTest, new PointF(r.Right, r.Top)) >= fBoundarySq)
			{
				return true;
			}
		            
			// Right bottom corner
			rt.X = r.Right - physicalCornerRadius;
			rt.Y = r.Bottom - physicalCornerRadius;
			if(rt.Contains(ptTest) && UtilGraphic.CalcDistSqForPoints(
				ptTest, new PointF(r.Right, r.Bottom)) >= fBoundarySq)
			{
				return true;
			}
		            
			// Left bottom corner
			rt.X = r.Left;
			rt.Y = r.Bottom - physicalCornerRadius;
			if(rt.Contains(ptTest) && UtilGraphic.CalcDistSqForPoints(
				ptTest, new PointF(r.Left, r.Bottom)) >= fBoundarySq)
			{
				return true;
			}

			return false;
		}


		// Test whether the polygon hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPolygon(List<PointF> pts, PointF ptTest, float buffer)
		{
			PointF[] pArr = null;

			int nCount = (pts == null)? 0 : pts.Count;
			// At least two point to form the polygon
			if(nCount <= 1)
			{
				return false;
			}

			// One extra slot closes the ring so the last edge, back to the first vertex, is tested
			// as a segment.
			pArr = new PointF[nCount+1] ;
			for(int i =0 ; i < nCount; i++)
			{
				pArr[i] = pts[i];
			}
			// This is the seal point which should be the same as first point
			pArr[nCount] = pts[0];

			// Edge hits are checked first; the containment test below then accepts interior points
			// that are farther than buffer from every edge.
			if(HitTestPolyline(pArr, 0, nCount+1, ptTest, buffer))
			{
				return true;
			}

			// Beyond the working of HitTestPolyline
			int nrtn = HitTestPolygonHelper.InPolygon(ptTest, pArr);
			if(nrtn == HitTestPolygonHelper.TestResultInterior || 
				nrtn == HitTestPolygonHelper.TestResultVertex || 
				nrtn == HitTestPolygonHelper.TesultResultOnEdge)
			{
				return true;
			}

			return false;
		}

		// Test whether the frame hits the ptTest point 
		// ptTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestFrame(RectangleF r, PointF ptTest, float buffer)
		{
			float xLeftOut = r.Left - buffer ;
			float yTopOut = r.Top - buffer ;

			float xRightOut = r.Right + buffer ;
			float yBottomOut = r.Bottom + buffer;

			float xLeftIn = r.Left + buffer;
			float yTopIn = r.Top + buffer;

			float xRightIn = r.Right - buffer;
			float yBottomIn = r.Bottom - buffer;

			// Outside the rectangle grown by buffer: a miss.
			if (ptTest.X < xLeftOut || ptTest.X > xRightOut || 
				ptTest.Y < yTopOut || ptTest.Y > yBottomOut)
			{
				return false;
			}

			// Strictly inside the rectangle shrunk by buffer: too far from every edge, so a miss;
			// the band between counts as a hit.
			if(ptTest.X > xLeftIn && ptTest.X < xRightIn &&
				ptTest.Y > yTopIn && ptTest.Y < yBottomIn)
			{
				return false;
			}

			return true;
		}

		// Test whether the pt is hit by  the points  
		// pts: Vertex of the points 
		// fTest: Point to be tested
		// buffer: The half width of near defination
		public static int HitTestPoints(List<PointF> pts, PointF ptTest, float buffer)
		{
			int index = 0 ;
			int rtn = -1;

			if(pts == null)
			{
				return -1;
			}

			// Returns the first point in list order within buffer, not the nearest one.
			foreach(PointF pt in pts)
			{
				if (HitTestPoint(pt.X, pt.Y, ptTest.X, ptTest.Y, buffer))
				{
					rtn = index;
					break;
				}
				index++;
			}
			return rtn;
		}

		// Test whether the pt is hit by the points 
		// xPoint, yPoint: Point
		// xTest, yTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPoint(float xPoint, float yPoint, float xTest, float yTest, float buffer)
		{
			// The test is a square of half-width buffer around the point, not a circle.
			if ( xTest >= xPoint - buffer && yTest >= yPoint - buffer && 
				xTest <= xPoint + buffer && yTest <= yPoint + buffer)
			{
				return true;
			}

			return false;
		}

		// Test whether the pt is hit by the points 
		// xPoint, yPoint: Point
		// xTest, yTest: Point to be tested
		// buffer: The half width of near defination
		public static bool HitTestPoint(PointF ptPoint, PointF ptTest, float buffer)		{
			if ( ptTest.X >= ptPoint.X - buffer && ptTest.Y >= ptPoint.Y - buffer && 
				ptTest.X <= ptPoint.X + buffer && ptTest.Y <= ptPoint.Y + buffer)
			{
				return true;
			}

			return false;
		}
	}
}
