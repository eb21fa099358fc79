/*
 * A mutable struct of two doubles that is copied on assignment; default(Vector2D) has X and Y both
 * zero.
 */
namespace valsaVia.Utility
{
	public struct Vector2D
	{
		public double X;

		public double Y;
	}
}
