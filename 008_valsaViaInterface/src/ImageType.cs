namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ImageType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum ImageType
    {
        Unknown,
        IMG_UNKNOWN = Unknown,
        Undefined = Unknown,
        Unspecified = Unknown,
        IMG_INVALID = Unknown,
        ImageNone = Unknown,
        Png,
        PNG = Png,
        IMG_PNG = Png,
        ImagePng = Png,
        kPNG = Png,
        Jpeg,
        JPEG = Jpeg,
        JPG = Jpeg,
        Jpg = Jpeg,
        IMG_JPG = Jpeg,
        ImageJpeg = Jpeg,
        kJPG = Jpeg,
        Bmp,
        BMP = Bmp,
        Bitmap = Bmp,
        ImageBmp = Bmp,
        kBitmap = Bmp,
        Gif,
        GIF = Gif,
        ImageGif = Gif,
        kGIF = Gif,
        Tiff,
        TIFF = Tiff,
        Tif = Tiff,
        TIF = Tiff,
        ImageTiff = Tiff,
        kTIFF = Tiff,
        IPDX,
        IPDx = IPDX,
        Custom,
        Otherwise,
        PngJpg,
        INVALID = Unknown,
    }
}
