namespace valsaVia.Render
{

	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;
	using valsaVia.Interface;
	using valsaVia.Utility;

	/// <summary>
	/// 10-starPolygon
	/// </summary>
	public class ShapeStar10Polygon : ShapeStarPolygon
	{
		#region constant parameter variable for shape

		// key point: core of star
		// default: inner radius of the star
		private const double DefaultMinorRadius = 0.38196601125010515;

		/// <summary>
		/// factor of y position of center
		/// </summary>
		private const double YCenterFactor = 0.552786404500042;

		/// <summary>
		/// factor of y position of shoulders
		/// </summary>
		private const double YShoulder = 0.38196601125010515;

		/// <summary>
		/// factor of x position of bottom corners
		/// </summary>
		private const double XBottom = 0.19098300562505258;
		#endregion

		#region Constructor
		/// <summary>
		/// Ten-point star with vertices at fixed ratios of the rectangle, not evenly spaced on an
		/// ellipse.
		/// </summary>
		public ShapeStar10Polygon()
			: base()
		{
			_nSides = 10;
			_type = ShapeType.Star10;
			_minorRadius = DefaultMinorRadius;
		}
		#endregion

		#region property

		/// <summary>
		/// The centre sits below mid-height by YCenterFactor, and inner points are placed around
		/// it.
		/// </summary>
		public override PointF StarCenter
		{
			get
			{
				float xcenter = (float)(_rect.X + _rect.Width / 2.0);
				float ycenter = (float)(_rect.Y + _rect.Height * YCenterFactor);
				return new PointF(xcenter, ycenter);
			}
		}
		#endregion

		#region clone

		public override object Clone()
		{
			ShapeStar10Polygon shape = new ShapeStar10Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();

			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeStar10Polygon shape = new ShapeStar10Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

		#region private method

		/// <summary>
		/// Points alternate between the outer rectangle r and the inner rectangle rmt, going
		/// clockwise from the top. Empty sizes or a null list leave pts untouched.
		/// </summary>
		protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
		{
			// Computed before the guard, but only used once the guard passes.
			RectangleF rmt = CalcInnerRectangle(r);
			if (pts == null || this._nSides <= 0 || r.Width <= 0 || r.Height <= 0)
				return;
			pts.Clear();

			double x, y;
			{
				x = r.X + r.Width / 2f;
				y = r.Y;
				AddPoint(pts, x, y);// top

				x = rmt.Right - rmt.Width * ShapeStar10Polygon.XBottom;
				y = rmt.Y;
				AddPoint(pts, x, y);// frist shoulder

				x = r.Right;
				y = r.Y + r.Height * ShapeStar10Polygon.YShoulder;
				AddPoint(pts, x, y);// right

				x = rmt.Right;
				y = rmt.Bottom - rmt.Height * ShapeStar10Polygon.YShoulder;
				AddPoint(pts, x, y);// second shoulder

				x = r.Right - r.Width * ShapeStar10Polygon.XBottom;
				y = r.Bottom;
				AddPoint(pts, x, y);// bottom right

				x = rmt.X + rmt.Width / 2f;
				y = rmt.Bottom;
				AddPoint(pts, x, y);// inner bottom

				x = r.X + r.Width * ShapeStar10Polygon.XBottom;
				y = r.Bottom;
				AddPoint(pts, x, y);// bottom left

				x = rmt.X;
				y = rmt.Bottom - rmt.Height * ShapeStar10Polygon.YShoulder;
				AddPoint(pts, x, y);// third shoulder

				x = r.X;
				y = r.Y + r.Height * ShapeStar10Polygon.YShoulder;
				AddPoint(pts, x, y);// left

				x = rmt.X + rmt.Width * XBottom;
				y = rmt.Y;
				AddPoint(pts, x, y);// fourth shoulder
			}
		}

		/// <summary>
		/// Coordinates are narrowed from double to float here.
		/// </summary>
		private void AddPoint(List<PointF> vPoints, double x, double y)
		{
			PointF pt;
			pt = new PointF();
			pt.X = (float)x;
			pt.Y = (float)y;
			vPoints.Add(pt);
		}

		/// <summary>
		/// calc the circumscribed rectangle of center  of star from r
		/// </summary>
		/// <param name="r">external rectagle</param>
		/// <returns>rectangle definition of minor triangle</returns>
		private RectangleF CalcInnerRectangle(RectangleF r)
		{
			// The inner rectangle is MinorRadius times r in each direction. It is centred
			// horizontally on StarCenter and shifted up by (1 - YCenterFactor) of its height.
			RectangleF rmt;
			rmt = new RectangleF();
			PointF ptCenter = this.StarCenter;
			float w = (float)(r.Width * MinorRadius);
			float h = (float)(r.Height * MinorRadius);
			rmt.X = (float)(ptCenter.X - w / 2);
			rmt.Y = (float)(ptCenter.Y - (1.0 - YCenterFactor) * h);
			rmt.Width = w;
			rmt.Height = h;
			return rmt;
		}
		#endregion
	}
}
