using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Interface for data settings
    /// </summary>
    public interface IDataSettings : ICloneable
    {
        /// <summary>
        /// Copies values from another settings object; Clone comes from ICloneable.
        /// </summary>
        void CopyFrom(IDataSettings data);

        /// <summary>
        /// Restore default settings
        /// </summary>
        void Reset();
    }
}
