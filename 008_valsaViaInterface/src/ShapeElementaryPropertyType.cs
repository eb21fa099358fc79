namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ShapeElementaryPropertyType; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum ShapeElementaryPropertyType
    {
        None,
        NONE = None,
        Unknown = None,
        FillColor,
        FILLSETTINGS = FillColor,
        FillImage,
        FILLIMAGESETTINGS = FillImage,
        LineColor,
        PenColor = LineColor,
        LineImage,
        ImageSource = LineImage,
        LineStyle,
        LineThickness,
        LineDash,
        LineStartArrow,
        StartArrowHeadDataChanged = LineStartArrow,
        LineEndArrow,
        EndArrowHeadDataChanged = LineEndArrow,
        LineBothArrow,
        AllArrowHeadDataChanged = LineBothArrow,
        FontName,
        FontSize,
        FontStyle,
        FontColor,
        BlockText,
        BlockTextHAlignment,
        BlockTextVAlignment,
        BlockTextMargin,
        BlockTextLineSpacing,
        BlockTextFirstLineIndent,
        BlockTextBulletList,
        BlockTextNumberList,
    }
}
