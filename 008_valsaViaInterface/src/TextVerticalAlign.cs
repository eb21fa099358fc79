namespace valsaVia.Interface
{
    /// <summary>
    /// Values of TextVerticalAlign; the first member (0) is the default. Members that several
    /// callers name differently share one value.
    /// </summary>
    public enum TextVerticalAlign
    {
        Top,
        Middle,
        Bottom,
        Center = Middle,
    }
}
