namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ImageResizeMode; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum ImageResizeMode
    {
        KeepOriginalSize,
        Percentage,
        PixelSize,
        Original = KeepOriginalSize,
    }
}
