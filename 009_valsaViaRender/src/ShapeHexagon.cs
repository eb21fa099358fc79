/*
 * Describes a six-sided outline inside the shape's extent. Its top and bottom edges are inset from
 * each side by _xStartPosition times the width, and its side tips sit at mid-height. Clone
 * rebuilds the round-corner points after copying; CloneWithoutEffectResources does not.
 */
namespace valsaVia.Render
{

	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;
	using valsaVia.Interface;

	public class ShapeHexagon : ShapeRegularPolygon
	{
		#region Constructor
		public ShapeHexagon()
			: base()
		{
			_type = ShapeType.Hexagon;
			_xStartPosition = 0.25;
		}
		#endregion

		#region clone

		public override object Clone()
		{
			ShapeHexagon shape = new ShapeHexagon();
			shape.Extent = _rect;
			shape.XStartPosition = this._xStartPosition;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeHexagon shape = new ShapeHexagon();
			shape.Extent = _rect;
			shape.XStartPosition = this._xStartPosition;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

		#region private method
		/// <summary>
		/// Fills pts clockwise from the top-left vertex and leaves a null list alone. For r = (0,
		/// 0, 100, 60) and the default 0.25, d = 25 and dr = 75, which gives (25,0), (75,0),
		/// (100,30), (75,60), (25,60), (0,30).
		/// </summary>
		protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
		{
			if (pts == null)
				return;
			float d = (float)(r.X + this._xStartPosition * r.Width);
			float dr = (float)(r.Right - (this._xStartPosition) * r.Width);
			pts.Clear();
			pts.Add(new PointF((float)d, (float)(r.Y)));
			pts.Add(new PointF((float)(dr), (float)(r.Y)));
			pts.Add(new PointF((float)(r.Right), (float)(r.Y + r.Height / 2)));
			pts.Add(new PointF((float)(dr), (float)(r.Bottom)));
			pts.Add(new PointF((float)(d), (float)(r.Bottom)));
			pts.Add(new PointF((float)(r.X), (float)(r.Y + r.Height / 2)));

		}
		#endregion
	}
}
