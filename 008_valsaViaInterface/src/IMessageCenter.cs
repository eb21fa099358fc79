/*
 * Declares the hub for publishing and subscribing to events: handlers register per SysEventType,
 * and UnsubscribeEvents drops all handlers of one IMessageSubscriber in a single call.
 */
namespace valsaVia.Interface
{
    public interface IMessageCenter
    {
          void SubscribeEvent(SysEventType eventType, SysEventHandler handler);
          void UnsubscribeEvent(SysEventType eventType, SysEventHandler handler);
          void UnsubscribeEvents(IMessageSubscriber subsriber);

          void FireEvent(SysEventType eventType, object sender);
          void FireEventUpdateSysSettings(SettingsType type, object data, object sender);
          void FireEventAddSysSettingsItem(SettingsType type, object data, object sender);

    }
}
