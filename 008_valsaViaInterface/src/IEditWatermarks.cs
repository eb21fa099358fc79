/*
 * Edits the system watermarks or a given WatermarkInfoGroup, returning a bool.
 */
namespace valsaVia.Interface
{
    public interface IEditWatermarks
    {        
        bool EditSystemWatermarks();
        bool EditWatermarks(WatermarkInfoGroup watermarks);
    }
}
