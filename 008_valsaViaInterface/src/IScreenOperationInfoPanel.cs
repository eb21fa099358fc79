/*
 * Declares one call that passes a screen pixel zoom size to an info panel.
 */
namespace valsaVia.Interface
{
    public interface IScreenOperationInfoPanel
    {
        void SetScreenPixelZoomSize(int size);
    }
}
