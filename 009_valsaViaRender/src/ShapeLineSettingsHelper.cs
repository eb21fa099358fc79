/*
 * Counts how many stroked line layers an outline draws, either from one OutlineSettings or as the
 * largest count over every shape that ShapeTraverse.ProcessShape hands to its callback. IsTopLayer
 * uses that count to tell whether an index counted from the bottom is the topmost layer.
 */
using valsaVia.Interface;

namespace valsaVia.Render
{
    public static class ShapeLineSettingsHelper
    {
        public static int TotalLineLayers(OutlineSettings settings)
        {
            if (settings == null)
            {
                return 0;
            }

            int total = 0;

            OutlineType outlineType = settings.OutlineType;
            // Any OutlineType not listed below leaves the count at 0.
            switch (outlineType)
            {
                case OutlineType.None:
                    total = 0;

                    break;
                case OutlineType.Solid:
                    total = 1;

                    break;
                case OutlineType.SimpleVariant:
                    LineStyle lineStyle = settings.LineStyle;
                    if (lineStyle != null && lineStyle.HasData)
                    {
                        // Each item of the line style counts as one layer.
                        total = lineStyle.ItemCount;
                    }
                    else
                    {
                        total = 1;  // make sure it has at least one line
                    }
                    break;
            }

            return total;
        }

        public static bool IsTopLayer(OutlineSettings settings, int indexFromBottom)
        {
            int total = TotalLineLayers(settings);
            // With 0 layers only -1 matches; with 3 layers the top layer is index 2.
            return indexFromBottom == total - 1;
        }

        public static int TotalLineLayers(IShape shape)
        {
            if (shape == null)
            {
                return 0;
            }

            int total = 0;

            // Example: a group whose members have a Solid outline (1) and a three-item
            // SimpleVariant outline (3) yields 3; null members are skipped.
            ShapeTraverse.ProcessShape(shape, (simpleShape) =>
            {
                if (simpleShape != null)
                {
                    int temp = TotalLineLayers(simpleShape.StyleSettings.LineSettings);
                    if (temp > total)
                    {
                        total = temp;
                    }
                }
                
            });

            return total;
        }
    }
}
