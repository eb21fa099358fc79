/*
 * Holds the watermark group for a batch watermark run, alongside the settings inherited from
 * BatchWatermarkSettings. The group is created empty in the constructor, filled through
 * SetWithWatermark and read back through Watermarks. Dispose releases the group once, and
 * Watermarks returns null after that.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Add watermark settings in batch conversion.
    /// </summary>
    class BatchWatermarOperationkSettings: BatchWatermarkSettings, IDisposable
    {
        #region data members
        WatermarkInfoGroup _watermarks;
        private bool _disposed;
        #endregion Data Members

        #region Constructors

        public BatchWatermarOperationkSettings()
        {
            _watermarks = new WatermarkInfoGroup(); ;
        }

        ~BatchWatermarOperationkSettings()
        {
            Dispose(false);
        }
        #endregion constructors

        #region Implementation of IDisposable
        /// <summary>
        /// The _disposed guard makes repeated calls do nothing. The group is released only on the
        /// explicit Dispose path, where disposing is true; the finalizer path only marks the object
        /// disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                ReleaseWatermark();
            }
            _disposed = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Set watermarks.
        /// </summary>
        /// <param name="watermarks">Watermark information list.</param>
        public void SetWithWatermark(List<WatermarkInfo> watermarks)
        {
            // This delegates to the group's SetWatermarks. It must run before Dispose, because
            // ReleaseWatermark sets _watermarks to null.
            _watermarks.SetWatermarks(watermarks);
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets watermark
        /// </summary>
        public WatermarkInfoGroup Watermarks
        {
            get { return _watermarks; }
        }
        #endregion

        #region Helper private method

        private void ReleaseWatermark()
        {
            if (_watermarks != null)
            {
                _watermarks.Dispose();
                // Nulling the field makes a second release do nothing.
                _watermarks = null;
            }
        }
        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            Dispose(true);
            // The group has already been released, so suppressing the finalizer skips its extra
            // Dispose(false) call.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
