/*
 * Declares one call that hands an IOfficeExporter back to its manager.
 */
namespace valsaVia.Domain
{
    interface IOfficeExportManager
    {
        void ReleaseOfficeExporter(IOfficeExporter expoter);
    }
}
