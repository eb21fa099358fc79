namespace valsaVia.Interface
{
    /// <summary>
    /// Values of SourceImageFormat; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum SourceImageFormat
    {
        All,
        Png,
        Jpeg,
        Bitmap,
        AllImageFiles = All,
        PNG = Png,
        JPEG = Jpeg,
        BitmapFile = Bitmap,
    }
}
