using System;
using System.Drawing;

namespace valsaVia.Domain
{
    /// <summary>
    /// Shared defaults for zoom, colours, font, line width and toolbar ids; the zoom values are
    /// multipliers where 1.0 means 100%.
    /// </summary>
    class AppConstants
    {
        /// <summary>
        /// Static fields rather than constants because Color is not a compile-time constant; being
        /// writable, any assignment changes the default for every later reader.
        /// </summary>
        public static Color DefaultForegroundColor = Color.Black;
        public static Color DefaultBackgroundColor = Color.White;
        /// <summary>
        /// Zoom Value For Zoom Out(Default : 50%).
        /// </summary>
        public const double DefaultZoomOutFactor = 0.5;
        /// <summary>
        /// Zoom Value For Zoom In(Default : 200%).
        /// </summary>
        public const double DefaultZoomInFactor = 2.0;
        /// <summary>
        /// Zoom Value For Increase via keypress (Default : 120%).
        /// </summary>
        public const double IncreaseZoomInFactor = 1.2;
        /// <summary>
        ///  Zoom Value For Decrease via keypress (Default : 80%).
        /// </summary>
        public const double DecreaseZoomInFactor = 0.8;
        /// <summary>
        /// Maximum Zoom Factor(Default : 10000%).
        /// </summary>
        public const double MaxZoomInFactor = 100.0;
        /// <summary>
        /// Minimum Zoom Factor(Default : 1%).
        /// </summary> 
        public const double MinZoomInFactor = 0.01;

        public const Int32 DefaultDecimalForFileSize = 1;

        /// <summary>
        /// Marks that no toolbar button is selected, kept apart from the real ids which start at 0.
        /// </summary>
        public const Int32 ButtonNone = -1;
        public const Int32 ButtonArrow = 0;
        public const Int32 ButtonZoomIn = 1;

        public const string DefaultFontName = "Arial";
        public const Int32 DefaultFontSize = 8;
        public const Int32 DefaultLineWidth =1;

        /// <summary>
        /// Placeholder text for the current location inside a path setting.
        /// </summary>
        public const string PathSymbolic_Current = "$(Current)";
    }
}
