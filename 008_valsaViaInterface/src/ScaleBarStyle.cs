namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ScaleBarStyle; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum ScaleBarStyle
    {
        ScaleLine,
        SolidBar,
        Bar = SolidBar,
        Style_2 = SolidBar,
    }
}
