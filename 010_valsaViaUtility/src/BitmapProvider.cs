/*
 * Holds one Bitmap and owns it. SetBitmap disposes whatever bitmap was held before storing the new
 * one, and Dispose(true) disposes the held bitmap. Pixel reads are passed on to UtilBitmap. When
 * no bitmap is set, Size reports an empty size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class BitmapProvider : IBitmapProvider, IDisposable
    {
        #region IDisposable

        ~BitmapProvider()
        {
            Dispose(false);
        }

        /// <summary>
        /// The held Bitmap is released only when disposing is true. The finalizer path just marks
        /// the object disposed and does not touch other managed objects. A second call returns at
        /// once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                ReleaseResource();
            }

            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        #region IBitmapProvider Members

        public Size Size
        {
            get
            {
                Size size = new Size();

                if (_bmp != null)
                {
                    size = _bmp.Size;
                }

                return size;
            }
        }

        public Bitmap Bitmap
        {
            get
            {
                return _bmp;
            }
        }

        /// <summary>
        /// Bounds come from Size, so with no bitmap the size is 0x0 and every coordinate throws.
        /// Valid x runs from 0 to Width-1, and valid y from 0 to Height-1.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            Size size = this.Size;

            if (x < 0 || x >= size.Width || y < 0 || y >= size.Height)
            {
                throw new ArgumentOutOfRangeException();
            }

            return UtilBitmap.GetPixel(_bmp, x, y);
        }

        public Color[] GetPixels(Rectangle region)
        {
            return UtilBitmap.GetBitmapPixels(_bmp, region);
        }

        /// <summary>
        /// The previous bitmap is disposed before the new one is stored, so callers must not go on
        /// using a bitmap they handed in earlier.
        /// </summary>
        public void SetBitmap(Bitmap bmp)
        {
            ReleaseResource();

            _bmp = bmp;
        }

        #endregion

        #region For internal use

        private void ReleaseResource()
        {
            if (_bmp != null)
            {
                _bmp.Dispose();
                _bmp = null;
            }
        }

        #endregion

        private Bitmap _bmp;
        private bool _disposed;
    }
}
