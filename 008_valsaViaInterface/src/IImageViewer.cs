/*
 * Viewer commands to refresh, zoom by factor, step, rectangle, image extents or options, pan by
 * deltas and fit the full extent; every zoom and pan returns a bool.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public interface IImageViewer
    {
        void RefreshImage();

        bool ZoomTo(float zoomFactor);
        bool ZoomIn();
        bool ZoomOut();
        bool ZoomToRectangle(Rectangle r);
        bool ZoomToImageExtents(RectangleF r, bool optimizePosition = true);
        bool ZoomTo(ZoomOptions options);

        bool Pan(int deltaX, int deltaY);
        
        bool ZoomToFullExtent();
    }

}
