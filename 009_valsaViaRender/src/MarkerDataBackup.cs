/*
 * Plain container for marker geometry values; a new instance starts with rotation 0, spacing 20,
 * offset 5, outline thickness 1, an empty box and an origin center.
 */
#region Using Directives

using System.Drawing;

#endregion Using Directives

namespace valsaVia.Render
{
	public class MarkerDataBackup
	{
		public double Rotation { get; set; }

		public RectangleF BodyBox { get; set; }

		public PointF Center { get; set; }

		public double OutlineThickness { get; set; }

		public double Offset { get; set; }

		public double Spacing { get; set; }

		public MarkerDataBackup()
		{
			BodyBox = new RectangleF();
			Center = new PointF();
			Rotation = 0;
			Spacing = 20;
			Offset = 5;
			OutlineThickness = 1;
		}
	}
}
