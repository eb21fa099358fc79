/*
 * Picks 32-bit ARGB for an output file only when a transparent background is wanted and the file
 * type is bitmap or PNG; every other case gets 24-bit RGB.
 */
using System.Drawing.Imaging;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public class UtilImageFormat
{
    public static PixelFormat DecidePixelFormatForOutputFile(string file, bool transparentBackground)
    {
        ImageType imageType = UtilAppImage.GetImageType(file);
        PixelFormat pixelFormat = PixelFormat.Format24bppRgb;
        if (imageType == ImageType.Bitmap || imageType == ImageType.Png)
        {
            if (transparentBackground)
            {
                pixelFormat = PixelFormat.Format32bppArgb;
            }
        }
        return pixelFormat;
    }

}
}
