namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TextRightToLeft; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum TextRightToLeft
    {
        Unknown,
        None = Unknown,
        Auto = Unknown,
        No,
        NotRightToLeft = No,
        OFF = No,
        Yes,
        RightToLeft = Yes,
    }
}
