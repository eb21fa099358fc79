/*
 * Turns an image type into a file extension and appends it to a base name, falling back to ".jpg"
 * when the type has no mapped extension.
 */
using valsaVia.Interface;

namespace valsaVia.App
{
   public class UtilImageFileName
    {
        public static string GetImageFileExt(ImageType type)
        {
            // Types not listed in the switch keep this empty string, which GetImageFileName treats
            // as "no known extension".
            string ext = "";
            switch (type)
            {
                case ImageType.kBitmap:
                    ext = ".bmp";
                    break;
                case ImageType.kJPG:
                    ext = ".jpg";
                    break;

                case ImageType.kGIF:
                    ext = ".gif";
                    break;

                case ImageType.kTIFF:
                    ext = ".tif";
                    break;

                case ImageType.kPNG:
                    ext = ".png";
                    break;

            }

            return ext;
        }

        public static string GetImageFileName(string name, ImageType type)
        {
            string ext = GetImageFileExt(type);

            //default type is Jpg
            if (string.IsNullOrEmpty(ext))
            {
                ext = ".jpg";
            }

            // No existing extension is stripped, so ("a.png", kJPG) gives "a.png.jpg".
            return name + ext;
        }
    }
}
