/*
 * Finds the greatest thickness among a line style's basic lines, returning zero when the style is
 * null or has no items.
 */
using valsaVia.Interface;
namespace valsaVia.Utility
{
	public class UtilLineStyle
	{
		public static double CalcLineThickness(LineStyle data)
		{
			var thickness = 0.0;
			if (object.ReferenceEquals(data, null) || data.ItemCount <= 0)
			{
				return thickness;
			}
			foreach (BasicLine basicLine in data)
			{
				// Equal, lower, negative or NaN thicknesses never replace the running maximum, so
				// the result is never below zero.
				if (!(basicLine.Thickness > thickness))
				{
					continue;
				}
				thickness = basicLine.Thickness;
			}
			return thickness;
		}
	}
}
