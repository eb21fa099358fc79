/*
 * Receives the LineStyle after a change, the subscriber type IConfigureSettingsService takes.
 */
namespace valsaVia.Interface
{
    public interface ILineStyleEventSubscriber
    {
        void LineStyleDataChanged(LineStyle data);
    }
}
