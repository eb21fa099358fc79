/*
 * Holds a checkerboard bitmap together with a copy of the settings it was built from. UpdateBitmap
 * builds a new bitmap only when there is none yet or the settings differ. The owner disposes the
 * instance, and that disposes the bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class CheckerboardBitmap : IDisposable
    {
        private bool _disposed = false;
        private Bitmap _bmp;
        private CheckerboardSettings _data;

        public CheckerboardBitmap()
        {
            // Starts with default settings and no bitmap, so Bitmap returns null until
            // UpdateBitmap has run.
            this._data = new CheckerboardSettings();
        }

        ~CheckerboardBitmap()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            // note the body of this method and the method finalize 
            // will only be called once throughout the process. 
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                if (_bmp != null)
                {
                    // The bitmap is owned here, so callers that hold on to the Bitmap property
                    // must not use it after Dispose.
                    _bmp.Dispose();
                    _bmp = null;
                }
            }

            _disposed = true;
        }

        // do this at update/init
        public void UpdateBitmap(CheckerboardSettings data)
        {
            if (data == null)
            {
                return;
            }

            // Builds again when no bitmap exists, which includes after CreateBitmap returned null
            // for a size of 0 or less, or when the new settings differ from the stored copy.
            if ((this._bmp == null) || !(this._data.Equals(data)))
            {
                // Copies the values into the stored settings rather than keeping the caller's
                // object, so later edits by the caller cannot change the comparison above.
                this._data.CopyFrom(data);
                _bmp = UtilCheckboard.CreateBitmap(_data);
            }
        }

        public Bitmap Bitmap
        {
            get
            {
                return _bmp;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
