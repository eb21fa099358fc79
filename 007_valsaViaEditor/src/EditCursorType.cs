/*
 * Internal enum of thirteen cursor kinds, implicitly numbered from 0 for Default through 12 for
 * Painter, with no explicit values.
 */
namespace valsaVia.Editor
{
    internal enum EditCursorType
    {
        Default,
        Cross,
        SizeAll,
        SizeNS,
        SizeWE,
        SizeNWSE,
        SizeNESW,
        SelectPoint,
        Rotate,
        InputText,
        Delete,
        AddVertex,
        Painter
    }
}
