/*
 * Declares one callback that receives a GridOverlay value to persist.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
    interface IPersistGridOverlay
    {
        void PersistGridOverlay(GridOverlay data);
    }
}
