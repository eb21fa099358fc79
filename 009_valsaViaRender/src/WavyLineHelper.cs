/*
 * Classifies wave patterns as one-sided or two-sided and decides on which side of a line a wavy
 * edge shows waves.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 波浪线的辅助类.
    /// </summary>
    public class WavyLineHelper
    {
        /// <summary>
        /// 是否单侧波浪线.
        /// </summary>
        /// <param name="pattern">波浪线模式.</param>
        /// <returns>返回检测的结果.</returns>
        public static bool IsSingleSideWavyLine(WavePatternType pattern)
        {
            bool result = false;

            // Only these two patterns are single-sided; IsDoubleSideWavyLine treats every other
            // value as double-sided.
            if (pattern == WavePatternType.WAVE_SINGLE_WHOLE ||
                pattern == WavePatternType.WAVE_SINGLE_HALF)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 是否双侧波浪线.
        /// </summary>
        /// <param name="pattern">波浪线模式.</param>
        /// <returns>返回检测的结果.</returns>
        public static bool IsDoubleSideWavyLine(WavePatternType pattern)
        {
            return !IsSingleSideWavyLine(pattern);
        }

        /// <summary>
        /// 指定的波浪线模式是否拥有左侧面的波浪.
        /// </summary>
        /// <param name="data">波浪线设置.</param>
        /// <returns>返回真或者假.</returns>
        public static bool HasLeftSideWave(WavyLineSettings data)
        {
            bool result = false;

            // Null settings or a height of zero or less mean no wave on either side. A
            // double-sided pattern always has both sides; a single-sided one shows on the left
            // unless VerticalFlip is set.
            if (data != null && data.Height > 0)
            {
                result = IsDoubleSideWavyLine(data.WavePattern) || !data.VerticalFlip;
            }
            return result;
        }

        /// <summary>
        /// 指定的波浪线模式是否拥有右侧面的波浪.
        /// </summary>
        /// <param name="data">波浪线设置.</param>
        /// <returns>返回真或者假.</returns>
        public static bool HasRightSideWave(WavyLineSettings data)
        {
            bool result = false;
            if (data != null && data.Height > 0)
            {
                // Mirror of the left test: a single-sided pattern shows on the right only when
                // flipped.
                result = IsDoubleSideWavyLine(data.WavePattern) || data.VerticalFlip;
            }
            return result;
        }
    }
}
