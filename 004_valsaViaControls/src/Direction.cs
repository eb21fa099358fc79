/*
 * Names two directions: Forward is 0 and Backward is 1.
 */
namespace valsaVia.Controls
{
	public enum Direction
	{
		Forward,
		Backward
	}
}
