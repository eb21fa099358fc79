namespace valsaVia.Interface
{
    /// <summary>
    /// Values of NumeralType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum NumeralType
    {
        None,
        NONE = None,
        VentNone = None,
        Normal,
        Numerical = Normal,
        ARABIC = Normal,
        Roman,
        Alphabetic,
        Chinese,
        SimplifiedChinese = Chinese,
    }
}
