namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ScaleLineEnding; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum ScaleLineEnding
    {
        None,
        BothEnds,
        Both = BothEnds,
        ClosedBar = BothEnds,
        OnlyLeftLine,
        OnlyRightLine,
    }
}
