/*
 * Toolbar button categories numbered from Select at 0, with Unknown as -1; each name ending in
 * Category aliases a plain member, though ArrowCategory maps to BlockArrow.
 */
namespace valsaVia.Interface
{
    public enum ButtonCategoryType
    {
        Unknown = -1,
        Select,
        Vertex,
        Zoom,
        Pan,
        Text,
        Line,
        Stamps,
        Polygon,
        Rectangle,
        Oval,
        CalloutBox,
        Dimension,
        Image,
        BlockArrow,
        RegularPolygon,
        FilterTool,
        Extended,
        BezierCurve,
        Dialog,
        /// <summary>
        /// Plain members take values by position, so inserting one before Dialog shifts the value
        /// of every member after it.
        /// </summary>
        ArrowCategory = BlockArrow,
        BezierCurveCategory = BezierCurve,
        CalloutBoxCategory = CalloutBox,
        DimensionCategory = Dimension,
        ExtendedButtonCategory = Extended,
        ImageCategory = Image,
        LineCategory = Line,
        OvalCategory = Oval,
        PanCategory = Pan,
        PolygonCategory = Polygon,
        RectangleCategory = Rectangle,
        RegularPolygonCategory = RegularPolygon,
        SelectCategory = Select,
        TextCategory = Text,
        ZoomCategory = Zoom,
    }
}
