namespace valsaVia.Interface
{
    /// <summary>
    /// Output format of batch and slice jobs; the slice dialog lists 1 = BMP, 2 = PNG, 3 = JPEG by
    /// value. Members that several callers name differently share one value.
    /// </summary>
    public enum OutputImageFormat
    {
        SameAsOriginal,
        Bitmap,
        Png,
        Jpeg,
        SameAsSource = SameAsOriginal,
        Auto = SameAsOriginal,
        BMP = Bitmap,
        BitmapFile = Bitmap,
        PNG = Png,
        JPEG = Jpeg,
        JPG = Jpeg,
    }
}
