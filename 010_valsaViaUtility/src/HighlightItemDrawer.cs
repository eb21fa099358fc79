/*
 * Paints a highlighted list item as three nested rounded rectangles: an outer border, an inner
 * light border, and a vertical gradient core. It then draws the item text left-aligned and
 * vertically centred. All painting happens inside a ClipRegionSetter scope for the item bounds.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;

namespace valsaVia.Utility
{
	public class HighlightItemDrawer
	{
		private static Color _crBorder = Color.FromArgb(124, 161, 206);
		private static Color _crBorder2 = Color.FromArgb(233, 243, 253);

		public static void DrawItem(Graphics g, Rectangle bound, Font fnt,
			Color crForeground, Color crBackground, string strText, int marginX)
		{
			using(new ClipRegionSetter(g, bound))
			{
				DrawBackgroundForItem(g, bound);

				// Text starts marginX pixels from the left edge and is centred on bound.Y +
				// bound.Height / 2. That is integer division, so a height of 21 centres on Y + 10.
				UtilDrawing.DrawTextCenterAtY(g, strText, bound.X + marginX, bound.Y + bound.Height / 2, crForeground, fnt);
			}
		}

		private static void DrawBackgroundForItem(Graphics g, Rectangle bound)
		{
			// The Graphics state is saved because SetHighQualityForGraphics changes settings on
			// the caller's Graphics. The finally block restores them even if drawing throws.
			GraphicsState gsSaved = g.Save();
			UtilDrawing.SetHighQualityForGraphics(g);
			try
			{
				// bound is a copy of the caller's struct, so shrinking it here affects only this
				// method. It pulls the outer shape in by one pixel on the right and bottom.
				bound.Width -= 1;
				bound.Height -= 1;
				using (GraphicsPath gpOuter = UtilDrawing.CreateRoundRectPath(bound, 2))
				{
					UtilDrawing.FillPath(g, gpOuter, _crBorder);
				}

				Rectangle rectBorder = bound;
				// Each layer is inset one pixel on every side. For example, (0,0,100,20) becomes
				// 99x19 for the outer path, (1,1,97,17) for the border and (2,2,95,15) for the
				// gradient core.
				rectBorder.Inflate(-1, -1);
				using (GraphicsPath gpBorder = UtilDrawing.CreateRoundRectPath(rectBorder, 2))
				{
					UtilDrawing.FillPath(g, gpBorder, _crBorder2);
				}

				Rectangle rectBound2 = rectBorder;
				rectBound2.Inflate(-1, -1);
				using (GraphicsPath gpInner = UtilDrawing.CreateRoundRectPath(rectBound2, 1))
				{
					SimpleColor scBrush1 = new SimpleColor(218, 234, 252);
					SimpleColor scBrush2 = new SimpleColor(191, 218, 252);
					// The gradient runs at 90 degrees between the two blues. It is filled directly
					// with g.FillPath because its brush is created and disposed here.
					using (Brush brush = UtilBrush.CreateLinearBrush(rectBound2, scBrush1, scBrush2, 90))
					{
						g.FillPath(brush, gpInner);	
					}
				}

			}
			finally
			{

				g.Restore(gsSaved);
			}

		}
	}
}
