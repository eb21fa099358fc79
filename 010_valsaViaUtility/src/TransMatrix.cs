/*
 * A mutable struct of six public doubles, a through f; a default instance has all six set to zero.
 */
namespace valsaVia.Utility
{
	public struct TransMatrix
	{
		public double a;

		public double b;

		public double c;

		public double d;

		public double e;

		public double f;
	}
}
