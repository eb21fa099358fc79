/*
 * Builds the outline of a notched block arrow in four directions and computes its area. Each
 * ConstructOutlinePoints method clears the list and lays out seven points: the shaft, the head
 * corners and the tip. It then appends an eighth point at a V-shaped notch in the shaft's back
 * edge. Shaft thickness is _baseWidth times the cross size and head length is _headWidth times the
 * length along the arrow, so both act as fractions of the rectangle. Clone copies the rectangle,
 * widths, direction and common data, then rebuilds the outline; CloneWithoutEffectResources does
 * neither the effect copy nor the rebuild.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeNotchedArrow : ShapeBlockArrow
    {
        public ShapeNotchedArrow()
        {
            this._type = ShapeType.NotchedArrow;
            _direction = ArrowDirection.Right;
        }

        public ShapeNotchedArrow(ArrowDirection direction)
        {
            this._type = ShapeType.NotchedArrow;
            _direction = direction;
        }

        public override object Clone()
        {
            ShapeNotchedArrow shape = new ShapeNotchedArrow();
            shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
            shape.BaseWidth = _baseWidth;
            shape.HeadWidth = _headWidth;
            shape.Direction = _direction;
            shape.CopyCommonDataFrom(this);
            // The rebuild runs last, after the rectangle, widths and direction are all set, so the
            // outline reflects them.
            shape.UpdateOutlinePoints();
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeNotchedArrow shape = new ShapeNotchedArrow();
            shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
            shape.BaseWidth = _baseWidth;
            shape.HeadWidth = _headWidth;
            shape.Direction = _direction;
            // Unlike Clone, this does not call UpdateOutlinePoints.
            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }

        protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            double x1 = r.Left, y1 = r.Top, x2 = r.Right, y2 = r.Bottom;
            float px, py;
            // baseBarY is the gap between the rectangle's top edge and the shaft, so the shaft is
            // Height*_baseWidth thick. Example: height 100 with _baseWidth 0.5 gives 25, so the
            // shaft spans y1+25 to y2-25.
            double baseBarY = r.Height * (1 - _baseWidth) / 2f;
            pts.Clear();
            px = (float)x1; py = (float)(y1 + baseBarY);
            pts.Add(new PointF(px, py));
            // The head starts Width*(1-_headWidth) from the left edge. Example: width 200 with
            // _headWidth 0.3 puts it at x1+140, so the head is 60 long. The points then run from
            // the head's top corner to the tip at the right middle, then to the bottom corner and
            // back along the shaft to the left edge.
            px = (float)(x1 + r.Width * (1 - _headWidth)); py = pts[0].Y;
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)y1;
            pts.Add(new PointF(px, py));
            px = (float)x2; py = (float)(((y1 + y2) / 2f));
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)y2;
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)(y2 - baseBarY);
            pts.Add(new PointF(px, py));
            px = (float)x1; py = pts[5].Y;
            pts.Add(new PointF(px, py));

            // Notch depth is the head length scaled by _baseWidth, and it is clamped to [0,
            // Width]. With the numbers above, 200*0.3*0.5 = 30, so the last point sits at x1+30 on
            // the centre line. This makes the notch a copy of the head triangle shrunk by
            // _baseWidth.
            double baseNotchWidth = r.Width * _headWidth * _baseWidth;
            UtilValueRange.ClampDouble(ref baseNotchWidth, 0, r.Width);

            // Added last, between the shaft's bottom-left and top-left points, so the closing edge
            // bends in to the notch.
            UtilArray.AddPoint(pts, x1 + baseNotchWidth, (y1 + y2) / 2f);
        }

        protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            double x1 = r.Left, y1 = r.Top, x2 = r.Right, y2 = r.Bottom;
            float px, py;
            double baseBarY = r.Height * (1 - _baseWidth) / 2f;
            pts.Clear();
            // Mirror of the right-pointing case: it starts at the right edge, places the head's
            // base Width*(1-_headWidth) from there, and puts the tip at the left middle.
            px = (float)x2; py = (float)(y1 + baseBarY);
            pts.Add(new PointF(px, py));
            px = (float)(x2 - r.Width * (1 - _headWidth)); py = pts[0].Y;
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)(y1);
            pts.Add(new PointF(px, py));
            px = (float)x1; py = (float)(((y1 + y2) / 2f));
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)y2;
            pts.Add(new PointF(px, py));
            px = pts[1].X; py = (float)(y2 - baseBarY);
            pts.Add(new PointF(px, py));
            px = (float)x2; py = pts[5].Y;
            pts.Add(new PointF(px, py));

            double baseNotchWidth = r.Width * _headWidth * _baseWidth;
            UtilValueRange.ClampDouble(ref baseNotchWidth, 0, r.Width);

            // The notch is measured in from the right edge, where the shaft's back is in this
            // direction.
            UtilArray.AddPoint(pts, x2 - baseNotchWidth, (y1 + y2) / 2f);
        }

        protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            double x1 = r.Left, y1 = r.Top, x2 = r.Right, y2 = r.Bottom;
            float px, py;
            // baseBarX is the gap between the left edge and the shaft. headWidth here is the
            // head's length along Y, Height*_headWidth.
            double baseBarX = r.Width * (1 - _baseWidth) / 2f;
            double headWidth = r.Height * _headWidth;
            pts.Clear();
            px = (float)(x1 + baseBarX); py = (float)y2;
            pts.Add(new PointF(px, py));
            // The head's base sits headWidth below the top edge, and the tip is at the top centre.
            // The points run from the shaft's bottom-left up and around the head to the shaft's
            // bottom-right.
            px = pts[0].X; py = (float)(y1 + headWidth);
            pts.Add(new PointF(px, py));
            px = (float)(x1); py = pts[1].Y;
            pts.Add(new PointF(px, py));
            px = (float)((x1 + x2) / 2f); py = (float)y1;
            pts.Add(new PointF(px, py));
            px = (float)x2; py = pts[2].Y;
            pts.Add(new PointF(px, py));
            px = (float)(x2 - baseBarX); py = pts[2].Y;
            pts.Add(new PointF(px, py));
            px = pts[5].X; py = (float)y2;
            pts.Add(new PointF(px, py));

            double baseNotchHeight = r.Height * _headWidth * _baseWidth;
            UtilValueRange.ClampDouble(ref baseNotchHeight, 0, r.Height);

            // The notch rises from the bottom edge by Height*_headWidth*_baseWidth, clamped to [0,
            // Height].
            UtilArray.AddPoint(pts, (x1 + x2) / 2f, y2 - baseNotchHeight);
        }

        protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            double x1 = r.Left, y1 = r.Top, x2 = r.Right, y2 = r.Bottom;
            float px, py;
            double baseBarX = r.Width * (1 - _baseWidth) / 2f;
            double headWidth = r.Height * _headWidth;
            pts.Clear();
            // Mirror of the upward case: the shaft's back is the top edge, the head's base sits
            // headWidth above the bottom, and the tip is at the bottom centre.
            px = (float)(x1 + baseBarX); py = (float)y1;
            pts.Add(new PointF(px, py));
            px = pts[0].X; py = (float)(y2 - headWidth);
            pts.Add(new PointF(px, py));
            px = (float)(x1); py = pts[1].Y;
            pts.Add(new PointF(px, py));
            px = (float)((x1 + x2) / 2f); py = (float)y2;
            pts.Add(new PointF(px, py));
            px = (float)x2; py = pts[2].Y;
            pts.Add(new PointF(px, py));
            px = (float)(x2 - baseBarX); py = pts[2].Y;
            pts.Add(new PointF(px, py));
            px = pts[5].X; py = (float)y1;
            pts.Add(new PointF(px, py));

            double baseNotchHeight = r.Height * _headWidth * _baseWidth;
            UtilValueRange.ClampDouble(ref baseNotchHeight, 0, r.Height);

            // The notch drops from the top edge, the back of the shaft in this direction.
            UtilArray.AddPoint(pts, (x1 + x2) / 2f, y1 + baseNotchHeight);
        }

        /// <summary>
        /// The area is the shaft rectangle plus the head triangle, minus the notch. The notch is
        /// the head triangle scaled by _baseWidth on both axes, so its area is
        /// headBarArea*_baseWidth². A direction outside the four cases leaves the area at 0.
        /// </summary>
        public override double CalcArea()
        {
            double area = 0;
            double baseBarArea = 0;
            double headBarArea = 0;
            double areaSubTriangle = 0;

            switch (_direction)
            {
                case ArrowDirection.Right:
                case ArrowDirection.Left:
                    {
                        double baseBarHeight = (_rect.Height * _baseWidth);
                        double headBarWidth = _rect.Width * _headWidth;
                        headBarArea = (_rect.Height * headBarWidth) / 2;
                        baseBarArea = baseBarHeight * (_rect.Width - headBarWidth);
                        areaSubTriangle = headBarArea * _baseWidth * _baseWidth;
                        // Example: W 200, H 100, _headWidth 0.3 and _baseWidth 0.5 give a head of
                        // 100*60/2 = 3000, a shaft of 50*140 = 7000 and a notch of 3000*0.25 =
                        // 750. The area is 9250.
                        area = baseBarArea + headBarArea - areaSubTriangle;
                    }
                    break;
                case ArrowDirection.Up:
                case ArrowDirection.Down:
                    {
                        double baseBarWidth = (_rect.Width * _baseWidth);
                        double headBarHeight = _rect.Height * _headWidth;
                        headBarArea = (_rect.Width * headBarHeight) / 2;
                        // The same formula with width and height swapped, since the head's length
                        // runs along Y.
                        baseBarArea = baseBarWidth * (_rect.Height - headBarHeight);
                        areaSubTriangle = headBarArea * _baseWidth * _baseWidth;
                        area = baseBarArea + headBarArea - areaSubTriangle;
                    }
                    break;
            }
            return area;
        }
    }
}
