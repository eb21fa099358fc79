/*
 * Sorts jagged edge types into two groups, wave shapes and irregular patterns, and maps them to a
 * wave pattern type or to a pattern name. JaggedLineManager uses the two checks to pick which
 * manager builds the points. A type that fits neither group answers false to both checks.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 不规则折线工具
    /// </summary>
    public class JaggedLineHelper
    {
        /// <summary>
        /// 判断一个不规则折线是否为波形
        /// </summary>
        /// <param name="type">不规则折线类型</param>
        /// <returns></returns>
        public static bool IsWavyLine(JaggedEdgeType type)
        {
            // Six types count as waves; every other value, including the irregular ones, gives
            // false.
            bool result = false;
            switch (type)
            {
                case JaggedEdgeType.Square:
                case JaggedEdgeType.Sine:
                case JaggedEdgeType.Triangle:
                case JaggedEdgeType.UpperSawTooth:
                case JaggedEdgeType.LowerSawTooth:
                case JaggedEdgeType.Arc:
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// 判断一个不规则折线是否不规则
        /// </summary>
        /// <param name="type">不规则折线类型</param>
        /// <returns></returns>
        public static bool IsIrregularLine(JaggedEdgeType type)
        {
            // Only the three listed patterns count as irregular; wave types give false.
            bool result = false;
            switch (type)
            {
                case JaggedEdgeType.IrregularLine1:
                case JaggedEdgeType.IrregularLine2:
                case JaggedEdgeType.SlashLine:
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// 不规则折线类型转换为波形类型
        /// </summary>
        /// <param name="type">不规则折线类型</param>
        /// <returns>波形类型</returns>
        public static WavePatternType JaggedEdgeTypeToWavePattern(JaggedEdgeType type)
        {
            // Sine is also the result for any type outside the wave group, so callers should check
            // IsWavyLine first if that matters.
            WavePatternType result = WavePatternType.Sine;
            switch (type)
            {
                case JaggedEdgeType.Sine:
                    result = WavePatternType.Sine;
                    break;
                case JaggedEdgeType.Square:
                    result = WavePatternType.Square;
                    break;
                case JaggedEdgeType.Triangle:
                    result = WavePatternType.Triangle;
                    break;
                // Upper saw tooth maps to the plain saw tooth and lower saw tooth to the reversed
                // one.
                case JaggedEdgeType.UpperSawTooth:
                    result = WavePatternType.SawTooth;
                    break;
                case JaggedEdgeType.LowerSawTooth:
                    result = WavePatternType.ReverseSawTooth;
                    break;
                case JaggedEdgeType.Arc:
                    result = WavePatternType.Arc;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 不规则折线类型转换为字符串描述类型
        /// </summary>
        /// <param name="type">不规则折线类型</param>
        /// <returns>波形类型</returns>
        public static string GetIrregularLinePatternName(JaggedEdgeType type)
        {
            // Any type other than the three irregular ones gives an empty name.
            string result = string.Empty;
            switch (type)
            {
                case JaggedEdgeType.IrregularLine1:
                    result = "IrregularLine1";
                    break;
                case JaggedEdgeType.IrregularLine2:
                    result = "IrregularLine2";
                    break;
                case JaggedEdgeType.SlashLine:
                    result = "SlashLine";
                    break;
            }
            return result;
        }
    }
}
