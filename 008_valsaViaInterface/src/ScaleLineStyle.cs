namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ScaleLineStyle; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum ScaleLineStyle
    {
        Solid,
        TopLine,
        BottomLine,
        Mid = Solid,
        Up = TopLine,
        Down = BottomLine,
    }
}
