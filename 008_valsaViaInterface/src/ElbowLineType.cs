/*
 * Which leg an elbow line takes first; Horizontal, at 0, is the default value.
 */
using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Elbow Line Type
    /// </summary>
    public enum ElbowLineType
    {
        Horizontal = 0,
        Vertical,
        HORIZONTAL = Horizontal,
        HorizontalFirst = Horizontal,
        VERTICAL = Vertical,
        VerticalFirst = Vertical,
    }
}
