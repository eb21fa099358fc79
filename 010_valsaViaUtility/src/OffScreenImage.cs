using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Utility
{
    /// <summary>
    /// An off-screen buffer: a bitmap with a Graphics on it. Callers draw on Graphics and copy
    /// Bitmap to the screen in one call.
    /// </summary>
    public class OffScreenImage : IDisposable
    {
        private Bitmap _bitmap;
        private Graphics _graphics;
        private CompositingMode _compositingMode = CompositingMode.SourceOver;

        public OffScreenImage()
        {
        }

        /// <summary>
        /// Applied to the buffer's Graphics now and whenever the buffer is created again.
        /// </summary>
        public CompositingMode CompositingMode
        {
            get { return _compositingMode; }
            set
            {
                _compositingMode = value;
                if (_graphics != null)
                {
                    _graphics.CompositingMode = value;
                }
            }
        }

        public Bitmap Bitmap
        {
            get { return _bitmap; }
        }

        public Graphics Graphics
        {
            get { return _graphics; }
        }

        /// <summary>
        /// Keeps the buffer (and what is drawn on it) when the size is unchanged; otherwise makes a
        /// new buffer of that size. A width or height below 1 gives a 1-pixel buffer.
        /// </summary>
        public void UpdateSize(Size size)
        {
            int width = Math.Max(1, size.Width);
            int height = Math.Max(1, size.Height);

            if (_bitmap != null && _bitmap.Width == width && _bitmap.Height == height)
            {
                return;
            }

            ReleaseBuffer();

            _bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            _graphics = Graphics.FromImage(_bitmap);
            _graphics.CompositingMode = _compositingMode;
        }

        public void Dispose()
        {
            ReleaseBuffer();
        }

        private void ReleaseBuffer()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
                _graphics = null;
            }
            if (_bitmap != null)
            {
                _bitmap.Dispose();
                _bitmap = null;
            }
        }
    }
}
