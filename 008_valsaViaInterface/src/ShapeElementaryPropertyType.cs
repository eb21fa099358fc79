/*
 * Lists the single shape properties, from fill and line through font to block-text layout, that a
 * property value or change can name, with None (0) as the default.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// Values of ShapeElementaryPropertyType; the first member (0) is the default. Members that
    /// several callers name differently share one value.
    /// </summary>
    public enum ShapeElementaryPropertyType
    {
        None,
        FillColor,
        FillImage,
        LineColor,
        LineImage,
        LineStyle,
        LineThickness,
        LineDash,
        LineStartArrow,
        LineEndArrow,
        LineBothArrow,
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
        /// <summary>
        /// Each alias equals its target, so a switch may use only one name of each pair as a case
        /// label, and Enum.ToString on a shared value may print either name.
        /// </summary>
        NONE = None,
        Unknown = None,
        FILLSETTINGS = FillColor,
        FILLIMAGESETTINGS = FillImage,
        PenColor = LineColor,
        ImageSource = LineImage,
        StartArrowHeadDataChanged = LineStartArrow,
        EndArrowHeadDataChanged = LineEndArrow,
        AllArrowHeadDataChanged = LineBothArrow,
    }
}
