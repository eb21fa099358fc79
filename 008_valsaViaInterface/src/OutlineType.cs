namespace valsaVia.Interface
{
    /// <summary>
    /// Values of OutlineType; the first member (0) is the default. Members that several callers
    /// name differently share one value.
    /// </summary>
    public enum OutlineType
    {
        None,
        Color,
        LineStyle,
        EmbeddedImage,
        NONE = None,
        NoLine = None,
        NoOutline = None,
        Undefined = None,
        otDefault = None,
        Solid = Color,
        SolidLine = Color,
        Plain = Color,
        Simple = Color,
        NormalLine = Color,
        Outline = Color,
        otCustom = Color,
        Line = LineStyle,
        Style = LineStyle,
        ImageStyle = LineStyle,
        Graduated = LineStyle,
        SimpleVariant = LineStyle,
    }
}
