namespace valsaVia.Interface
{
    /// <summary>
    /// Values of LineOrientation; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum LineOrientation
    {
        None,
        Horizontal,
        Vertical,
        NONE = None,
        HORIZONTAL = Horizontal,
        Horizon = Horizontal,
        VERTICAL = Vertical,
    }
}
