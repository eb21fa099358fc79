using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Action handler
    /// </summary>
    public interface IActionHandler
    {
        /// <summary>
        /// Handle an action
        /// </summary>
        void HandleAction(int idAction);
    }
}
