/*
 * Draws a rectangle outline as alternating red and yellow dashes, by stroking it twice with pens
 * that share one dash pattern.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.ImageViewer
{
	class DashBoxDrawer
	{
		Color _cr1;
		Color _cr2;
		float _dashSize;
		float _penWidth;
		float[] _dashPattern;

		public DashBoxDrawer()
		{
			_cr1 = Color.Red;
			_cr2 = Color.Yellow;
			_dashSize = 5.0f;
			_penWidth = 1.0f;
			// Five units on, then five off; both pens use this same pattern.
			_dashPattern = new float[2];
			_dashPattern[0] = _dashSize;
			_dashPattern[1] = _dashSize;
		}

		public void DrawBox(Graphics g, Rectangle r)
		{
			using (Pen firstPen = new Pen(_cr1, _penWidth))
			{
				using (Pen secondPen = new Pen(_cr2, _penWidth))
				{

					firstPen.DashPattern = _dashPattern;
					secondPen.DashPattern = _dashPattern;
					// Shifts the yellow pattern by one dash, so its dashes land in the red pen's
					// gaps.
					secondPen.DashOffset = _dashSize;
          g.DrawRectangle(firstPen, r);
          g.DrawRectangle(secondPen, r);
				}
			}
		}
	}
}
