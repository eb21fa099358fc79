/*
 * Maps a resize handle's compass position to a two-headed sizing cursor. Opposite corners share
 * one diagonal cursor and opposite edges share one straight cursor.
 */
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ControlPointCursor
    {
        public static CursorType GetCursorTypeForControlPoint(ControlPointType type)
        {
            // Stays Default for any control point type the switch does not list.
            CursorType cursorType = CursorType.Default;

            switch (type)
            {
                case ControlPointType.NW:
                case ControlPointType.SE:
                    cursorType = CursorType.SizeNWSE;
                    break;

                case ControlPointType.N:
                case ControlPointType.S:
                    cursorType = CursorType.SizeNS;
                    break;

                case ControlPointType.NE:
                case ControlPointType.SW:
                    cursorType = CursorType.SizeNESW;
                    break;

                case ControlPointType.W:
                case ControlPointType.E:
                    cursorType = CursorType.SizeWE;
                    break;
            }

            return cursorType;

        }
    }
}
