namespace valsaVia.Interface
{
    /// <summary>
    /// Values of OutputImageFormat; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum OutputImageFormat
    {
        SameAsOriginal,
        SameAsSource = SameAsOriginal,
        Auto = SameAsOriginal,
        Png,
        PNG = Png,
        Jpeg,
        JPEG = Jpeg,
        JPG = Jpeg,
        Bitmap,
        BMP = Bitmap,
        BitmapFile = Bitmap,
    }
}
