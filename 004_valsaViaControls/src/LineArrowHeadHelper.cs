/*
 * Reads and writes the size of a line arrow head's shape through ShapeHelper, returning false
 * instead of acting when the arrow head or its shape is null.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Controls;

internal class LineArrowHeadHelper
{
    public static bool GetShapeSize(LineArrowHead data, out SizeF sz)
    {
        bool hasShape = false;
        // On a false result, sz is left as the default 0x0 size.
        sz = default(SizeF);
        if (data != null && data.ArrowShape != null)
        {
            sz = ShapeHelper.GetShapeSize(data.ArrowShape);
            hasShape = true;
        }

        return hasShape;
    }

    public static bool SetShapeSize(LineArrowHead data, SizeF sz)
    {
        if (data == null || data.ArrowShape == null)
        {
            return false;
        }

        // Each dimension is capped on its own, so a 20000000 by 5 request is set as 10000000 by 5
        // with no aspect kept.
        if (sz.Width > 10000000f)
        {
            sz.Width = 10000000f;
        }

        if (sz.Height > 10000000f)
        {
            sz.Height = 10000000f;
        }

        ShapeHelper.SetShapeSize(data.ArrowShape, sz);
        return true;
    }
}
