/*
 * Models a dart-shaped arrow head: a triangle whose tip sits at the middle of one side of the box,
 * with a notch cut into its back. A single fraction, HeadWidth, gives the notch-to-tip distance as
 * a share of the box side the arrow runs along. The instance outline builders forward that
 * fraction to static builders, which CalcOutlinePoints also exposes for callers without an
 * instance. CalcArea uses a closed formula for the same four-point polygon.
 */
namespace valsaVia.Render
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using valsaVia.Interface;

    public class ShapeArrowHead : ShapeBlockArrow
    {
        /// <summary>
        /// The default arrow head points up.
        /// </summary>
        public ShapeArrowHead()
        {
            this._type = ShapeType.BlockArrowArrowHead;
            this._direction = ArrowDirection.Up;
        }

        public ShapeArrowHead(ArrowDirection direction)
        {
            this._type = ShapeType.BlockArrowArrowHead;
            this._direction = direction;
        }

        #region ICloneable Members

        /// <summary>
        /// Copies the box, both fractions and the direction, then the shared data, and rebuilds the
        /// outline last so it reflects the copied values. CloneWithoutEffectResources does the same
        /// with CopyCommonDataWithoutEffectFrom and makes no explicit UpdateOutlinePoints call.
        /// </summary>
        public override object Clone()
        {
            ShapeArrowHead o = new ShapeArrowHead();
            o.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            o.BaseWidth = this._baseWidth;
            o.HeadWidth = this._headWidth;
            o.Direction = this._direction;
            o.CopyCommonDataFrom(this);
            o.UpdateOutlinePoints();

            return o;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeArrowHead o = new ShapeArrowHead();
            o.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            o.BaseWidth = this._baseWidth;
            o.HeadWidth = this._headWidth;
            o.Direction = this._direction;
            o.CopyCommonDataWithoutEffectFrom(this);
            return o;
        }

        #endregion

        /// <summary>
        /// Each instance builder passes the stored HeadWidth to the static builder for the same
        /// direction.
        /// </summary>
        protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsRight(r, this._headWidth, pts);
        }

        protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsLeft(r, this._headWidth, pts);
        }

        protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsUp(r, this._headWidth, pts);
        }

        protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePointsDown(r, this._headWidth, pts);
        }

        /// <summary>
        /// Subtracts the back notch triangle from the outer triangle (half the box), which leaves
        /// height times width times HeadWidth over 2. Example: Right, 100x50, HeadWidth 0.6 gives
        /// curHeadWidth 60 and 2500 minus 50·40/2, which is 1500. A direction outside the four
        /// cases returns 0.
        /// </summary>
        public override double CalcArea()
        {
            double curHeadWidth;
            double area = 0;

            switch (this._direction)
            {
                case ArrowDirection.Left:
                case ArrowDirection.Right:
                    curHeadWidth = this._rect.Width * this._headWidth;
                    area = this._rect.Width * this._rect.Height / 2 - this._rect.Height * (this._rect.Width - curHeadWidth) / 2;

                    break;

                case ArrowDirection.Up:
                case ArrowDirection.Down:
                    curHeadWidth = this._rect.Height * this._headWidth;
                    area = this._rect.Width * this._rect.Height / 2 - this._rect.Width * (this._rect.Height - curHeadWidth) / 2;

                    break;
            }

            return area;
        }

        /// <summary>
        /// Builds the outline into a fresh list without needing an instance; a direction outside
        /// the four cases returns an empty list.
        /// </summary>
        public static List<PointF> CalcOutlinePoints(RectangleF r, ArrowDirection direction, double headWidth)
        {
            List<PointF> pts = new List<PointF>();
            switch (direction)
            {
                case ArrowDirection.Left:
                    ConstructOutlinePointsLeft(r, headWidth, pts);
                    break;

                case ArrowDirection.Right:
                    ConstructOutlinePointsRight(r, headWidth, pts);
                    break;

                case ArrowDirection.Up:
                    ConstructOutlinePointsUp(r, headWidth, pts);
                    break;

                case ArrowDirection.Down:
                    ConstructOutlinePointsDown(r, headWidth, pts);
                    break;
            }

            return pts;
        }

        #region Private method.

        /// <summary>
        /// Points run: back top corner, notch HeadWidth·Width behind the tip, back bottom corner,
        /// tip at the middle of the right edge; the polygon closes from the tip to the first point.
        /// Example: with x from 0 to 100 and HeadWidth 0.6, the notch sits at x 40.
        /// </summary>
        private static void ConstructOutlinePointsRight(RectangleF r, double headWidth, List<PointF> pts)
        {
            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)(left + r.Width * (1 - headWidth));
            y = (float)((top + bottom) / 2);
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)left;
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)right;
            y = (float)((top + bottom) / 2);
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// Mirror of the Right builder: the tip is on the left edge, and the notch sits
        /// HeadWidth·Width to its right.
        /// </summary>
        private static void ConstructOutlinePointsLeft(RectangleF r, double headWidth, List<PointF> pts)
        {
            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            pts.Clear();

            //  (1).
            float x = (float)right, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)(left + r.Width * headWidth);
            y = (float)((top + bottom) / 2);
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)right;
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)left;
            y = (float)((top + bottom) / 2);
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// The tip is at the top middle and the notch HeadWidth·Height below it; points run
        /// bottom-left, notch, bottom-right, tip.
        /// </summary>
        private static void ConstructOutlinePointsUp(RectangleF r, double headWidth, List<PointF> pts)
        {
            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)((left + right) / 2);
            y = (float)(top + r.Height * headWidth);
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)right;
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)((left + right) / 2);
            y = (float)top;
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// The tip is at the bottom middle and the notch HeadWidth·Height above it; points run
        /// top-left, notch, top-right, tip.
        /// </summary>
        private static void ConstructOutlinePointsDown(RectangleF r, double headWidth, List<PointF> pts)
        {
            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)((left + right) / 2);
            y = (float)(bottom - r.Height * headWidth);
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)right;
            y = (float)top;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)((left + right) / 2);
            y = (float)bottom;
            pts.Add(new PointF(x, y));
        }

        #endregion
    }
}
