using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Handles button events for main domain logic
    /// </summary>
    public interface IToolButtonsEventAgent
    {
        /// <summary>
        /// Raises the selected-button-changed event without extra data.
        /// </summary>
        void FireSelectedButtonChangedEvent();
        /// <summary>
        /// Raises the selected-button-changed event with the given action data.
        /// </summary>
        void FireSelectedButtonChangedEvent(ImageActionInfo data);
    }
}
