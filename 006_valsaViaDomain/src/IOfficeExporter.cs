using System;

namespace valsaVia.Domain
{
    /// <summary>
    /// An exporter that sends images to one Office application; the export manager keeps the
    /// exporters of new documents and disposes them when their document is closed.
    /// </summary>
    internal interface IOfficeExporter : IDisposable
    {
    }
}
