/*
 * Wraps a single SysEventHandler event so callers can add and remove handlers and raise it through
 * Dispatch.
 */
namespace valsaVia.Interface {
    public class SysEventDispatcher {
        protected event SysEventHandler _eventdelegate;
        public SysEventDispatcher() {
        }

        /// <summary>
        /// Does nothing when no handler is attached. The args may be null, since they are optional.
        /// </summary>
        public void Dispatch( object sender, SysEventArgs args = null ) {
            if (_eventdelegate != null) {
                _eventdelegate( sender, args );
            }
        }

        public void AddHandler( SysEventHandler handler ) {
            _eventdelegate += handler;
        }

        public void RemoveHandler( SysEventHandler handler ) {
            _eventdelegate -= handler;
        }
    }
}
