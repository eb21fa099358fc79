/*
 * Holds an original image and an optional processed version in two separate ImageStorage slots.
 * Image and ImageSize return the processed one when present and the original otherwise, while
 * OriginalImage, OriginalImageSize and the resolutions read the original slot. Clearing only the
 * processed image makes the readers fall back to the original.
 */
using System.Drawing;
using System.IO;

using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
    public class ImageProvider
    {
        private ImageStorage _imgStorageOrg;
        private ImageStorage _imgStorageProcessed;

        public ImageProvider()
        {
            _imgStorageOrg = new ImageStorage();
            _imgStorageProcessed = new ImageStorage();
        }

        public void Clear()
        {
            _imgStorageOrg.Clear();
            _imgStorageProcessed.Clear();
        }

        public void SetOriginalImage(Image img, Stream stream)
        {
            _imgStorageOrg.SetImage(img, stream);
        }

        public void SetOriginalImage(byte[] buf)
        {
            _imgStorageOrg.SetImage(buf);
        }

        public void SetProcessedImage(Bitmap bmp)
        {
            // A processed bitmap has no source stream, so null is passed.
            _imgStorageProcessed.SetImage(bmp, null);
        }

        public void ClearProcessedImage()
        {
            _imgStorageProcessed.Clear();
        }

        public Bitmap OriginalImage
        {
            get
            {
                return (Bitmap)_imgStorageOrg.Image;
            }
        }

        public Bitmap ProcessedImage
        {
            get
            {
                return (Bitmap)_imgStorageProcessed.Image;
            }
        }

        public Bitmap Image
        {
            get
            {
                if (_imgStorageProcessed.Image != null)
                {
                    return (Bitmap)_imgStorageProcessed.Image;
                }
                return (Bitmap)_imgStorageOrg.Image;
            }
        }

        public bool HasImage
        {
            get
            {
                // Only the original counts, so a processed image without an original reports
                // false.
                return _imgStorageOrg != null && _imgStorageOrg.Image != null;
            }
        }

        public Size OriginalImageSize
        {
            get
            {
                return _imgStorageOrg.ImageSize;
            }
        }

        public Size ImageSize
        {
            get
            {
                if (_imgStorageProcessed.Image != null)
                {
                    return _imgStorageProcessed.Image.Size;
                }
                if (_imgStorageOrg.Image != null)
                {
                    return _imgStorageOrg.Image.Size;
                }
                // An empty size is returned when neither slot holds an image.
                return new Size(0, 0);
            }
        }

        public double ImageHorizontalResolution
        {
            get
            {
                // Resolution is read from the original even when a processed image is shown; 0.0
                // means there is no original image.
                double result = 0.0;
                if (_imgStorageOrg.Image != null)
                {
                    result = _imgStorageOrg.Image.HorizontalResolution;
                }
                return result;
            }
        }

        public double ImageVerticalResolution
        {
            get
            {
                double result = 0.0;
                if (_imgStorageOrg.Image != null)
                {
                    result = _imgStorageOrg.Image.VerticalResolution;
                }
                return result;
            }
        }
    }
}
