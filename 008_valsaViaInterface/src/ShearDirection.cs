namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ShearDirection; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum ShearDirection
    {
        TopShiftToRight,
        TopShiftToLeft,
        Right = TopShiftToRight,
        Left = TopShiftToLeft,
    }
}
