/*
 * Owns one image, the stream it came from and a CRC value, and disposes the image and stream when
 * they are replaced, cleared or disposed. Each way of setting the image first disposes the
 * previous image and stream, so callers must not keep using an image after handing in another. The
 * finalizer path skips ClearImage, so only an explicit Dispose releases the held objects.
 */
using System;
using System.Drawing;
using System.IO;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ImageStorage : IDisposable, IImageStorage
    {
        private Image _img;
        /// <summary>
        /// The stream the image was read from is held with it and disposed right after it in
        /// ClearImage.
        /// </summary>
        private Stream _stream;
        private bool _disposed;

        /// <summary>
        /// Stored as given; only Clear resets it to 0, and setting a new image leaves it unchanged.
        /// </summary>
        private uint _crc32;
    

        public ImageStorage()
        {
            _disposed = false;
            _img = null;
            _stream = null;
        }

        ~ImageStorage()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Held objects are disposed only on the Dispose() path, not from the finalizer.
            if (disposing)
            {
                ClearImage();
            }

            _disposed = true;
        }

        private void ClearImage()
        {
            if (_img != null)
            {
                _img.Dispose();
                _img = null;
            }

            if (_stream != null)
            {
                _stream.Dispose();
                _stream = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);

            // The finalizer is skipped because the objects have already been released.
            GC.SuppressFinalize(this);
        }

        #region IImage Members

        public Image Image
        {
            get
            {
                return _img;
            }
            // Also disposes and drops the stored stream, so an image set here has no stream held
            // with it.
            set
            {
                ClearImage();
                _img = value;
            }
        }

        public Size ImageSize
        {
            get
            {
                if (Image != null)
                {
                    return _img.Size;
                }
                else
                {
                    return new Size(0, 0);
                }
            }
        }

        public uint ImageCRC
        {
            get
            {
                return _crc32;
            }
            set
            {
                _crc32 = value;
            }
        }

        public void Clear()
        {
            ClearImage();

            _crc32 = 0;
        }

        public void SetImage(Image img, Stream stream)
        {
            ClearImage();

            _img = img;
            _stream = stream;
        }

        /// <summary>
        /// Null or empty data stores no image but still releases the current one.
        /// </summary>
        public void SetImage(Byte[] data)
        {
            Bitmap img = null;
            Stream stream = null;
            if ((data != null) && (data.Length != 0))
            {
                UtilImage.ReadImageFromBinary(data, out img, out stream);
            }

            SetImage(img, stream);
        }
        #endregion
    }
}
