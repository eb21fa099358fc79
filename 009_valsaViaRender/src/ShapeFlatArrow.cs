/*
 * Builds and checks the nine-point outline of a flat-headed block arrow that points left, right,
 * up or down inside a bounding rectangle. The instance hooks pass the shape's current base width,
 * head width and second head width to private static builders, one per direction. The public
 * static CalcOutlinePoints and ValidateOutlinePoints reach the same builders without an instance.
 * Each builder clears the list and fills it in the same order: tail corner, shaft-to-head corner,
 * back head corner, front end of the flat head edge and tip, then four points mirroring the first
 * side. baseWidth is a fraction of the rectangle's breadth; headWidth and headWidth2 are fractions
 * of its length measured back from the tip.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapeFlatArrow : ShapeBlockArrow
	{
		/// <summary>
		/// Fraction of the length from the tip back to pts[3], the front end of the flat head edge;
		/// together with headWidth and baseWidth it sets where that flat edge starts and ends.
		/// </summary>
		protected double _headWidth2;
		/// <summary>
		/// Defaults to pointing right, with all three widths taken from Constants.
		/// </summary>
		public ShapeFlatArrow() 
		{
			_type = ShapeType.FlatArrow;
			_direction = ArrowDirection.Right;
			_headWidth = Constants.DefaultFlatArrowHeadWidth1;
			_baseWidth = Constants.DefaultFlatArrowBaseWidth;
			_headWidth2 = Constants.DefaultFlatArrowHeadWidth2;
		}

		public ShapeFlatArrow(ArrowDirection direction) 
		{
			_type = ShapeType.FlatArrow;
			_direction = direction;
			_headWidth = Constants.DefaultFlatArrowHeadWidth1;
			_baseWidth = Constants.DefaultFlatArrowBaseWidth;
			_headWidth2 = Constants.DefaultFlatArrowHeadWidth2;
		}

		public double HeadWidth2
		{
			get {return _headWidth2;}
			// Normalizes the stored value and then rebuilds the outline, so the drawn shape
			// follows each change.
			set 
			{
				_headWidth2 = value;
				NormalizeValue(ref _headWidth2);
				UpdateOutlinePoints();
			}
		}

		/// <summary>
		/// Copies bounds, widths and direction through the setters, then the shared data, and
		/// rebuilds the outline last so it reflects everything copied.
		/// </summary>
		public override object Clone()
		{
			ShapeFlatArrow shape = new ShapeFlatArrow();
			shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
			shape.BaseWidth = _baseWidth;
			shape.HeadWidth = _headWidth;
			shape.HeadWidth2 = _headWidth2;
			shape.Direction = _direction;
			shape.CopyCommonDataFrom(this);
			shape.UpdateOutlinePoints();
			return shape;
		}

		/// <summary>
		/// Same copy order as Clone, but the shared data comes from
		/// CopyCommonDataWithoutEffectFrom.
		/// </summary>
		public override IShape CloneWithoutEffectResources()
		{
			ShapeFlatArrow shape = new ShapeFlatArrow();
			shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
			shape.BaseWidth = _baseWidth;
			shape.HeadWidth = _headWidth;
			shape.HeadWidth2 = _headWidth2;
			shape.Direction = _direction;
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}
        /// <summary>
        /// Instance hooks: each feeds this shape's current widths to the matching static builder
        /// below.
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
		/// Builds the outline afresh on _rect with the current widths and direction, so the area
		/// matches what would be drawn now.
		/// </summary>
		public override double CalcArea()
		{
			List<PointF> pts = new List<PointF>();
			this.ConstructOutlinePoints(_rect, pts);
			return AreaMeasurementHelper.CalcAreaForPolygon(pts);
		}

        /// <summary>
        /// Returns an empty list for a direction outside the four cases, since this switch has no
        /// default.
        /// </summary>
        public static List<PointF> CalcOutlinePoints(RectangleF r,
            ArrowDirection direction, double baseWidth, double headWidth, double headWidth2)
        {
            List<PointF> pts = new List<PointF>();
            switch (direction)
            {
                case ArrowDirection.Left:
                    ConstructOutlinePointsLeft(r, baseWidth, headWidth, headWidth2, pts);
                    break;
                case ArrowDirection.Right:
                    ConstructOutlinePointsRight(r, baseWidth, headWidth, headWidth2, pts);
                    break;
                case ArrowDirection.Up:
                    ConstructOutlinePointsUp(r, baseWidth, headWidth, headWidth2, pts);
                    break;
                case ArrowDirection.Down:
                    ConstructOutlinePointsDown(r, baseWidth, headWidth, headWidth2, pts);
                    break;
            }
            return pts;
        }

		/// <summary>
		/// True when the outline has nine points and the flat head edge is not inverted: pts[3]
		/// lies at or beyond pts[2] toward the tip, and pts[2] stays within r on the tail side.
		/// Example, pointing right, r 100 by 40, baseWidth 0.5, headWidth 0.3, headWidth2 0.8:
		/// pts[3].X is 20 but pts[2].X is 30, so the check fails.
		/// </summary>
		public static bool ValidateOutlinePoints(RectangleF r, 
			ArrowDirection direction, double baseWidth, double headWidth, double headWidth2)
		{
			bool rs = false;
			List<PointF> pts = CalcOutlinePoints(r, direction, baseWidth, headWidth, headWidth2);
			// An unknown direction yields an empty list from CalcOutlinePoints and is rejected
			// here, before the switch below.
			if (pts == null || pts.Count != 9)
			{
				return false;
			}

			switch (direction)
			{
				case ArrowDirection.Left:
					rs = pts[3].X <= pts[2].X && pts[2].X <= r.Right;
					break;
				case ArrowDirection.Right:
				default:
					rs = pts[3].X >= pts[2].X && pts[2].X >= r.X;
					break;
				case ArrowDirection.Up:
					rs = pts[3].Y <= pts[2].Y && pts[2].Y <= r.Bottom;
					break;
				case ArrowDirection.Down:
					rs = pts[3].Y >= pts[2].Y && pts[2].Y >= r.Y;
					break;
			}

			return rs;
		}

        /// <summary>
        /// Example with r = (0, 0, 100, 40), baseWidth 0.5, headWidth 0.3, headWidth2 0.2:
        /// baseOffset 10, pts[0] (0,10), pts[1] (70,10), pts[2] (60,0), pts[3] (80,0), tip
        /// (100,20), then (80,40), (60,40), (70,30), (0,30).
        /// </summary>
        private static void ConstructOutlinePointsRight(
			RectangleF r, double baseWidth, double headWidth, double headWidth2, List<PointF> pts)
		{
			double x = r.Left;
			double y = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			// Gap between each long edge of the rectangle and the shaft; baseWidth 1 makes the
			// shaft fill the full height.
			double baseOffset = (r.Height * (1 - baseWidth)) / 2;
			PointF pt = new PointF();
			pts.Clear();
			pt.X = (float)x;
			pt.Y = (float)(y + baseOffset);
			pts.Add(pt);

			pt.X = (float)(x + r.Width * (1 - headWidth));
			pt.Y = pts[0].Y;
			pts.Add(pt);		//added a copy
			// This second copy only holds index 2 so that pts[3] lands at index 3; it is
			// overwritten further down once pts[3] is known.
			pts.Add(pt);

			// A headWidth2 above 1 would put this point left of x, so it is passed through
			// ConstrainPoint against r before it is stored.
			pt.X = (float)(x + r.Width * (1 - headWidth2));
			pt.Y = (float)y;
			float px = pt.X, py = pt.Y;
            UtilGraphic.ConstrainPoint(r, ref px, ref py);
			pt.X = px;
			pt.Y = py;
			pts.Add(pt);

			double dx = baseOffset;
			double dy = r.Height / 2;
			double h, w;
			w = right - (float)pts[3].X;
			// A zero or negative height skips the division and places pts[2] at the tail x
			// instead.
			if (dy > 0)
			{
				// Places pts[2] on the top edge so that the edge pts[1] to pts[2] is parallel to
				// pts[3] to the tip: one runs baseOffset over h, the other H/2 over w. In the
				// example 10 / 20 * 20 gives h 10, so pts[2].X is 70 - 10 = 60.
				h = dx / dy * w;
				pt.X = (float)(pts[1].X - h);
			}
			else
				pt.X = (float)x;
			pt.Y = (float)y;

			pts[2] = pt;

			pt.X = (float)right;
			pt.Y = (float)((y + bottom) / 2);
			pts.Add(pt);

			// The lower side reuses the X values of the upper points and mirrors their Y about the
			// shaft.
			pt.X = pts[3].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[2].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[1].X;
			pt.Y = (float)(bottom - baseOffset);
			pts.Add(pt);

			pt.X = (float)x;
			pt.Y = pts[7].Y;
			pts.Add(pt);
		}

        /// <summary>
        /// Mirror of the right builder: headWidth and headWidth2 are measured from x, and pts[2] is
        /// pushed right of pts[1] by h. The same r and widths as the right example give pts[1].X
        /// 30, pts[3].X 20 and pts[2].X 40.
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

			double dx = baseOffset;
			double dy = r.Height / 2;
			double h, w;
			w = pts[3].X - x;
			if (dy > 0)
			{
				h = dx / dy * w;
				pt.X = (float)(pts[1].X + h);
			}
			else
				pt.X = (float)x;
			pt.Y = (float)y;
			pts[2] = pt;

			pt.X = (float)x;
			pt.Y = (float)((y + bottom) / 2);
			pts.Add(pt);

			pt.X = pts[3].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[2].X;
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = pts[1].X;
			pt.Y = (float)(bottom - baseOffset);
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = pts[7].Y;
			pts.Add(pt);
		}

        /// <summary>
        /// Rotated form: baseOffset comes from the width, the tip is at the top middle, and pts[2]
        /// sits on the left edge below pts[1]. With r = (0, 0, 40, 100) and the same widths: pts[0]
        /// (10,100), pts[1] (10,30), pts[3] (0,20), pts[2] (0,40), tip (20,0).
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

			double dx = baseOffset;
			double dy = r.Width / 2;
			double h, w;
			w = pts[3].Y - y;
			// With zero or negative width the division is skipped and pts[2] is placed at the
			// bottom edge.
			if (dy > 0)
			{
				h = dx / dy * w;
				pt.Y = (float)(pts[1].Y + h);
			}
			else
				pt.Y = (float)bottom;
			pt.X = (float)x;
			pts[2] = pt;

			pt.X = (float)((x + right) / 2);
			pt.Y = (float)y;
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = (float)pts[3].Y;
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = (float)pts[2].Y;
			pts.Add(pt);

			pt.X = (float)(right - baseOffset);
			pt.Y = (float)pts[1].Y;
			pts.Add(pt);

			pt.X = (float)pts[7].X;
			pt.Y = (float)bottom;
			pts.Add(pt);
		}

        /// <summary>
        /// Up mirrored top to bottom: depths are measured up from bottom, the tip is at the bottom
        /// middle, and pts[2] sits above pts[1] by h.
        /// </summary>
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

			double dx = baseOffset;
			double dy = r.Width / 2;
			double h, w;
			w = bottom - (float)pts[3].Y;
			if (dy > 0)
			{
				h = dx / dy * w;
				pt.Y = (float)(pts[1].Y - h);
			}
			else
				pt.Y = (float)bottom;
			pt.X = (float)x;

			pts[2] = pt;

			pt.X = (float)((x + right) / 2);
			pt.Y = (float)bottom;
			pts.Add(pt);

			pt.X = (float)right;
			pt.Y = (float)pts[3].Y;
			pts.Add(pt);

			pt.X = (float)right;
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
