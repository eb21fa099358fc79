/*
 * Fills a rectangle by tiling the Plaid resource image through a texture brush disposed after
 * drawing.
 */
using System.Drawing;

namespace valsaVia.Utility
{
    public class UtilDrawTiling
    {
        public static void FillRectWithPlaid(Graphics g, Rectangle r)
        {
            using (TextureBrush b = new TextureBrush(Properties.Resources.Plaid))
            {
                g.FillRectangle(b, r);
            }
        }
    }
}
