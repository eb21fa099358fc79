namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ImageType; the first member (0) is the default. Members that several callers name
    /// differently share one value.
    /// </summary>
    public enum ImageType
    {
        Unknown,
        Png,
        Jpeg,
        Bmp,
        Gif,
        Tiff,
        IPDX,
        Custom,
        PngJpg,
        IMG_UNKNOWN = Unknown,
        Undefined = Unknown,
        Unspecified = Unknown,
        IMG_INVALID = Unknown,
        ImageNone = Unknown,
        PNG = Png,
        IMG_PNG = Png,
        ImagePng = Png,
        kPNG = Png,
        JPEG = Jpeg,
        JPG = Jpeg,
        Jpg = Jpeg,
        IMG_JPG = Jpeg,
        ImageJpeg = Jpeg,
        kJPG = Jpeg,
        BMP = Bmp,
        Bitmap = Bmp,
        ImageBmp = Bmp,
        kBitmap = Bmp,
        GIF = Gif,
        ImageGif = Gif,
        kGIF = Gif,
        TIFF = Tiff,
        Tif = Tiff,
        TIF = Tiff,
        ImageTiff = Tiff,
        kTIFF = Tiff,
        IPDx = IPDX,
        // The format that keeps an alpha channel when shapes are drawn to a bitmap (PNG).
        Otherwise = Png,
        INVALID = Unknown,
    }
}
