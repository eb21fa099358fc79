namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TextRightToLeft; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum TextRightToLeft
    {
        Unknown,
        No,
        Yes,
        None = Unknown,
        Auto = Unknown,
        NotRightToLeft = No,
        OFF = No,
        RightToLeft = Yes,
    }
}
