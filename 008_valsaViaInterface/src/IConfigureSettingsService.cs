/*
 * Configures a LineStyle through a dialog factory and passes changes to a line-style subscriber.
 */
namespace valsaVia.Interface
{
    public interface IConfigureSettingsService
    {
        bool ConfigLineStyle(IDialogFactory dialogFactory, LineStyle data, ILineStyleEventSubscriber subscriber);
    }
}
