/*
 * Diagonal stripe block: a four-point polygon lying in the half of the box that contains the
 * chosen corner. It is bounded by the diagonal joining the two corners next to that corner and by
 * a shorter cut that leaves the corner itself out. The corner selects one of four vertex layouts
 * in ConstructOutlinePoints, and flipping maps it to another corner. CalcArea gives half the box
 * minus the small cut-off triangle. SetCorner and FlipShape also refresh the shape-effect
 * resources, while the Corner property only rebuilds the outline.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    public class ShapeDiagonalStripe : ShapeBlock
    {
        #region local
        public const RectCorner DefaultConer = RectCorner.TopLeft;
        private RectCorner _corner;
        #endregion

        public ShapeDiagonalStripe()
        {
            _type = ShapeType.DiagonalStripe;
        }

        /// <summary>
        /// Rebuilds the outline, then refreshes the effect resources; the Corner setter does only
        /// the first step.
        /// </summary>
        public void SetCorner(RectCorner corner)
        {
            _corner = corner;
            UpdateOutlinePoints();
            UpdateShapeEffectResource (ShapeSettingsType.OutlineAndFill);
        }

        #region ISuena
        public override object Clone()
        {
            ShapeDiagonalStripe shape = new ShapeDiagonalStripe();
            // SetData and each setter rebuild the outline. UpdateRoundCornerPoints runs again
            // after CopyCommonDataFrom so the round corners follow the copied style settings.
            shape.SetData(_rect);
            shape.CXInternal = _cxInternal;
            shape.CYInternal = _cyInternal;
            shape.Corner = Corner;
            shape.CopyCommonDataFrom(this);
            shape.UpdateRoundCornerPoints();
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeDiagonalStripe shape = new ShapeDiagonalStripe();
            shape.SetData(_rect);
            shape.CXInternal = _cxInternal;
            shape.CYInternal = _cyInternal;
            shape.Corner = Corner;
            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }
        #endregion

        #region Shape
        /// <summary>
        /// Example: w=100, h=50, cx=20, cy=10 gives (5000 - 200) / 2 = 2400, which is the half-box
        /// triangle minus the cut-off corner triangle.
        /// </summary>
        public override double CalcArea()
        {
            double w = _rect.Width;
            double h = _rect.Height;
            double cx;
            double cy;
            CalcInternalSize(_rect, out cx, out cy);
            return (w * h - cx * cy) / 2;
        }

        public override void FlipShape(FlipResult flip)
        {
            // UtilFlip maps the corner for the flip, then the outline and the effect resources are
            // rebuilt for the new corner.
            _corner = UtilFlip.FlipRectCorner(_corner, flip);
            UpdateOutlinePoints();
            UpdateShapeEffectResource(ShapeSettingsType.OutlineAndFill);
        }
        #endregion

        #region ShapeBlock
        public RectCorner Corner
        {
            get
            {
                return _corner;
            }
            set
            {
                _corner = value;
                UpdateOutlinePoints();
            }
        }

        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            double cx;
            double cy;
            CalcInternalSize(r, out cx, out cy);
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            // Cleared first because the same list is refilled on every rebuild.
            pts.Clear();


            switch (_corner)
            {
                // Example for TopLeft with r = (0,0,100,50), cx = 20, cy = 10: the vertices are
                // (20,0), (100,0), (0,50), (0,10), so the triangle at the corner (0,0) is left
                // out.
                case RectCorner.TopLeft:
                    pts.Add(new PointF((float)(left + cx), (float)(top)));
                    pts.Add(new PointF((float)(right), (float)(top)));
                    pts.Add(new PointF((float)(left), (float)(bottom)));
                    pts.Add(new PointF((float)(left), (float)(top + cy)));
                    break;
                case RectCorner.TopRight:
                    pts.Add(new PointF((float)(right - cx), (float)(top)));
                    pts.Add(new PointF((float)(left), (float)(top)));
                    pts.Add(new PointF((float)(right), (float)(bottom)));
                    pts.Add(new PointF((float)(right), (float)(top + cy)));
                    break;
                case RectCorner.BottomLeft:
                    pts.Add(new PointF((float)(left + cx), (float)(bottom)));
                    pts.Add(new PointF((float)(right), (float)(bottom)));
                    pts.Add(new PointF((float)(left),(float)(top)));
                    pts.Add(new PointF((float)(left), (float)(bottom - cy)));
                    break;
                // The default case covers BottomRight and any other value, mirroring the TopLeft
                // layout across both axes.
                default:
                    pts.Add(new PointF((float)(right - cx), (float)(bottom)));
                    pts.Add(new PointF((float)(left), (float)(bottom)));
                    pts.Add(new PointF((float)(right), (float)(top)));
                    pts.Add(new PointF((float)(right), (float)(bottom - cy)));
                    break;
            }
        }
        #endregion

        #region 辅助函数
        private void CalcInternalSize(RectangleF r, out double cx, out double cy)
        {
            cx = _cxInternal * r.Width;
            cy = _cxInternal * r.Height;
        }
        #endregion
    }
}
