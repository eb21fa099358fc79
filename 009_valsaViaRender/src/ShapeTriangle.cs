/*
 * A triangle with its apex on the top edge (Up) or the bottom edge (Down). The apex sits at
 * _xStartPosition times the width from the left, and the other two corners span the opposite edge.
 * Flipping mirrors the apex ratio or swaps the direction, then rebuilds the outline. This class
 * widens the valid ratio range to [0, 1].
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeTriangle : ShapeRegularPolygon
    {
        public const VerticalDirection DefaultDirection = VerticalDirection.Up;

        /// <summary>
        /// Allow user to draw a triangle of different directions.
        /// </summary>
        private VerticalDirection _verticalDirection = DefaultDirection;

        public ShapeTriangle()
        {
            _type = ShapeType.Triangle;
        }

        /// <summary>
        /// Sets both values directly, then clamps, then rebuilds once, instead of rebuilding once
        /// per property setter.
        /// </summary>
        public void SetTriangleData(VerticalDirection direction, double xStartPosition)
        {
            _verticalDirection = direction;
            _xStartPosition = xStartPosition;
            ConstrainXStartPosition();
            UpdateOutlinePoints();
        }

        public VerticalDirection Direction
        {
            get { return _verticalDirection; }
            set
            {
                _verticalDirection = value;
                UpdateOutlinePoints();
            }
        } 

        public override object Clone()
        {
            ShapeTriangle s = new ShapeTriangle();
            s.Extent = _rect;
            // Each setter rebuilds the outline. Direction is set last, so the final outline
            // reflects the box, the ratio and the direction together.
            s.XStartPosition = _xStartPosition;
            s.Direction = Direction;
            s.CopyCommonDataFrom(this);
            s.UpdateRoundCornerPoints();
            return s;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeTriangle s = new ShapeTriangle();
            s.Extent = _rect;
            s.XStartPosition = _xStartPosition;
            s.Direction = Direction;
            s.CopyCommonDataWithoutEffectFrom(this);
            return s;
        }

        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }
            pts.Clear();
            switch (_verticalDirection)
            {
                case VerticalDirection.Up:
                    // Example: r = (0, 0, 100, 50) with ratio 0.25 gives apex (25, 0), then (100,
                    // 50) and (0, 50).
                    pts.Add(new PointF((float)(r.X + r.Width * _xStartPosition), r.Y));
                    pts.Add(new PointF(r.Right, r.Bottom));
                    pts.Add(new PointF(r.X, r.Bottom));
                    break;
                case VerticalDirection.Down:
                // Any value other than Up is drawn as Down.
                default:
                    pts.Add(new PointF((float)(r.X + r.Width * _xStartPosition), r.Bottom));
                    pts.Add(new PointF(r.Right, r.Y));
                    pts.Add(new PointF(r.X, r.Y));
                    break;
            }
        }

        public override void FlipShape(FlipResult flip)
        {
            if (flip == FlipResult.None)
            {
                return;
            }
            if (flip == FlipResult.FlipX || flip == FlipResult.FlipXY)
            {
                // Just flip the start position pointer.
                _xStartPosition = 1 - _xStartPosition;
                ConstrainXStartPosition();
            }
            if (flip == FlipResult.FlipY || flip == FlipResult.FlipXY)
            {
                _verticalDirection = UtilFlip.VerticalFlip(_verticalDirection);
            }

            // NOTE: MUST RE-ALIGN THE POINTS.
            UpdateOutlinePoints();
        }

        protected override void ConstrainXStartPosition()
        {
            if (_xStartPosition < 0)
            {
                _xStartPosition = 0;
            }
            // Unlike the base [0, 0.5] range, the apex may reach either corner. For example, 1.3
            // becomes 1.
            if (_xStartPosition > 1)
            {
                _xStartPosition = 1;
            }
        }
    }
}
