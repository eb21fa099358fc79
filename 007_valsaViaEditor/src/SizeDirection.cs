namespace valsaVia.Editor
{
    /// <summary>
    /// Direction of a resize handle, clockwise from the top; SizeCursorController uses the value as
    /// an index and turns it by the shape's rotation. Members that several callers name differently
    /// share one value.
    /// </summary>
    public enum SizeDirection
    {
        Top = 0,
        North = Top,
        TopRight = 1,
        NorthEast = TopRight,
        Right = 2,
        East = Right,
        BottomRight = 3,
        SouthEast = BottomRight,
        Bottom = 4,
        South = Bottom,
        BottomLeft = 5,
        SouthWest = BottomLeft,
        Left = 6,
        West = Left,
        TopLeft = 7,
        NorthWest = TopLeft
    }
}
