/*
 * Checks whether a colour lies within a per-channel band around a reference colour. The
 * constructor turns a percentage tolerance into an absolute 0–255 offset and stores a clamped min
 * and max for R, G and B. IsInRange then requires all three channels to fall inside their bands,
 * bounds included.
 */
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ColorRangeTester {
        private int[] _baseValues;
        private int[] _minValues;
        private int[] _maxValues;

        public ColorRangeTester(Color filterColor, int tolerancePercentage) {
            _baseValues = new int[3];
            _baseValues[0] = filterColor.R;
            _baseValues[1] = filterColor.G;
            _baseValues[2] = filterColor.B;

            // Rounds the percentage of 255 to the nearest integer, e.g. 10% gives 25.5 + 0.5 = 26.
            int tolerance = (int)((tolerancePercentage / 100.0) * 255.0 + 0.5);

            _minValues = new int[3];
            for (int i = 0; i < 3; ++i) {
                // With base 10 and tolerance 26 the minimum would be -16, so clamping gives 0 and
                // the maximum is 36.
                _minValues[i] = CalcMinValue(_baseValues[i], tolerance);
            }

            _maxValues = new int[3];
            for (int i = 0; i < 3; ++i) {
                _maxValues[i] = CalcMaxValue(_baseValues[i], tolerance);
            }
        }

        private int CalcMinValue(int baseValue, int tolerance) {
            int minValue = baseValue - tolerance;
            UtilValueRange.ClampInt(ref minValue, 0, 255);
            return minValue;
        }

        private int CalcMaxValue(int baseValue, int tolerance) {
            int maxValue = baseValue + tolerance;
            UtilValueRange.ClampInt(ref maxValue, 0, 255);
            return maxValue;
        }

        public bool IsInRange(Color cr) {
            return (cr.R >= _minValues[0] && cr.R <= _maxValues[0])
                 && (cr.G >= _minValues[1] && cr.G <= _maxValues[1])
                 && (cr.B >= _minValues[2] && cr.B <= _maxValues[2]);
        }
    }
}
