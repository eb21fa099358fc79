/*
 * Sets the base star to eight outline points and the Star8 type. It leaves the inner scale alone,
 * so the 0.4 set by the ShapeStarPolygon constructor remains the default.
 */
namespace valsaVia.Render
{
	using System.Drawing.Drawing2D;
	using valsaVia.Interface;
	/// <summary>
	/// 8-starPolygon
	/// </summary>
	public class ShapeStar8Polygon : ShapeStarPolygon
	{
		#region Constructor
		public ShapeStar8Polygon()
			: base()
		{
			_nSides = 8;
			_type = ShapeType.Star8;

			 
		}
		#endregion

		#region clone

		/// <summary>
		/// The copied MinorRadius passes through the setter, which clamps it and rebuilds the
		/// outline.
		/// </summary>
		public override object Clone()
		{
			ShapeStar8Polygon shape = new ShapeStar8Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeStar8Polygon shape = new ShapeStar8Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

	}
}
