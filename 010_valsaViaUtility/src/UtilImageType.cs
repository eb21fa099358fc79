/*
 * Maps file names and extensions to ImageType through a fixed table of lower-case extensions that
 * include their leading dot, the same form Path.GetExtension returns.
 */
using System.Collections.Generic;
using System.IO;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public static class UtilImageType
{

    private static Dictionary<string, ImageType> _imageExtTypes;
    static UtilImageType()
    {
        _imageExtTypes = new Dictionary<string, ImageType>();
        _imageExtTypes.Add(".bmp", ImageType.Bitmap);
        _imageExtTypes.Add(".jpg", ImageType.Jpg);
        _imageExtTypes.Add(".jpeg", ImageType.Jpg);
        _imageExtTypes.Add(".gif", ImageType.Gif);
        _imageExtTypes.Add(".tif", ImageType.Tif);
        _imageExtTypes.Add(".tiff", ImageType.Tif);
        _imageExtTypes.Add(".png", ImageType.Png);
        _imageExtTypes.Add(".ipdx", ImageType.IPDx);
    }

    public static ImageType GetImageTypeByFileExt(string ext)
    {
        if (string.IsNullOrWhiteSpace(ext))
        {
            return ImageType.Undefined;
        }
        // Trimming and lower-casing make " .JPG" match ".jpg"; an extension without its dot, or an
        // unknown one, gives Undefined.
        ext = ext.Trim().ToLower();
        if (!_imageExtTypes.ContainsKey(ext))
        {
            return ImageType.Undefined;
        }
        return _imageExtTypes[ext];
    }
    
    public static ImageType GetImageTypeByFile(string file)
    {
        // A file without an extension yields an empty string and a null file yields null; both
        // give Undefined.
        return GetImageTypeByFileExt(Path.GetExtension(file));
    }
}
}
