/*
 * Eight directions numbered clockwise from Left at 0, with None as -1; the compass, abbreviated
 * and up/down names are aliases of these.
 */
namespace valsaVia.Interface
{
    public enum EightWayDirection
    {
        None = -1,
        Left,
        LeftTop,
        Top,
        RightTop,
        Right,
        RightBottom,
        Bottom,
        LeftBottom,
        /// <summary>
        /// North aliases Top, so the compass names follow the on-screen meaning of each direction.
        /// </summary>
        West = Left,
        NorthWest = LeftTop,
        North = Top,
        NorthEast = RightTop,
        East = Right,
        SouthEast = RightBottom,
        South = Bottom,
        SouthWest = LeftBottom,
        NW = LeftTop,
        NE = RightTop,
        SE = RightBottom,
        SW = LeftBottom,
        UpLeft = LeftTop,
        UpRight = RightTop,
        DownLeft = LeftBottom,
        DownRight = RightBottom,
        /// <summary>
        /// Both word orders are covered: LeftUp and UpLeft hold the same value.
        /// </summary>
        LeftUp = LeftTop,
        RightUp = RightTop,
        LeftDown = LeftBottom,
        RightDown = RightBottom,
    }
}
