/*
 * Routes system events to subscribers. Each event type maps to one SysEventDispatcher, created on
 * first use by any subscribe, unsubscribe or fire call, and every dictionary access happens under
 * one lock. Firing dispatches while that lock is still held, so handlers run inside it and other
 * threads calling into the center wait until the handlers finish. The two settings helpers wrap
 * their data in SysEventArgs before dispatching on fixed event types.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Message able to dispatch message
    /// </summary>
    public class MessageCenter : IMessageCenter
    {
        /// <summary>
        /// One dispatcher per event type. Entries are added and never removed.
        /// </summary>
        private Dictionary<SysEventType, SysEventDispatcher> _events;       
        private object _synObj;

        public MessageCenter()
        {
            _events = new Dictionary<SysEventType, SysEventDispatcher>();
            _synObj = new object();           
        }

        /// <summary>
        /// Guarantees a dispatcher exists so the indexer calls that follow never throw
        /// KeyNotFoundException. A caller that finds the entry already present adds nothing.
        /// </summary>
        private void CheckEventType(SysEventType type)
        {
            lock (_synObj)
            {
                if (!_events.ContainsKey(type))
                {
                    var dispatcher = new SysEventDispatcher();
                    _events.Add(type, dispatcher);
                }
            }       
        }

        #region IMessageCenter Members

        public void SubscribeEvent(SysEventType eventType, SysEventHandler handler)
        {
            CheckEventType(eventType);           

            lock (_synObj)
            {
                _events[eventType].AddHandler(handler);
            }
        }

        public void UnsubscribeEvent(SysEventType eventType, SysEventHandler handler)
        {
            CheckEventType(eventType);

            lock (_synObj)
            {
                _events[eventType].RemoveHandler(handler);
            }
        }

        /// <summary>
        /// Removes each handler the subscriber reports from the dispatcher of every event type, so
        /// no type needs to be named. A null subscriber or a null handler list does nothing.
        /// </summary>
        public void UnsubscribeEvents(IMessageSubscriber subsriber)
        {
            var handlers = subsriber == null ? null : subsriber.GetHandlers();
            if (handlers == null)
            {
                return;
            }

            lock (_synObj)
            {
                foreach (var kv in _events)
                {
                    foreach (SysEventHandler handler in handlers)
                    {
                        kv.Value.RemoveHandler(handler);
                    }
                }
            }
        }

        public void FireEvent(SysEventType eventType, object sender)
        {
            CheckEventType(eventType);

            lock (_synObj)
            {
                // Plain events carry null arguments; only the settings helpers send SysEventArgs.
                _events[eventType].Dispatch(sender, null);
            }            
        }

        public void FireEventUpdateSysSettings(SettingsType type, object data, object sender)
        {           
            var updatingData = new UpdateSystemSettings();
            updatingData.SettingsType = type;
            updatingData.Data = data;

            var args = new SysEventArgs();
            args.Data = updatingData;

            const SysEventType eventType = SysEventType.SystemSettingsUpdating;

            CheckEventType(eventType);

            lock (_synObj)
            {
                _events[eventType].Dispatch(sender, args);
            }
        }

        public void FireEventAddSysSettingsItem(SettingsType type, object data, object sender)
        {
            var addingData = new AddSystemSettingsData();
            addingData.SettingsType = type;
            addingData.Data = data;

            var args = new SysEventArgs();
            args.Data = addingData;

            const SysEventType eventType = SysEventType.AddingSystemSettingsItem;

            CheckEventType(eventType);

            lock (_synObj)
            {
                _events[eventType].Dispatch(sender, args);
            }
        }
        #endregion
    }
}
