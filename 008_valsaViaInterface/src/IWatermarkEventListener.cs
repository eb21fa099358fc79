/*
 * Declares a listener told of a changed WatermarkInfoGroup.
 */
namespace valsaVia.Interface
{
    public interface IWatermarkEventListener
    {
        void OnDataChanged(WatermarkInfoGroup data);
    }
}
