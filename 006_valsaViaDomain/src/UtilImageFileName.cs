using valsaVia.Interface;

namespace valsaVia.Domain
{
    internal class UtilImageFileName
    {
        /// <summary>
        /// Returns an empty string for any ImageType without a case here, which the caller treats
        /// as the signal to fall back.
        /// </summary>
        private static string GetImageFileExt(ImageType type)
        {
            string ext = "";
            switch (type)
            {
                case ImageType.BMP:
                    {
                        ext = ".bmp";
                        break;
                    }
                case ImageType.GIF:
                    {
                        ext = ".gif";
                        break;
                    }
                case ImageType.JPG:
                    {
                        ext = ".jpg";
                        break;
                    }
                case ImageType.PNG:
                    {
                        ext = ".png";
                        break;
                    }
                case ImageType.TIFF:
                    {
                        ext = ".tif";
                        break;
                    }
            }

            return ext;
        }

        /// <summary>
        /// Appends the extension to name as is, without checking for an existing extension; a null
        /// name yields just the extension.
        /// </summary>
        public static string GetImageFileName(string name, ImageType type)
        {
            string ext = GetImageFileExt(type);

            // Types with no known extension fall back to JPEG, e.g. an unhandled type with "photo"
            // gives "photo.jpg".
            if (string.IsNullOrEmpty(ext))
            {
                ext = ".jpg";
            }

            return name + ext;
        }

    }
    
}
