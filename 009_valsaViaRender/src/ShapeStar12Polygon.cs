/*
 * Configures the base star for twelve outline points, its own default inner-rectangle scale and
 * the Star12 type. Outline construction and clamping come unchanged from ShapeStarPolygon.
 */
namespace valsaVia.Render
{
	using System.Drawing.Drawing2D;
	using valsaVia.Interface;
	/// <summary>
	/// 12-starPolygon
	/// </summary>
	public class ShapeStar12Polygon : ShapeStarPolygon
	{
		#region Constructor
		public ShapeStar12Polygon()
			: base()
		{
			_nSides = 12;
			_minorRadius = 0.576769728534907;
			_type = ShapeType.Star12;

			 
		}
		#endregion

		#region clone

		/// <summary>
		/// MinorRadius is copied through its setter, which clamps the value and rebuilds the copy's
		/// outline.
		/// </summary>
		public override object Clone()
		{
			ShapeStar12Polygon shape = new ShapeStar12Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeStar12Polygon shape = new ShapeStar12Polygon();
			shape.Extent = _rect;
			shape.MinorRadius = this._minorRadius;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

	}
}
