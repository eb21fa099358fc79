/*
 * A 32-point star that only sets the side count, minor radius and type on ShapeStarPolygon, which
 * builds the outline. Cloning copies the box and minor radius, then the common data.
 */
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 32 point star.
    /// </summary>
    public class ShapeStar32Polygon : ShapeStarPolygon
    {
        public ShapeStar32Polygon()
        {
            _nSides = 32;
            _minorRadius = 0.8;
            _type = ShapeType.StarPolygon32;
        }

        public override object Clone()
        {
            ShapeStar32Polygon s = new ShapeStar32Polygon();
            s.Extent = _rect;
            s.MinorRadius = _minorRadius;
            s.CopyCommonDataFrom(this);
            // Round-corner points are rebuilt last, after the common data has been copied into the
            // clone.
            s.UpdateRoundCornerPoints();
            return s;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeStar32Polygon s = new ShapeStar32Polygon();
            s.Extent = _rect;
            s.MinorRadius = _minorRadius;
            s.CopyCommonDataWithoutEffectFrom(this);
            return s;
        }
    }
}
