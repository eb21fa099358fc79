namespace valsaVia.Interface
{
    /// <summary>
    /// Values of VerticalDirection; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum VerticalDirection
    {
        Up,
        Top = Up,
        Upward = Up,
        DownToTop = Up,
        Down,
        Bottom = Down,
        TopToDown = Down,
    }
}
