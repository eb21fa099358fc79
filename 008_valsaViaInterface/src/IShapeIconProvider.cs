/*
 * Declares a source of a Bitmap icon for a given shape.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IShapeIconProvider
    {
        Bitmap GetIconForShape(IShape shape);
    }
}
