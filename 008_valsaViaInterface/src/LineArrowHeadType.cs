namespace valsaVia.Interface
{
    /// <summary>
    /// Values of LineArrowHeadType; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum LineArrowHeadType
    {
        None,
        StartType,
        EndType,
        Unknown = None,
    }
}
