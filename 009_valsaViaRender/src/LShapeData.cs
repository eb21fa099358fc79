/*
 * Holds one thickness value, given to the constructor and writable later.
 */
namespace valsaVia.Render
{
	public class LShapeData
	{
		public LShapeData(double thickness)
		{
			Thickness = thickness;
		}

		public double Thickness { get; set; }
	}
}
