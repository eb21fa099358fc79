/*
 * Declares a factory for new style data together with a default name for new items.
 */
using System;

namespace valsaVia.Interface
{
    public interface IStyleDataProvider
    {
        IStyleData CreateNewData();
        String DefaultNewName { get;}
    }
}
