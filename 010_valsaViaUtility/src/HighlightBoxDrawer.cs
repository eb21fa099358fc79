/*
 * Draws the selection highlight: a light-blue fill with a darker blue frame, a frame alone with a
 * chosen thickness, or a fill and frame grown by one pixel.
 */
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class HighlightBoxDrawer
	{
		static Color _crSelected = Color.FromArgb(196, 225, 255);
		static Color _crSelectedBorder = Color.FromArgb(51, 153, 255);

		public static void DrawHighlightRect(Graphics g, Rectangle r)
		{
			UtilDrawing.FillRectangle(g, r, _crSelected);
			UtilDrawing.DrawRectangleFrame(g, r, _crSelectedBorder);
		}
		public static void DrawHighlightRectBorder(Graphics g, Rectangle r, int thickness)
		{
			UtilDrawing.DrawRectangleFrame(g, r, _crSelectedBorder, thickness);
		}

		public static void DrawHighlightRectWithInflation(Graphics g, Rectangle r)
		{
			// Rectangle is a struct, so growing rNew leaves the caller's r unchanged.
			Rectangle rNew = r;
			// Grows the rectangle by one pixel on each side. For example, (10,10,20,20) becomes
			// (9,9,22,22).
			rNew.Inflate(1, 1);
			DrawHighlightRect(g, rNew);
		}
	}
}
