/*
 * Declares an object that hands over its event handlers as a list, as
 * IMessageCenter.UnsubscribeEvents takes one.
 */
using System.Collections.Generic;


namespace valsaVia.Interface
{
    public interface IMessageSubscriber
    {
        List<SysEventHandler> GetHandlers();
    }
}
