namespace valsaVia.Interface
{
    /// <summary>
    /// Values of PrimaryBasePosition; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum PrimaryBasePosition
    {
        Bottom,
        Top,
        Left,
        Right,
        Low = Bottom,
    }
}
