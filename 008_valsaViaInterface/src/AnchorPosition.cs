/*
 * Nine anchor points plus None, which is 0 and so the default value; all remaining names alias
 * those nine.
 */
namespace valsaVia.Interface
{
    public enum AnchorPosition
    {
        None = 0,
        Center,
        LeftTop,
        Top,
        RightTop,
        Right,
        RightBottom,
        Bottom,
        LeftBottom,
        Left,
        /// <summary>
        /// These aliases put the vertical part first: BottomLeft equals LeftBottom and TopRight
        /// equals RightTop.
        /// </summary>
        BottomCenter = Bottom,
        BottomLeft = LeftBottom,
        BottomRight = RightBottom,
        MiddleLeft = Left,
        MiddleRight = Right,
        TopCenter = Top,
        TopLeft = LeftTop,
        TopRight = RightTop,
    }
}
