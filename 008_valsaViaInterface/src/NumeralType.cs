namespace valsaVia.Interface
{
    /// <summary>
    /// Values of NumeralType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum NumeralType
    {
        None,
        Normal,
        Roman,
        Alphabetic,
        Chinese,
        NONE = None,
        VentNone = None,
        Numerical = Normal,
        ARABIC = Normal,
        SimplifiedChinese = Chinese,
    }
}
