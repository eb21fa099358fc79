namespace valsaVia.Interface
{
    /// <summary>
    /// Line endings of a scale bar, in the order of the settings dialog's list (both, left, right,
    /// open). Members that several callers name differently share one value.
    /// </summary>
    public enum ScaleLineEnding
    {
        BothEnds,
        OnlyLeftLine,
        OnlyRightLine,
        None,
        Both = BothEnds,
        ClosedBar = BothEnds,
    }
}
