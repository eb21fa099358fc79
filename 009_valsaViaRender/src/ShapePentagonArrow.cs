/*
 * Pentagon arrow: a rectangular shaft ending in a triangular head whose length along the arrow's
 * direction is the fraction _headWidth of the box. Each of the four direction builders clears the
 * shared list and adds five vertices. The order is a back corner, a head-base corner, the tip at
 * the middle of the front edge, the other head-base corner and the other back corner. CalcArea
 * subtracts the two triangles cut away beside the head from the full box.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    public class ShapePentagonArrow : ShapeBlockArrow
    {
        #region class init
        public ShapePentagonArrow()
        {
            _type = ShapeType.PentagonArrow;
        }

        /// <summary>
        /// Stores the direction without building any outline. The geometry comes later through
        /// SetData.
        /// </summary>
        public ShapePentagonArrow(ArrowDirection direction)
        {
            _type = ShapeType.PentagonArrow;
            _direction = direction;
        }
        #endregion

        #region ISuena
        public override object Clone()
        {
            ShapePentagonArrow shape = new ShapePentagonArrow();
            // Passes the source rectangle's edges, so the copy gets the same box through the edge
            // overload of SetData.
            shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
            shape.HeadWidth = _headWidth;
            shape.Direction = _direction;
            shape.CopyCommonDataFrom(this);
            shape.UpdateOutlinePoints(); // 在CopyCommonDataFrom之后更新
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapePentagonArrow shape = new ShapePentagonArrow();
            shape.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);
            shape.HeadWidth = _headWidth;
            shape.Direction = _direction;
            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }
        #endregion

        #region ShapeBlockArrow
        protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            pts.Clear();

            pts.Add(new PointF((float)(left),(float)(top)));
            // Example: r = (0,0,100,40) with _headWidth = 0.25 gives (0,0), (75,0), (100,20),
            // (75,40), (0,40). The head takes the last 25 units of the width.
            pts.Add(new PointF((float)(left + r.Width * (1 - _headWidth)),pts[0].Y));
            // The tip sits at the vertical centre of the right edge.
            pts.Add(new PointF((float)right, (float)(top + bottom) / 2));
            pts.Add(new PointF(pts[1].X, (float)(bottom)));
            pts.Add(new PointF(pts[0].X, (float)(bottom)));
        }

        protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            pts.Clear();

            pts.Add(new PointF((float)(right), (float)(top)));
            // Mirror of the right-pointing case: the head base is measured back from the right
            // edge, and the tip sits at mid-height on the left edge.
            pts.Add(new PointF((float)(right - r.Width * (1 - _headWidth)), pts[0].Y));
            pts.Add(new PointF((float)(left), (float)(top + bottom) / 2));
            pts.Add(new PointF(pts[1].X, (float)(bottom)));
            pts.Add(new PointF(pts[0].X, (float)(bottom)));
        }

        protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            pts.Clear();

            pts.Add(new PointF((float)(left), (float)(bottom)));
            // Up and down measure the head along the height. Here the shaft rises from the bottom
            // edge, and the tip is at the horizontal centre of the top edge.
            pts.Add(new PointF(pts[0].X,(float)(bottom - r.Height * (1 - _headWidth))));
            pts.Add(new PointF((float)(left + right) / 2, (float)top));
            pts.Add(new PointF((float)(right), pts[1].Y));
            pts.Add(new PointF((float)(right), (float)(bottom)));
        }

        protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            pts.Clear();

            pts.Add(new PointF((float)(left), (float)(top)));
            // The shaft hangs from the top edge, and the tip is at the horizontal centre of the
            // bottom edge.
            pts.Add(new PointF(pts[0].X, (float)(top + r.Height * (1 - _headWidth))));
            pts.Add(new PointF((float)(left + right) / 2, (float)(bottom)));
            pts.Add(new PointF((float)(right), pts[1].Y));
            pts.Add(new PointF((float)(right), (float)top));
        }

        public override double CalcArea()
        {
            double area =0;
            // Directions not listed leave the area at 0.
            switch (_direction)
            {
                case ArrowDirection.Right:
                case ArrowDirection.Left:
                    // Each triangle cut beside the head has legs d and half the height, so the two
                    // together remove Height * d / 2. With a 100 x 40 box and _headWidth 0.25, d =
                    // 25 and the area is 4000 - 500 = 3500.
                    double d = _rect.Width *  _headWidth;
                    area = _rect.Width * _rect.Height - _rect.Height * d / 2;
                    break;
                case ArrowDirection.Up:
                case ArrowDirection.Down:
                    double h = _rect.Height * _headWidth;
                    area = _rect.Width * _rect.Height - _rect.Width * h / 2;
                    break;
            }
            return area;
        }
        #endregion
    }
}
