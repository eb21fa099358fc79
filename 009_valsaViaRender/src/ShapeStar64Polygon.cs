/*
 * Configures the base star for 64 outline points, an inner-rectangle scale of 0.8 and the Star64
 * type. Every other behaviour, including outline construction, is inherited from ShapeStarPolygon.
 */
namespace valsaVia.Render
{
	using System.Drawing.Drawing2D;
	using valsaVia.Interface;

	/// <summary>
	/// 64-starPolygon
	/// </summary>
	public class ShapeStar64Polygon : ShapeStarPolygon
	{
		#region Constructor
		public ShapeStar64Polygon()
			: base()
		{
			_nSides = 64;
			_minorRadius = 0.8;
			_type = ShapeType.Star64;

			 
		}
		#endregion

		#region clone

		/// <summary>
		/// MinorRadius is assigned through its setter, which clamps the value and refreshes the
		/// copy's outline.
		/// </summary>
		public override object Clone()
		{
			ShapeStar64Polygon shape = new ShapeStar64Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeStar64Polygon shape = new ShapeStar64Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

	}
}
