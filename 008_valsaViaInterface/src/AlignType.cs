/*
 * Three alignment modes with values 0 to 2; every other name is an alias sharing one of those
 * values.
 */
namespace valsaVia.Interface
{
    public enum AlignType
    {
        Center,
        LeftTop,
        Offset,
        CENTER = Center,
        Centered = Center,
        HorizontalCenterVerticalCenter = Center,
        LEFT_TOP = LeftTop,
        TopLeft = LeftTop,
        Customized = Offset,
        KeepAspectRatioOfOriginalImage = Offset,
    }
}
