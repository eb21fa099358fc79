namespace valsaVia.Interface
{
    /// <summary>
    /// Where a shape's label goes relative to its line, bar or arc. The names the editor dialogs
    /// offer (UCTextPosition) are the members; the names the shapes' drawing code uses for the same
    /// places are aliases of them (e.g. a linear dimension's Above is Top, a scale bar's OutLeft is
    /// Left, a leader line's UpCenter is Top).
    /// </summary>
    public enum TextPositionType
    {
        Auto,
        Center,
        Left,
        Top,
        Right,
        Bottom,
        CenterVertical,
        ArcInside,
        ArcOutside,
        ArcStart,
        ArcEnd,
        InnerEnd,
        Automatic = Auto,
        Above = Top,
        Below = Bottom,
        OutLeft = Left,
        OutTop = Top,
        OutRight = Right,
        LeftUpper = Left,
        RightUpper = Top,
        RightLower = Right,
        LeftLower = Bottom,
        AtMiddle = Left,
        DownCenter = Right,
        UpCenter = Top,
        AtEnd = Bottom,
        AtStart = CenterVertical,
        InnerArc = ArcInside,
        Angular = ArcOutside,
    }
}
