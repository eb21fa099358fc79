#region Using Directives

using valsaVia.Interface;

#endregion Using Directives

namespace valsaVia.Render
{
	public class TShapeData
	{
		/// <summary>
		/// Neither value is validated, even though the summary below expects TPosition to be
		/// between 0 and 1.
		/// </summary>
		public TShapeData(double thickness, double tPosition)
		{
			Thickness = thickness;
			TPosition = tPosition;
		}

		public double Thickness { get; set; }

		/// <summary>
		/// The relative position of t side horizontal spine, expressed as a floating point value between 0.0f and 1.0f.
		/// </summary>
		public double TPosition { get; set; }
	}
}
