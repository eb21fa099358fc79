namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ScreenCaptureDestination; the first member (0) is the default. Members that
    /// several callers name differently share one value.
    /// </summary>
    public enum ScreenCaptureDestination
    {
        Editor,
    }
}
