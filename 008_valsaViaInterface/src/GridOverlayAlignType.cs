/*
 * Grid overlay anchor, corners clockwise from LeftTop at 0, then centre variants.
 */
namespace valsaVia.Interface
{
    public enum GridOverlayAlignType
    {
        LeftTop = 0,
        RightTop,        
        RightBottom,
        LeftBottom,        
        Center,
        CenterOnCrossing,
    }
}
