using System.Linq;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// A color replacer. Perform color replacement from original to new.
    /// </summary>
    public class ColorReplacer
    {
        private ColorRangeTester[] _testers;
        private Color[] _newColors;
        private Color[] _orgColors;
        private int _count;

        /// <summary>
        /// Initializes a new instance of the ColorReplacer class.
        /// </summary>
        /// <param name="data">Specific the target data.</param>
        public ColorReplacer(ColorReplacementSettings data)
        {
            // Null settings give zero entries, so SubstituteColor never touches the arrays that
            // were not allocated.
            _count = (data == null) ? 0 : data.Count;
            if (_count > 0)
            {
                _testers = new ColorRangeTester[_count];
                _newColors = new Color[_count];
                _orgColors = new Color[_count];
                int index = 0;
                // Items must yield exactly Count entries; more would overrun the arrays.
                foreach (ColorReplacementItem item in data.Items)
                {
                    // Every entry shares the same matching tolerance.
                    _testers[index] = new ColorRangeTester(SimpleColor.ToDotNetColor(item.OriginalColor),
                        data.ColorMatchingTolerance);
                    _newColors[index] = SimpleColor.ToDotNetColor(item.NewColor);
                    _orgColors[index] = SimpleColor.ToDotNetColor(item.OriginalColor);
                    index++;
                }
            }
        }

        /// <summary>
        /// Substitue color item if this color is in color range.
        /// </summary>
        /// <param name="cr">The color would be substitued.</param>
        /// <returns>Return true if color is substituted.</returns>
        public bool SubstituteColor(ref Color cr)
        {
            bool Changed = false;
            for (int i = 0; i < _count; i++)
            {
                // The first matching entry wins, so the entry order decides which one applies when
                // ranges overlap.
                if (_testers[i].IsInRange(cr))
                {
                    int R = CalcSubsitute(cr.R, _newColors[i].R, _orgColors[i].R);
                    int G = CalcSubsitute(cr.G, _newColors[i].G, _orgColors[i].G);
                    int B = CalcSubsitute(cr.B, _newColors[i].B, _orgColors[i].B);
                    // Alpha always comes from the new colour, never from the source pixel.
                    int A = _newColors[i].A;
                    cr = Color.FromArgb(A, R, G, B);
                    Changed = true;
                    break;
                }
            }
            return Changed;
        }

        private int CalcSubsitute(int srcValue, int newValue, int orginalValue)
        {
            // Each channel keeps its offset from the original colour. Source 200, original 180 and
            // new 100 give 120, and results are clamped to 0..255.
            int i = srcValue - orginalValue + newValue;
            UtilValueRange.ClampInt(ref i, 0, 255);
            return i;
        }
    }
}
