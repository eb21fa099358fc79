namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SourceImageFormat; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum SourceImageFormat
    {
        All,
        AllImageFiles = All,
        Png,
        PNG = Png,
        Jpeg,
        JPEG = Jpeg,
        Bitmap,
        BitmapFile = Bitmap,
    }
}
