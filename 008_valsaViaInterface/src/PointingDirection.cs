namespace valsaVia.Interface
{
    /// <summary>
    /// Values of PointingDirection; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum PointingDirection
    {
        Right,
        Down,
        Left,
        Up,
        TheEnd,
    }
}
