using valsaVia.Interface;

namespace valsaVia.App
{
   public class UtilImageFileName
    {
        /// <summary>
        /// Maps an image type to its dotted extension, for example kTIFF gives ".tif". Any type not
        /// listed returns an empty string.
        /// </summary>
        public static string GetImageFileExt(ImageType type)
        {
            string realFileName = "";
            switch (type)
            {
                case ImageType.kBitmap:
                    realFileName = ".bmp";
                    break;
                case ImageType.kJPG:
                    realFileName = ".jpg";
                    break;

                case ImageType.kGIF:
                    realFileName = ".gif";
                    break;

                case ImageType.kTIFF:
                    realFileName = ".tif";
                    break;

                case ImageType.kPNG:
                    realFileName = ".png";
                    break;

            }

            return realFileName;
        }

        /// <summary>
        /// Appends the extension to the name unchanged, for example "photo" with kPNG gives
        /// "photo.png"; an unmapped type falls back to ".jpg".
        /// </summary>
        public static string GetImageFileName(string name, ImageType type)
        {
            string ext = GetImageFileExt(type);

            //default type is Jpg
            if (string.IsNullOrEmpty(ext))
            {
                ext = ".jpg";
            }

            return name + ext;
        }
    }
}
