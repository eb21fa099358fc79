/*
 * Lists arrow-head combinations; Unknown is -1, so None is zero.
 */
namespace valsaVia.Controls
{
	internal enum CompoundArrowHeadType { Unknown = -1, None, SolidArrowStart, SolidArrowEnd, SolidArrowBoth, OpenArrowStart, OpenArrowEnd, OpenArrowBoth, CircleSolidArrow, CircleOpenArrow };
}
