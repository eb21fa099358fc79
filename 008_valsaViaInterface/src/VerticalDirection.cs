namespace valsaVia.Interface
{
    /// <summary>
    /// Which way a shape (triangle, pentagon) points; Up (0) is the default. A creator's TopToDown
    /// (dragged downwards, the usual way) keeps the default, DownToTop flips it. Members that
    /// several callers name differently share one value.
    /// </summary>
    public enum VerticalDirection
    {
        Up,
        Down,
        Top = Up,
        Upward = Up,
        TopToDown = Up,
        Bottom = Down,
        DownToTop = Down,
    }
}
