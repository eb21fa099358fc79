/*
 * Holds one process-wide FormatPainterData plus a flag telling whether it holds usable values. The
 * stored object is created once and never replaced. SetData fills it through CopyFrom and Reset
 * clears it, so a reference obtained from Data stays current.
 */
using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Storing shared data for FormatPainter
    /// </summary>
    public static class FormatPainterDataContainer {
        private static bool _hasData;
        private static FormatPainterData _data;

        static FormatPainterDataContainer() {
            _data = new FormatPainterData();
        }

        /// <summary>
        /// Rest all data
        /// </summary>
        public static void Reset() {
            _hasData = false;
            _data.Reset();
        }

        public static void SetData(FormatPainterData data) {
            // A null argument leaves both the data and HasData unchanged.
            if (null != data) {
                _data.CopyFrom(data);
                _hasData = true;
            }
        }

        public static void SetData(StyleSettings style, BlockText blockText) {
            // Needs both parts; if either is null, nothing is stored.
            if (null != style && null != blockText) {
                _data.StyleSettings.CopyFrom(style);
                _data.BlockText.CopyFrom(blockText);
                _hasData = true;
            }
        }

        /// <summary>
        /// Does container has valid data
        /// </summary>
        public static bool HasData {
            get { return _hasData; }
        }

        /// <summary>
        /// Shared data object
        /// </summary>
        public static FormatPainterData Data {
            get { return _data; }
        }
    }
}
