/*
 * Paints content into a rectangle and exposes settable padding around that content.
 */
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Interface
{
    public interface IContentPainter
    {
        void DrawContent(Graphics g, Rectangle r);
        Padding ContentPadding { get; set; }
    }
}
