using System.Collections.Generic;

namespace valsaVia.Controls
{
    /// <summary>
    /// The highlighter colours offered as swatches on the highlight settings page, as 0xRRGGBB
    /// ints: two rows of six, bright colours first.
    /// </summary>
    internal static class PredefinedHighlightColors
    {
        private static readonly int[] _colors =
        {
            0xFFFF00, 0x00FF00, 0x00FFFF, 0xFF00FF, 0x0000FF, 0xFF0000,
            0x808000, 0x008000, 0x008080, 0x800080, 0x000080, 0x800000
        };

        /// <summary>
        /// A new list on every call, so a caller may change it freely.
        /// </summary>
        public static List<int> GetColors()
        {
            return new List<int>(_colors);
        }
    }
}
