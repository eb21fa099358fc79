namespace valsaVia.Interface
{
    /// <summary>
    /// Values of RectCorner; the first member (0) is the default. Members that several callers name differently share one value.
    /// </summary>
    public enum RectCorner
    {
        TopLeft,
        LeftTop = TopLeft,
        UpLeft = TopLeft,
        TopRight,
        RightTop = TopRight,
        UpRight = TopRight,
        BottomRight,
        RightBottom = BottomRight,
        BottomLeft,
        LeftBottom = BottomLeft,
    }
}
