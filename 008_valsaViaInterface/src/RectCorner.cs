namespace valsaVia.Interface
{
    /// <summary>
    /// Values of RectCorner; the first member (0) is the default. Members that several callers name
    /// differently share one value.
    /// </summary>
    public enum RectCorner
    {
        TopLeft,
        TopRight,
        BottomRight,
        BottomLeft,
        LeftTop = TopLeft,
        UpLeft = TopLeft,
        RightTop = TopRight,
        UpRight = TopRight,
        RightBottom = BottomRight,
        LeftBottom = BottomLeft,
    }
}
