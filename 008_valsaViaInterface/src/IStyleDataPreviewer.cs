/*
 * Declares drawing a preview of style data into a rectangle on a Graphics.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IStyleDataPreviewer
    {
        void Draw(Graphics g, Rectangle r, IStyleData data);
    }
}
