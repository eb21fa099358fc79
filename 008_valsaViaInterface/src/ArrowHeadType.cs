/*
 * Arrow-head styles; None is -1, so SolidArrow, at 0, is the default value.
 */
namespace valsaVia.Interface
{
    public enum ArrowHeadType
    {
        None = -1,
        SolidArrow,
        OpenArrow,
        Circle,
        Arrow = SolidArrow,
        SoildArrow = SolidArrow,
        ThinArrow = OpenArrow,
        Unknown = None,
    }
}
