/*
 * Sets an outline's type, and sometimes its thickness, from the property that changed last or from
 * whether its line style holds data. A line style with data always means ImageStyle. Otherwise a
 * color or its absence picks Color or NoLine. A null settings object is ignored by every method.
 */
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Controls
{
    class OutlineSettingsHelper
    {
        public static void UpdateOutlineSettings(OutlineSettings data, ShapeElementaryPropertyType lastChangedProperty, ColorData color)
        {
            if (data == null)
            {
                return;
            }

            // Only these three property kinds touch the outline; any other value leaves data
            // unchanged.
            switch (lastChangedProperty)
            {
                case ShapeElementaryPropertyType.ImageSource:
                    data.OutlineType = OutlineType.Color;
                    break;
                case ShapeElementaryPropertyType.PenColor:
                    // A pen color that is null or has no color turns the outline off rather than
                    // keeping it as Color.
                    data.OutlineType = color != null && color.HasColor ? OutlineType.Color : OutlineType.NoLine;
                    break;
                case ShapeElementaryPropertyType.LineStyle:
                    UpdateSettingsWithLineStyle(data);
                    break;
            }
        }

        public static void DetermineLineType(OutlineSettings data, bool hasColor)
        {
            if (data == null)
            {
                return;
            }

            // The line style takes precedence: hasColor is consulted only when the style has no
            // data.
            if (data.LineStyle.HasData)
            {
                data.OutlineType = OutlineType.ImageStyle;
            }
            else
            {
                data.OutlineType = hasColor ? OutlineType.Color : OutlineType.NoLine;
            }
        }

        public static void UpdateSettingsWithLineStyle(OutlineSettings data)
        {
            if (data == null)
            {
                return;
            }

            if (data.LineStyle.HasData)
            {
                data.OutlineType = OutlineType.ImageStyle;
                // Thickness is overwritten with the value LineStyleHelper derives from the style,
                // replacing whatever thickness was set before.
                data.Thickness = LineStyleHelper.GetMaxLineThickness(data.LineStyle);
            }
            else
            {
                // Unlike DetermineLineType, an empty style falls back to Color without checking
                // whether any color exists.
                data.OutlineType = OutlineType.Color;
            }
        }
    }
}
