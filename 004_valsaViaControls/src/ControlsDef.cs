/*
 * Shared static colors for title bars, one for normal state and one for disabled.
 */
using System.Drawing;

namespace valsaVia.Controls
{
    class ControlsDef
    {
        public static Color TitleBarNormalColor = Color.FromArgb(180, 207, 84);
        public static Color TitleBarDisabledColor = Color.LightGray;
    }
}
