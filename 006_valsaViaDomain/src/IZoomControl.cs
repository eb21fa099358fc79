/*
 * Reads the current zoom factor, and sets zoom to a given factor or to full extent.
 */
namespace valsaVia.Domain
{
    public interface IZoomControl
    {
        double GetCurrentZoomFactor();
        void ZoomToFullExtent();
        void ZoomTo(double factor);
    }
}
