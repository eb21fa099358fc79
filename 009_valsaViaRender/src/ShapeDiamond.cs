/*
 * Builds a diamond whose four corners are the midpoints of the box edges. ShapeRegularPolygon
 * calls ConstructOutlinePoints each time the box changes. The two clone methods rebuild a copy
 * from the same box and the copied common data.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeDiamond : ShapeRegularPolygon
    {
        public ShapeDiamond()
        {
            _type = ShapeType.Diamond;
        }

        /// <summary>
        /// Example: r = (10, 20, 40, 60) gives top (30, 20), right (50, 50), bottom (30, 80) and
        /// left (10, 50). That runs clockwise on screen, as the base class expects.
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }
            pts.Clear();
            pts.Add(new PointF(r.X + r.Width / 2, r.Y));                 // Top.
            pts.Add(new PointF(r.Right, r.Y + r.Height / 2));            // Right.
            pts.Add(new PointF(r.X + r.Width / 2, r.Bottom));            // Bottom.
            pts.Add(new PointF(r.Left, r.Y + r.Height / 2));             // Left.
        }

        public override object Clone()
        {
            ShapeDiamond s = new ShapeDiamond();
            s.Extent = _rect;
            s.CopyCommonDataFrom(this);
            // The Extent setter above already built round-corner points, but with the new shape's
            // default settings. They are rebuilt here once the common data has been copied.
            s.UpdateRoundCornerPoints();
            return s;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeDiamond s = new ShapeDiamond();
            s.Extent = _rect;
            s.CopyCommonDataWithoutEffectFrom(this);
            return s;
        }
    }
}
