/*
 * Configures the base star for 24 outline points, an inner-rectangle scale of 0.8 and the Star24
 * type. ShapeStarPolygon builds the outline by alternating between the outer and inner ellipses.
 */
namespace valsaVia.Render
{
	using System.Drawing.Drawing2D;
	using valsaVia.Interface;
	/// <summary>
	/// 24-starPolygon
	/// </summary>
	public class ShapeStar24Polygon : ShapeStarPolygon
	{

		#region Constructor
		public ShapeStar24Polygon()
			: base()
		{
			_nSides = 24;
			_minorRadius = 0.8;
			_type = ShapeType.Star24;

			 
		}
		#endregion

		#region clone

		/// <summary>
		/// Setting MinorRadius on the copy clamps it to the 0 to 1 range and calls
		/// UpdateOutlinePoints.
		/// </summary>
		public override object Clone()
		{
			ShapeStar24Polygon shape = new ShapeStar24Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeStar24Polygon shape = new ShapeStar24Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

	}
}
