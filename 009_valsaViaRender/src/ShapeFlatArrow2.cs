/*
 * Builds a variant of the flat arrow outline in which the back head corner pts[2] is not pinned to
 * the rectangle edge. Instead it is placed from the line running from pts[3] to the tip, using
 * that line's angle, and the opposite corner is mirrored across the arrow's axis. Fields and the
 * HeadWidth2 setter come from ShapeFlatArrow. The instance hooks and the hiding
 * ValidateOutlinePoints resolve to the private builders declared here, not the parent's. Point
 * order and the meaning of the three width fractions follow the parent's nine-point layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapeFlatArrow2 : ShapeFlatArrow
	{
		/// <summary>
		/// Same defaults as the parent apart from the shape type.
		/// </summary>
		public ShapeFlatArrow2() 
		{
			_type = ShapeType.FlatArrow2;
			_direction = ArrowDirection.Right;
			_headWidth = Constants.DefaultFlatArrowHeadWidth1;
			_baseWidth = Constants.DefaultFlatArrowBaseWidth;
			_headWidth2 = Constants.DefaultFlatArrowHeadWidth2;
		}

		public ShapeFlatArrow2(ArrowDirection direction) 
		{
			_type = ShapeType.FlatArrow2;
			_direction = direction;
			_headWidth = Constants.DefaultFlatArrowHeadWidth1;
			_baseWidth = Constants.DefaultFlatArrowBaseWidth;
			_headWidth2 = Constants.DefaultFlatArrowHeadWidth2;
		}

		/// <summary>
		/// Constructs a ShapeFlatArrow2, so the copy keeps this type and its outline builders.
		/// </summary>
		public override object Clone()
		{
			ShapeFlatArrow2 shape = new ShapeFlatArrow2();
			shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
			shape.BaseWidth = _baseWidth;
			shape.HeadWidth = _headWidth;
			shape.HeadWidth2 = _headWidth2;
			shape.Direction = _direction;
			shape.CopyCommonDataFrom(this);
			shape.UpdateOutlinePoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeFlatArrow2 shape = new ShapeFlatArrow2();
			shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
			shape.BaseWidth = _baseWidth;
			shape.HeadWidth = _headWidth;
			shape.HeadWidth2 = _headWidth2;
			shape.Direction = _direction;
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}

        /// <summary>
        /// These overrides bind to the private static builders of this class, so instances draw
        /// this variant rather than the parent's outline.
        /// </summary>
        protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsRight(r, _baseWidth, _headWidth, _headWidth2, pts);
        }
        protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsLeft(r, _baseWidth, _headWidth, _headWidth2, pts);
        }
        protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsUp(r, _baseWidth, _headWidth, _headWidth2, pts);
        }
        protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsDown(r, _baseWidth, _headWidth, _headWidth2, pts);
        }
		
        /// <summary>
        /// new hides the parent's static method of the same signature. Unlike the parent, pts[2]
        /// must pass RectangleF.Contains, whose right and bottom bounds are exclusive, so a corner
        /// lying exactly on r.Right or r.Bottom fails.
        /// </summary>
        public static new bool ValidateOutlinePoints(RectangleF r, 
			ArrowDirection direction, double baseWidth, double headWidth, double headWidth2)
		{
			bool rs = false;
			// The points are built with this class's own constructors, so this check uses the
			// same shape that is drawn.
			List<PointF> pts = new List<PointF>();
			switch (direction)
			{
				case ArrowDirection.Left:
					ConstructOutlinePointsLeft(r, baseWidth, headWidth, headWidth2, pts);
					break;
				case ArrowDirection.Right:
				// Any direction other than the four named ones is built and checked as Right.
				default:
					ConstructOutlinePointsRight(r, baseWidth, headWidth, headWidth2, pts);
					break;
				case ArrowDirection.Up:
					ConstructOutlinePointsUp(r, baseWidth, headWidth, headWidth2, pts);
					break;
				case ArrowDirection.Down:
					ConstructOutlinePointsDown(r, baseWidth, headWidth, headWidth2, pts);
					break;
			}
			if (pts == null || pts.Count != 9)
			{
				return false;
			}

			switch (direction)
			{
				case ArrowDirection.Left:
					rs = pts[3].X <= pts[2].X && r.Contains(pts[2]);
					break;
				case ArrowDirection.Right:
				default:
					rs = pts[3].X >= pts[2].X && r.Contains(pts[2]);
					break;
				case ArrowDirection.Up:
					rs = pts[3].Y <= pts[2].Y && r.Contains(pts[2]) ;
					break;
				case ArrowDirection.Down:
					rs = pts[3].Y >= pts[2].Y && r.Contains(pts[2]);
					break;
			}

			return rs;
		}

        /// <summary>
        /// Same pts[0], pts[1] and pts[3] as the parent; only pts[2] and its mirror pts[6] are
        /// placed differently.
        /// </summary>
        private static void ConstructOutlinePointsRight(
			RectangleF r, double baseWidth, double headWidth, double headWidth2, List<PointF> pts)
		{
			double x = r.Left;
			double y = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double baseOffset = (r.Height * (1 - baseWidth)) / 2;
			PointF pt = new PointF();
			pts.Clear();
			pt.X = (float)x;
			pt.Y = (float)(y + baseOffset);
			pts.Add(pt);

			pt.X = (float)(x + r.Width * (1 - headWidth));
			pt.Y = pts[0].Y;
			pts.Add(pt);		//added a copy
			pts.Add(pt);

			pt.X = (float)(x + r.Width * (1 - headWidth2));
			pt.Y = (float)y;
			float px = pt.X, py = pt.Y;
            UtilGraphic.ConstrainPoint(r, ref px, ref py);
			pt.X = px;
			pt.Y = py;
			pts.Add(pt);

			PointF mid = new PointF();
			mid.X = (float)right;
			mid.Y = (float)((y + bottom) / 2);
			
			PointF pt2 = new PointF();
			// dir is the angle CalcLineAngle returns for the line from pts[3] to the tip; w is the
			// head depth from pts[1] to the right edge, and h is half the shaft thickness.
			double dir = UtilGraphic.CalcLineAngle(pts[3], mid);
			double w = right - pts[1].X;
			double h = baseWidth / 2 * r.Height;

			// length combines w and h through the sine and cosine of dir and goes to
			// ConstructPerpendicularPoint with pts[3] and the tip to place pt2; the final flag is
			// false here and in Up, true in Left and Down.
			double length = Math.Sin(dir) * w - Math.Cos(dir) * h;
            UtilGraphic.ConstructPerpendicularPoint(pts[3], mid, length, out pt2, false);

			// Caps pt2 so it never sits below the shaft's top edge at pts[1].Y, since a larger Y
			// is lower in System.Drawing coordinates.
			if (pt2.Y > pts[1].Y)
			{
				pt2.Y = pts[1].Y;
			}
			pts[2] = pt2;

			pt.X = (float)right;
			pt.Y = (float)((y + bottom) / 2);
			pts.Add(pt);

			pt.X = pts[3].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[2].X;
			// Mirrors pts[2] about the horizontal centre line: with y 0, bottom 40 and pts[2].Y 5
			// this gives 35. This is needed because pts[2] is not pinned to the top edge here.
			pt.Y = (float)(bottom - pts[2].Y + y);
			pts.Add(pt);

			pt.X = pts[1].X;
			pt.Y = (float)(bottom - baseOffset);
			pts.Add(pt);

			pt.X = (float)x;
			pt.Y = pts[7].Y;
			pts.Add(pt);
		}
		
        /// <summary>
        /// Mirror of the Right variant: the cosine term is added instead of subtracted, and the
        /// side flag is true.
        /// </summary>
        private static void ConstructOutlinePointsLeft(
			RectangleF r, double baseWidth, double headWidth, double headWidth2, List<PointF> pts)
		{
			double x = r.Left;
			double y = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double baseOffset = (r.Height * (1 - baseWidth)) / 2;
			PointF pt = new PointF();
			pts.Clear();
			pt.X = (float)right;
			pt.Y = (float)(y + baseOffset);
			pts.Add(pt);

			pt.X = (float)(x + r.Width * (headWidth));
			pt.Y = pts[0].Y;
			pts.Add(pt);
			pts.Add(pt);

			pt.X = (float)(x + r.Width * (headWidth2));
			pt.Y = (float)y;
			float px = pt.X, py = pt.Y;
            UtilGraphic.ConstrainPoint(r, ref px, ref py);
			pt.X = px;
			pt.Y = py;
			pts.Add(pt);

			PointF mid = new PointF();
			mid.X = (float)x;
			mid.Y = (float)((y + bottom) / 2);
			
			PointF pt2 = new PointF();
			double dir = UtilGraphic.CalcLineAngle(pts[3], mid);
			double w = (float)pts[1].X - x;
			double h = baseWidth / 2 * r.Height;

			double length = Math.Sin(dir) * w + Math.Cos(dir) * h;
			UtilGraphic.ConstructPerpendicularPoint(pts[3], mid, length, out pt2, true);

			// Same cap as Right, keeping pt2 at or above the shaft's top edge.
			if (pt2.Y > pts[1].Y)
			{
				pt2.Y = pts[1].Y;
			}
			pts[2] = pt2;

			pt.X = (float)x;
			pt.Y = (float)((y + bottom) / 2);
			pts.Add(pt);

			pt.X = pts[3].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[2].X;
			pt.Y = (float)(bottom - pts[2].Y + y);
			pts.Add(pt);

			pt.X = pts[1].X;
			pt.Y = (float)(bottom - baseOffset);
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = pts[7].Y;
			pts.Add(pt);
		}

        /// <summary>
        /// Vertical variant: h is the head depth from the top edge down to pts[1], and w is half
        /// the shaft thickness, so the two swap roles compared with Right.
        /// </summary>
        private static void ConstructOutlinePointsUp(
			RectangleF r, double baseWidth, double headWidth, double headWidth2, List<PointF> pts)
		{
			double x = r.Left;
			double y = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double baseOffset = (r.Width * (1 - baseWidth)) / 2;
			double HeadHeight = r.Height * headWidth;
			PointF pt = new PointF();
			pts.Clear();
			pt.X = (float)(x + baseOffset);
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[0].X;
			pt.Y = (float)(y + HeadHeight);
			pts.Add(pt);
			pts.Add(pt);

			pt.X = (float)x;
			pt.Y = (float)(y + r.Height * headWidth2);
			float px = pt.X, py = pt.Y;
            UtilGraphic.ConstrainPoint(r, ref px, ref py);
			pt.X = px;
			pt.Y = py;
			pts.Add(pt);

			PointF mid = new PointF();
			mid.X = (float)((x + right) / 2);
			mid.Y = (float)y;
			
			PointF pt2 = new PointF();
			double dir = UtilGraphic.CalcLineAngle(pts[3], mid);
			// Shifts the line angle by 270 degrees before taking sine and cosine; for example an
			// angle of 300 degrees becomes 30.
			dir = UnitConverter.Degree2Radian(90) - (UnitConverter.Degree2Radian(360)- dir);
			double h = (float)pts[1].Y - y;
			double w = baseWidth / 2 * r.Width;

			double length = Math.Sin(dir) * h - Math.Cos(dir) * w;
			UtilGraphic.ConstructPerpendicularPoint(pts[3], mid, length, out pt2, false);

			// Caps pt2 so it never lies right of the shaft's left edge at pts[1].X.
			if (pt2.X > pts[1].X)
			{
				pt2.X = pts[1].X;
			}
			pts[2] = pt2;

			pt.X = (float)((x + right) / 2);
			pt.Y = (float)y;
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = (float)pts[3].Y;
			pts.Add(pt);

			// Mirrors pts[2] about the vertical centre line: with x 0, right 40 and pts[2].X 3
			// this gives 37.
			pt.X = (float)(right - pts[2].X + x);
			pt.Y = (float)pts[2].Y;
			pts.Add(pt);

			pt.X = (float)(right - baseOffset);
			pt.Y = (float)pts[1].Y;
			pts.Add(pt);

			pt.X = (float)pts[7].X;
			pt.Y = (float)bottom;
			pts.Add(pt);
		}
		
        private static void ConstructOutlinePointsDown(
			RectangleF r, double baseWidth, double headWidth, double headWidth2, List<PointF> pts)
		{
			double x = r.Left;
			double y = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			double baseOffset = (r.Width * (1 - baseWidth)) / 2;
			double HeadHeight = r.Height * headWidth;
			PointF pt = new PointF();
			pts.Clear();
			pt.X = (float)(x + baseOffset);
			pt.Y = (float)y;
			pts.Add(pt);

			pt.X = pts[0].X;
			pt.Y = (float)(bottom - HeadHeight);
			pts.Add(pt);
			pts.Add(pt);

			pt.X = (float)x;
			pt.Y = (float)(bottom - r.Height * headWidth2);
			float px = pt.X, py = pt.Y;
            UtilGraphic.ConstrainPoint(r, ref px, ref py);
			pt.X = px;
			pt.Y = py;
			pts.Add(pt);

			PointF mid = new PointF();
			mid.X = (float)((x + right) / 2);
			// The mid point sits at the tip on the bottom edge, since this arrow points
			// down; the angle is then adjusted by 90 degrees minus the angle, not by the Up
			// formula, and the perpendicular is taken on the left side, mirroring Up.
			mid.Y = (float)bottom;
			
			PointF pt2 = new PointF();
			double dir = UtilGraphic.CalcLineAngle(pts[3], mid);
			dir = UnitConverter.Degree2Radian(90) - dir;
			// h is the head depth from pts[1] down to the bottom edge, and w is half the shaft
			// thickness.
			double h = bottom - (float)pts[1].Y;
			double w = baseWidth / 2 * r.Width;

			double length = Math.Sin(dir) * h - Math.Cos(dir) * w;
			UtilGraphic.ConstructPerpendicularPoint(pts[3], mid, length, out pt2, true);

			// Same cap as Up, keeping pt2 no further right than the shaft's left edge.
			if (pt2.X > pts[1].X)
			{
				pt2.X = pts[1].X;
			}
			pts[2] = pt2;

			pt.X = (float)((x + right) / 2);
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = (float)pts[3].Y;
			pts.Add(pt);

			// The right-side corner mirrors pts[2] across the vertical centre line, as in Up.
			pt.X = (float)(right - pts[2].X + x);
			pt.Y = (float)pts[2].Y;
			pts.Add(pt);

			pt.X = (float)(right - baseOffset);
			pt.Y = (float)pts[1].Y;
			pts.Add(pt);

			pt.X = (float)pts[7].X;
			pt.Y = (float)y;
			pts.Add(pt);
		}
	}
}
