/*
 * A mutable value type that holds two double lengths and two Vector2D values, and is copied on
 * assignment.
 */
namespace valsaVia.Utility
{
	public struct Projection
	{
		public double lengthProjection;

		public double lengthPerpProjection;

		public Vector2D ttProjection;

		public Vector2D ttPerpProjection;
	}
}
