/*
 * Draws contents into a given rectangle of a Graphics surface.
 */
using System.Drawing;

namespace valsaVia.Interface
{
	public interface IContentDrawer
	{
		void DrawContents(Graphics g, Rectangle r);
	}
}
