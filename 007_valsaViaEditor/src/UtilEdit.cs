/*
 * Snaps a line's end point level or upright, along whichever axis the line already spans more.
 */
using System;
using valsaVia.Render;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editing utilities.
    /// </summary>
    public static class UtilEdit
    {
        /// <summary>
        /// Make points vertical/horizontal.
        /// </summary>
        public static void ConstrainHorizontalVertialLine(
            float xFrom, float yFrom, ref float xTo, ref float yTo)
        {
            float xDif = Math.Abs(xFrom - xTo);
            float yDif = Math.Abs(yFrom - yTo);
            // From (0,0) to (10,3): 10 > 3, so yTo becomes 0; on a tie, xTo takes xFrom.
            if (xDif > yDif)
                yTo = yFrom;
            else
                xTo = xFrom;
        }
    }
}
