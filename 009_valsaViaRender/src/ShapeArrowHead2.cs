/*
 * Builds an arrowhead outline whose base is a quadratic Bézier curve bowed toward a single tip,
 * and measures that outline's length. The instance overrides pass the stored base-curve position
 * to static builders, which CalcOutlinePoints also exposes to callers without an instance. Each
 * builder fills the list with the curve points from one base corner to the other, then appends the
 * tip as the final point. CalcLength relies on that order when it strips the last point.
 */
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
	public class ShapeArrowHead2 : ShapeBlockArrow
	{
		/// <summary>
		/// Fraction of the rectangle width by which the curve's control point sits in from the base
		/// toward the tip; the property setter keeps it between the min and max constants.
		/// </summary>
		double _baseCurvePosition = Constants.DefaultArrowHeadBaseControlPointPosition;

		public ShapeArrowHead2()
		{
			_type = ShapeType.ArrowHead2;
			_direction = ArrowDirection.Up;				
		}

		public ShapeArrowHead2(ArrowDirection direction)
		{
			_type = ShapeType.ArrowHead2;
			_direction = direction;
		}

		public override object Clone()
		{
			ShapeArrowHead2 cc = new ShapeArrowHead2();
			cc.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);

			cc.BaseWidth = _baseWidth;
			cc.HeadWidth = _headWidth;
			cc.Direction = _direction;
			cc.BaseCurvePointPosition = _baseCurvePosition;

			cc.CopyCommonDataFrom(this);
			// The outline is rebuilt last so it reflects the copied rectangle, direction and curve
			// position together; CloneWithoutEffectResources has no explicit call here.
			cc.UpdateOutlinePoints();
			return cc;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeArrowHead2 cc = new ShapeArrowHead2();
			cc.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);

			cc.BaseWidth = _baseWidth;
			cc.HeadWidth = _headWidth;
			cc.Direction = _direction;
			cc.BaseCurvePointPosition = _baseCurvePosition;

			cc.CopyCommonDataWithoutEffectFrom(this);
			return cc;
		}			

		protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsRight(r, _baseCurvePosition, pts);
		}

		protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsLeft(r, _baseCurvePosition, pts);
		}

		protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsUp(r, _baseCurvePosition, pts);
		}

		protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsDown(r, _baseCurvePosition, pts);
		}

		public override LengthMeasurement CalcLength()
		{
			LengthMeasurement lmResult = null;

			List<PointF> ptsCopy = new List<PointF>();
			// Works on a copy because the tip is removed below, and _ptsOutline must stay intact.
			ptsCopy.AddRange(_ptsOutline);

			int cnt = ptsCopy == null ? 0 : ptsCopy.Count;
			if (cnt <= 2) // vertical or horizontal line
			{
				lmResult = base.CalcLength();
			}
			else
			{
				// The last point is the head tip appended by the builders; removing it leaves only
				// the curve points, which are measured as a polyline.
				PointF ptLast = ptsCopy[cnt - 1];
				ptsCopy.RemoveAt(cnt - 1);
				PointF ptFirst = ptsCopy[0];
				// After the removal, index cnt - 2 is the final curve point, the other base
				// corner.
				PointF ptSecond = ptsCopy[cnt - 2];

				lmResult = LengthMeasurementHelper.CalcLengthForLines(ptsCopy, false, false);
				// The two straight sides run from each base corner to the tip. For a right arrow
				// in (0,0,100,50) the tip is (100,25), so the side from (0,0) measures about
				// 103.1.
				double lenFirst = UtilGraphic.CalcDistForPoints(ptFirst, ptLast);
				double lenSecond = UtilGraphic.CalcDistForPoints(ptSecond, ptLast);
				lmResult.AddSegment(lenSecond);
				lmResult.AddSegment(lenFirst);
			}
			return lmResult;
		}

		public double BaseCurvePointPosition
		{
			get { return _baseCurvePosition; }
			set
			{
				_baseCurvePosition = value;
				// Clamping comes before the rebuild, so an out-of-range value never reaches the
				// geometry.
				UtilValueRange.ClampDouble(ref _baseCurvePosition, Constants.MinArrowHeadBaseControlPointPosition, Constants.MaxArrowHeadBaseControlPointPosition);
				UpdateOutlinePoints();
			}
		}

		/// <summary>
		/// A direction not listed below leaves the list empty.
		/// </summary>
		public static List<PointF> CalcOutlinePoints(RectangleF r, ArrowDirection direction, double baseCurvePointPosition)
		{
			List<PointF> pts = new List<PointF>();
			switch (direction)
			{
				case ArrowDirection.Left:
					ConstructOutlinePointsLeft(r, baseCurvePointPosition, pts);
					break;
				case ArrowDirection.Right:
					ConstructOutlinePointsRight(r, baseCurvePointPosition, pts);
					break;
				case ArrowDirection.Up:
					ConstructOutlinePointsUp(r, baseCurvePointPosition, pts);
					break;
				case ArrowDirection.Down:
					ConstructOutlinePointsDown(r, baseCurvePointPosition, pts);
					break;
			}
			return pts;
		}

		static void ConstructOutlinePointsLeft(RectangleF r, double baseCurvePointPosition, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double ycenter = (top + bottom) / 2;
			double baseLength = right - left;		
			// The control point lies on the horizontal centre line, moved left from the right base
			// edge; position 0 puts it on the base, and the curve becomes a straight edge.
			double xcontrol = right - baseCurvePointPosition * baseLength;
	
			PointF p0 = new PointF((float)right, (float)top);
			PointF p3 = new PointF((float)right, (float)bottom);
			PointF p1 = new PointF((float)xcontrol, (float)ycenter);
			PointF headTip = new PointF((float)left, (float)ycenter);

			List<PointF> pts1 = QuadraticBezier.CalcBezierInterpolationPoints(p0, p3, p1);
			pts.Clear();
			pts.AddRange(pts1);
			pts.Add(headTip);
		}

		static void ConstructOutlinePointsRight(RectangleF r, double baseCurvePointPosition, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double ycenter = (top + bottom) / 2;
			double baseLength = right - left;
			// Example: r = (0,0,100,50) with position 0.5 gives control (50,25), base corners
			// (0,0) and (0,50), and tip (100,25).
			double xcontrol = left + baseCurvePointPosition * baseLength;

			PointF p0 = new PointF((float)left, (float)top);
			PointF p3 = new PointF((float)left, (float)bottom);
			PointF p1 = new PointF((float)xcontrol, (float)ycenter);
	
			PointF headTip = new PointF((float)right, (float)ycenter);

			List<PointF> pts1 = QuadraticBezier.CalcBezierInterpolationPoints(p0, p3, p1);
			pts.Clear();
			pts.AddRange(pts1);		
			pts.Add(headTip);
		}

		static void ConstructOutlinePointsUp(RectangleF r, double baseCurvePointPosition, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double xcenter = (left + right) / 2;  
			double baseLength = right - left;
			// Up and down arrows also scale the offset by the width (right - left); the control
			// point moves up from the bottom base edge.
			double ycontrol = bottom - baseCurvePointPosition * baseLength;

			PointF p0 = new PointF((float)left, (float)bottom);
			PointF p3 = new PointF((float)right, (float)bottom);
			PointF p1 = new PointF((float)xcenter, (float)ycontrol);
			PointF headTip = new PointF((float)xcenter, (float)top);

			List<PointF> pts1 = QuadraticBezier.CalcBezierInterpolationPoints(p0, p3, p1);
			pts.Clear();
			pts.AddRange(pts1);
			pts.Add(headTip);
		}

		static void ConstructOutlinePointsDown(RectangleF r, double baseCurvePointPosition, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double xcenter = (left + right) / 2;
			double baseLength = right - left;
			// The control point moves down from the top base edge, mirroring the up case.
			double ycontrol = top + baseCurvePointPosition * baseLength;
			
			PointF p0 = new PointF((float)left, (float)top);
			PointF p3 = new PointF((float)right, (float)top);
			PointF p1 = new PointF((float)xcenter, (float)ycontrol);
			PointF headTip = new PointF((float)xcenter, (float)bottom);

			List<PointF> pts1 = QuadraticBezier.CalcBezierInterpolationPoints(p0, p3, p1);
			pts.Clear();
			pts.AddRange(pts1);
			pts.Add(headTip);
		}		
	}
}
