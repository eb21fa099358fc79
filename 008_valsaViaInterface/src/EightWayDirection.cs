namespace valsaVia.Interface
{
    public enum EightWayDirection
    {
        /// <summary>
        /// None is -1; directions run clockwise from Left at 0.
        /// </summary>
        None = -1,
        Left,
        LeftTop,
        Top,
        RightTop,
        Right,
        RightBottom,
        Bottom,
        LeftBottom,
    }
}
