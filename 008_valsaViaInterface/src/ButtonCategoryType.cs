namespace valsaVia.Interface
{
    public enum ButtonCategoryType
    {
        /// <summary>
        /// Unknown is -1, so 0 maps to Select; do not reorder the entries if the values are stored.
        /// </summary>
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
    }
}
