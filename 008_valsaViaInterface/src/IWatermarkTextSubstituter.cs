/*
 * Declares text variable processing for one watermark or a whole watermark group.
 */
namespace valsaVia.Interface
{
    public interface IWatermarkTextSubstituter
    {
        void ProcessTextVariables(WatermarkInfo data);
        void ProcessTextVariables(WatermarkInfoGroup data);
    }
}
