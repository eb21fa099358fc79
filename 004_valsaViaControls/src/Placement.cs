/*
 * Names four sides for placement, numbered Top 0 through Right 3.
 */
namespace valsaVia.Controls
{
	public enum Placement { Top, Left, Bottom, Right }
}
