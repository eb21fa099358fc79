/*
 * Render-layer constants that extend valsaVia.Interface.Constants, giving default colours for
 * special shapes and default dimension, witness-line and callout values.
 */
namespace valsaVia.Render
{
	using System.Drawing;

	internal class Constants : valsaVia.Interface.Constants
    {
        /// <summary>
        /// The fill colour's first argument is its alpha, so it is drawn partly transparent. The
        /// line colour is opaque.
        /// </summary>
        public static Color SpecialShapeDefaultFillColor = Color.FromArgb(108, 254, 186, 10);
        public static Color SpecialShapeDefaultLineColor = Color.FromArgb(254, 80, 0);
        public const int DefaultDecimalForLength = 2;
        public const int DefaultDecimalForAngle = 2;
        public const int DefaultDimensionArrowHeadHeightFactor = 3;
        public const int DefaultDimensionArrowHeadWidthFactor = 5;
        public const double DefaultWitnessLineLength = 8.0;
        public const double DefaultWitnessLineAngle = 90.0;

        public const double DefaultCalloutTipSize = -20;
        public const double DefaultTipBasePosition = -1;
        public const double DefaultConeAngleForTipBase = -1;
    }
}
