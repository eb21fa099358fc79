/*
 * Declares a drawer for a shape body in image space that also exposes its outline settings; one
 * IShape.Draw overload accepts it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public interface IShapeBodyDrawer
    {
        void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter);
        OutlineSettings LineSettings { get; }
    }
}
