/*
 * Sides of a box numbered clockwise from Left at 0; the other names are aliases of these four.
 */
namespace valsaVia.Interface
{
    public enum BoxSide
    {        
        Left = 0,
        Top,
        Right,
        Bottom,
        BOTTOM = Bottom,
        BottomSide = Bottom,
        Down = Bottom,
        LEFT = Left,
        LeftSide = Left,
        RightSide = Right,
        TopSide = Top,
        Up = Top,
    }
}
