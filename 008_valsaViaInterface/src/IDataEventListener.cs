/*
 * Listener receiving changed data as an untyped object through OnDataChanged.
 */
namespace valsaVia.Interface
{
    public interface IDataEventListener
    {
        void OnDataChanged(object data);
    }
}
