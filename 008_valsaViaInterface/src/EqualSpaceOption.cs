/*
 * Equal-spacing directions; None is -1, and the remaining names alias HorizontalEqual or
 * VerticalEqual.
 */
namespace valsaVia.Interface
{
    public enum EqualSpaceOption
    {
        None = -1,
        HorizontalEqual,
        VerticalEqual,
        EqualSpaceHorizontal = HorizontalEqual,
        MakeEqualHorizontalSpace = HorizontalEqual,
        EqualSpaceVertical = VerticalEqual,
        MakeEqualVerticalSpace = VerticalEqual,
    }
}
