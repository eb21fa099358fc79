/*
 * Describes an eight-sided outline whose top and bottom edges are inset from each side by
 * _xStartPosition times the width, with vertical side edges between them. Clone copies the extent,
 * the inset and the common data, then rebuilds the round-corner points.
 */
namespace valsaVia.Render
{

	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;
	using valsaVia.Interface;

	public class ShapeOctagon : ShapeRegularPolygon
	{
		#region Constructor
		public ShapeOctagon()
			: base()
		{
			_type = ShapeType.Octagon;
			_xStartPosition = 0.2928932188134525;

		}
		#endregion

		#region clone

		public override object Clone()
		{
			ShapeOctagon shape = new ShapeOctagon();
			shape.Extent = _rect;
			shape.XStartPosition = this._xStartPosition;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeOctagon shape = new ShapeOctagon();
			shape.Extent = _rect;
			shape.XStartPosition = this._xStartPosition;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

		#region private method
		protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
		{
			if (pts == null)
				return;

			float v = (float)(r.Width * this._xStartPosition);
			// The vertical cut d is capped at half the height so the upper and lower side vertices
			// never cross. On a flat rect where v exceeds Height/2, each side edge shrinks to a
			// single point at mid-height.
			float d = v < r.Height / 2 ? v : r.Height / 2;

			pts.Clear();
			pts.Add(new PointF(r.X + v, r.Y));
			pts.Add(new PointF(r.Right - v, r.Y));
			pts.Add(new PointF(r.Right, r.Y + d));
			pts.Add(new PointF(r.Right, r.Bottom - d));
			pts.Add(new PointF(r.Right - v, r.Bottom));
			pts.Add(new PointF(r.X + v, r.Bottom));
			pts.Add(new PointF(r.X, r.Bottom - d));
			pts.Add(new PointF(r.X, r.Y + d));
		}
		#endregion
	}
}
