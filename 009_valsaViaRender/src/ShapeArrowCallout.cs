/*
 * Models a callout: a rectangular body with a block arrow sticking out of one side. The arrow is
 * stored as fractions of the shape's box and turned into an 11-point outline polygon. Each
 * fraction setter normalizes the value and rebuilds the outline. CalcArrowPhysicalSize is where
 * the fractions become lengths, and the four outline builders and the text body box all go through
 * it. Drawing converts the box and body box to view coordinates, then paints shadow, glow, fill,
 * clipped text and border in that order; the transformed path does the same with points shifted by
 * minus the shape's center.
 */
namespace valsaVia.Render
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using valsaVia.Interface;
    using valsaVia.Utility;

    public class ShapeArrowCallout : ShapeBlockArrow
    {
        /// <summary>
        /// Length of the arrow, from the body's edge to the tip, as a fraction of the box side the
        /// arrow runs along: the width for Left/Right, the height for Up/Down.
        /// </summary>
        protected double _arrowLength = Constants.DefaultBlockArrowLength;
        /// <summary>
        /// Full spread of the arrow head as a fraction of the side the tip slides along (height for
        /// Left/Right, width for Up/Down); the shaft's thickness is BaseWidth times this spread.
        /// </summary>
        protected double _arrowWidth = Constants.DefaultBlockArrowWidth;
        /// <summary>
        /// Where the tip sits along that side, as a fraction from the top edge (Left/Right) or left
        /// edge (Up/Down); GetResonableTipPosition clamps it when lengths are computed, not when it
        /// is stored.
        /// </summary>
        protected double _tipPosition = Constants.DefaultBlockArrowTipPosition;

        /// <summary>
        /// The default callout points right; head and base fractions come from the shared defaults,
        /// and the three fields above keep their initializer values.
        /// </summary>
        public ShapeArrowCallout()
        {
            this._type = ShapeType.BlockArrowCallout;
            this._direction = ArrowDirection.Right;
            this._headWidth = Constants.DefaultBlockArrowHeadWidth;
            this._baseWidth = Constants.DefaultBlockArrowBaseWidth;
        }

        public ShapeArrowCallout(ArrowDirection direction)
        {
            this._type = ShapeType.BlockArrowCallout;
            this._direction = direction;
            this._headWidth = Constants.DefaultBlockArrowHeadWidth;
            this._baseWidth = Constants.DefaultBlockArrowBaseWidth;
        }

        public double ArrowLength
        {
            get
            {
                return this._arrowLength;
            }
            set
            {
                this._arrowLength = value;
                // NormalizeValue rewrites the field in place, and UpdateOutlinePoints runs after
                // it so the outline is built from the normalized value rather than the raw one;
                // the other two setters keep the same order.
                this.NormalizeValue(ref this._arrowLength);
                this.UpdateOutlinePoints();
            }
        }

        public double ArrowWidth
        {
            get
            {
                return this._arrowWidth;
            }
            set
            {
                this._arrowWidth = value;
                this.NormalizeValue(ref this._arrowWidth);
                this.UpdateOutlinePoints();
            }
        }

        public double TipPosition
        {
            get
            {
                return this._tipPosition;
            }
            set
            {
                this._tipPosition = value;
                this.NormalizeValue(ref this._tipPosition);
                this.UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// 底座Box.
        /// </summary>
        private RectangleF MainBodyBox
        {
            // Shrinks BodyBox by the scaled arrow length on the arrow's side, leaving only the
            // rectangular body that text is laid out in. Example: a Right callout 200 wide with
            // ArrowLength 0.3 loses 60 from its right edge.
            get
            {
                double tipPositionReal, arrowWidthReal, arrowLengthReal, headWidthReal, baseWidthReal;
                this.CalcArrowPhysicalSize(this.BodyBox, out tipPositionReal, out arrowWidthReal, out arrowLengthReal, out headWidthReal, out baseWidthReal);

                RectangleF r = this.BodyBox;
                float rx = r.X, ry = r.Y;
                switch (this.Direction)
                {
                    case ArrowDirection.Up:
                        // Up: the arrow occupies a strip along the top, so the body starts
                        // arrowLengthReal lower and is that much shorter.
                        r = new RectangleF(rx, ry + (float)arrowLengthReal, r.Width, r.Height - (float)arrowLengthReal);

                        break;

                    case ArrowDirection.Down:
                        r = new RectangleF(rx, ry, r.Width, r.Height - (float)arrowLengthReal);

                        break;

                    case ArrowDirection.Left:
                        r = new RectangleF(rx + (float)arrowLengthReal, ry, r.Width - (float)arrowLengthReal, r.Height);

                        break;

                    // Right, and any direction value without its own case, trims from the right
                    // edge.
                    default:
                        r = new RectangleF(rx, ry, r.Width - (float)arrowLengthReal, r.Height);

                        break;
                }

                return r;
            }
        }

        /// <summary>
        /// The direction goes straight into the field first, so the TipPosition setter, which
        /// normalizes and rebuilds the outline, builds it for the new direction; swapping the two
        /// lines would leave the outline built for the old one.
        /// </summary>
        public void SetArrowCalloutData(ArrowDirection direction, double tipPosition)
        {
            this._direction = direction;
            this.TipPosition = tipPosition;
        }

        public override void FlipShape(FlipResult flip)
        {
            // The direction is flipped before the test below, so tipAlongX describes the arrow
            // after the flip.
            this._direction = UtilFlip.FlipArrow(this._direction, flip);

            // A mirror across the axis the tip runs along reverses the tip's fraction, e.g. 0.25
            // becomes 0.75; FlipXY mirrors both axes, so it always does; other flip results keep it.
            bool tipAlongX = this._direction == ArrowDirection.Up || this._direction == ArrowDirection.Down;
            if (flip == FlipResult.FlipXY || (flip == FlipResult.FlipX && tipAlongX) || (flip == FlipResult.FlipY && !tipAlongX)) {
                this._tipPosition = 1 - this._tipPosition;
            }

            // Both fields were written directly, bypassing their setters, so the outline is
            // rebuilt once here.
            this.UpdateOutlinePoints();
        }

        #region ICloneable Members

        /// <summary>
        /// Builds a fresh callout from the box corners and copies each fraction through its setter,
        /// so every value is normalized again. CopyCommonDataFrom brings the remaining shared data,
        /// and UpdateRoundCornerPoints runs last, after that data is in place.
        /// </summary>
        public override object Clone()
        {
            ShapeArrowCallout o = new ShapeArrowCallout();
            o.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            o.ArrowLength = this._arrowLength;
            o.ArrowWidth = this._arrowWidth;
            o.BaseWidth = this._baseWidth;
            o.HeadWidth = this._headWidth;
            o.TipPosition = this._tipPosition;
            o.Direction = this._direction;
            o.CopyCommonDataFrom(this);
            o.UpdateRoundCornerPoints();
            return o;
        }

        /// <summary>
        /// Same copy as Clone, but it uses CopyCommonDataWithoutEffectFrom and makes no
        /// round-corner update.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeArrowCallout o = new ShapeArrowCallout();
            o.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            o.ArrowLength = this._arrowLength;
            o.ArrowWidth = this._arrowWidth;
            o.BaseWidth = this._baseWidth;
            o.HeadWidth = this._headWidth;
            o.TipPosition = this._tipPosition;
            o.Direction = this._direction;
            o.CopyCommonDataWithoutEffectFrom(this);
            return o;
        }

        #endregion

        /// <summary>
        /// Walks the outline from the body's top-left corner: along the top to the body edge, down
        /// to the shaft, out to the back of the head, out to the half-spread, to the tip on the
        /// right edge, then mirrored back and along the bottom; the polygon closes from (11) to
        /// (1). Example: a 200x100 box at the origin gives body edge x 140, shaft y 40..60 from x
        /// 140 to 170, head y 30..70 and tip (200, 50).
        /// </summary>
        protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
        {
            double tipPositionReal, arrowWidthReal, arrowLengthReal, headWidthReal, baseWidthReal;
            this.CalcArrowPhysicalSize(r, out tipPositionReal, out arrowWidthReal, out arrowLengthReal, out headWidthReal, out baseWidthReal);

            double arrowHalfWidthReal = arrowWidthReal / 2;

            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            // x of the body's right edge, where the shaft starts.
            double ptDevTip = right - arrowLengthReal;
            // Clears the caller's list so the 11 points replace any earlier outline.
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)ptDevTip;
            y = (float)top;
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)ptDevTip;
            y = (float)(top + tipPositionReal - baseWidthReal);
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)(right - headWidthReal);
            y = (float)(top + tipPositionReal - baseWidthReal);
            pts.Add(new PointF(x, y));

            //  (5).
            x = (float)(right - headWidthReal);
            y = (float)(top + tipPositionReal - arrowHalfWidthReal);
            pts.Add(new PointF(x, y));

            //  (6).
            x = (float)right;
            y = (float)(top + tipPositionReal);
            pts.Add(new PointF(x, y));

            //  (7).
            x = (float)(right - headWidthReal);
            y = (float)(top + tipPositionReal + arrowHalfWidthReal);
            pts.Add(new PointF(x, y));

            //  (8).
            x = (float)(right - headWidthReal);
            y = (float)(top + tipPositionReal + baseWidthReal);
            // Caps the shaft's lower edge at the box bottom.
            if (y > bottom) {
                y = (float)bottom;
            }
            pts.Add(new PointF(x, y));

            //  (9).
            x = (float)ptDevTip;
            // Reads back point (8)'s y after the cap, so the shaft's lower edge stays horizontal
            // from the body to the head.
            y = pts[7].Y;
            pts.Add(new PointF(x, y));

            //  (10).
            x = (float)ptDevTip;
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (11).
            x = (float)left;
            y = (float)bottom;
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// Mirror of the Right builder: the body edge is arrowLengthReal in from the left, the back
        /// of the head is headWidthReal from the left edge, the tip lies on the left edge, and the
        /// walk starts at the top-right corner.
        /// </summary>
        protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
        {
            double tipPositionReal, arrowWidthReal, arrowLengthReal, headWidthReal, baseWidthReal;
            this.CalcArrowPhysicalSize(r, out tipPositionReal, out arrowWidthReal, out arrowLengthReal, out headWidthReal, out baseWidthReal);

            double arrowHalfWidthReal = arrowWidthReal / 2;

            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            double ptDevTip = r.Left + arrowLengthReal;
            pts.Clear();

            //  (1).
            float x = (float)right, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)ptDevTip;
            y = (float)top;
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)ptDevTip;
            y = (float)(top + tipPositionReal - baseWidthReal);
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)(left + headWidthReal);
            y = (float)(top + tipPositionReal - baseWidthReal);
            pts.Add(new PointF(x, y));

            //  (5).
            x = (float)(left + headWidthReal);
            y = y = (float)(top + tipPositionReal - arrowHalfWidthReal);
            pts.Add(new PointF(x, y));

            //  (6).
            x = (float)left;
            y = (float)(top + tipPositionReal);
            pts.Add(new PointF(x, y));

            //  (7).
            x = (float)(left + headWidthReal);
            y = (float)(top + tipPositionReal + arrowHalfWidthReal);
            pts.Add(new PointF(x, y));

            //  (8).
            x = (float)(left + headWidthReal);
            y = (float)(top + tipPositionReal + baseWidthReal);
            if (y > bottom) {
                y = (float)bottom;
            }
            pts.Add(new PointF(x, y));

            //  (9).
            x = (float)ptDevTip;
            // Reuses point (8)'s capped y so the shaft's lower edge stays horizontal.
            y = pts[7].Y;
            pts.Add(new PointF(x, y));

            //  (10).
            x = (float)ptDevTip;
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (11).
            x = (float)right;
            y = (float)bottom;
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// The same outline turned to point up: the tip slides along x measured from the left edge,
        /// the body's top edge is arrowLengthReal below the box top, and the walk starts at the
        /// bottom-left corner.
        /// </summary>
        protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
        {
            double tipPositionReal, arrowWidthReal, arrowLengthReal, headWidthReal, baseWidthReal;
            this.CalcArrowPhysicalSize(r, out tipPositionReal, out arrowWidthReal, out arrowLengthReal, out headWidthReal, out baseWidthReal);

            double arrowHalfWidthReal = arrowWidthReal / 2;

            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            double ptDevTip = top + arrowLengthReal;
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)left;
            y = (float)ptDevTip;
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)(left + tipPositionReal - baseWidthReal);
            y = (float)ptDevTip;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)(left + tipPositionReal - baseWidthReal);
            y = (float)(top + headWidthReal);
            pts.Add(new PointF(x, y));

            //  (5).
            x = (float)(left + tipPositionReal - arrowHalfWidthReal);
            y = (float)(top + headWidthReal);
            pts.Add(new PointF(x, y));

            //  (6).
            x = (float)(left + tipPositionReal);
            y = (float)top;
            pts.Add(new PointF(x, y));

            //  (7).
            x = (float)(left + tipPositionReal + arrowHalfWidthReal);
            y = (float)(top + headWidthReal);
            pts.Add(new PointF(x, y));

            //  (8).
            x = (float)(left + tipPositionReal + baseWidthReal);
            y = (float)(top + headWidthReal);
            // Caps the shaft's right edge at the box's right side; point (9) then reuses this
            // capped x.
            if (x > right) {
                x = (float)right;
            }
            pts.Add(new PointF(x, y));

            //  (9).
            x = pts[7].X;
            y = (float)ptDevTip;
            pts.Add(new PointF(x, y));

            //  (10).
            x = (float)right;
            y = (float)ptDevTip;
            pts.Add(new PointF(x, y));

            //  (11).
            x = (float)right;
            y = (float)bottom;
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// Mirror of the Up builder: the body's bottom edge is arrowLengthReal above the box
        /// bottom, the tip lies on the bottom edge, and the walk starts at the top-left corner.
        /// </summary>
        protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
        {
            double tipPositionReal, arrowWidthReal, arrowLengthReal, headWidthReal, baseWidthReal;
            this.CalcArrowPhysicalSize(r, out tipPositionReal, out arrowWidthReal, out arrowLengthReal, out headWidthReal, out baseWidthReal);

            double arrowHalfWidthReal = arrowWidthReal / 2;

            double left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
            // y of the body's bottom edge, where the shaft starts.
            double bvTip = bottom - arrowLengthReal;
            pts.Clear();

            //  (1).
            float x = (float)left, y = (float)top;
            pts.Add(new PointF(x, y));

            //  (2).
            x = (float)left;
            y = (float)bvTip;
            pts.Add(new PointF(x, y));

            //  (3).
            x = (float)(left + tipPositionReal - baseWidthReal);
            y = (float)bvTip;
            pts.Add(new PointF(x, y));

            //  (4).
            x = (float)(left + tipPositionReal - baseWidthReal);
            y = (float)(bottom - headWidthReal);
            pts.Add(new PointF(x, y));

            //  (5).
            x = (float)(left + tipPositionReal - arrowHalfWidthReal);
            y = (float)(bottom - headWidthReal);
            pts.Add(new PointF(x, y));

            //  (6).
            x = (float)(left + tipPositionReal);
            y = (float)bottom;
            pts.Add(new PointF(x, y));

            //  (7).
            x = (float)(left + tipPositionReal + arrowHalfWidthReal);
            y = (float)(bottom - headWidthReal);
            pts.Add(new PointF(x, y));

            //  (8).
            x = (float)(left + tipPositionReal + baseWidthReal);
            y = (float)(bottom - headWidthReal);
            if (x > right) {
                x = (float)right;
            }
            pts.Add(new PointF(x, y));

            //  (9).
            x = pts[7].X;
            y = (float)bvTip;
            pts.Add(new PointF(x, y));

            //  (10).
            x = (float)right;
            y = (float)bvTip;
            pts.Add(new PointF(x, y));

            //  (11).
            x = (float)right;
            y = (float)top;
            pts.Add(new PointF(x, y));
        }

        /// <summary>
        /// Passes no body drawer, so the three-argument overload paints the callout's own fill,
        /// text and border.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Converts the full extents and the arrow-free body box to view coordinates, then paints
        /// shadow, glow and content in that order, so each later layer lands on top. When a
        /// bodyDrawer is given, the content goes to the DrawContent overload that takes it instead
        /// of the callout's own fill.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || this._rect == null) {
                return;
            }

            RectangleF rExtents = this._rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rExtents);
            RectangleF rMainBox = this.MainBodyBox;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rMainBox);

            // draw content shadow
            this.DrawContentShadow(g, imageSpaceConverter, rExtents, rMainBox);

            // draw glow
            this.DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null) {
                this.DrawContent(g, imageSpaceConverter, rExtents, rMainBox);
            }
            else {
                this.DrawContent(g, imageSpaceConverter, rExtents, bodyDrawer);
            }
        }

        /// <summary>
        /// Both boxes are passed through RelateToPoint with the view-space center. xOffset and
        /// yOffset, the negated center, later translate the outline points. Example: center (150,
        /// 80) gives offsets (-150, -80), so a point at (200, 80) becomes (50, 0).
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || this._rect == null) {
                return;
            }

            RectangleF rExtents = new RectangleF(this._rect.X, this._rect.Y, this._rect.Width, this._rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rExtents);
            RectangleF rMainBox = this.MainBodyBox;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rMainBox);
            PointF center = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            UtilGraphic.RelateToPoint(ref rExtents, center);
            UtilGraphic.RelateToPoint(ref rMainBox, center);
            double xOffset = -center.X, yOffset = -center.Y;

            // draw content shadow
            this.DrawContentShadowWithTransformation(g, imageSpaceConverter, rExtents, xOffset, yOffset);

            // draw glow
            this.DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null) {
                this.DrawContentWithTransformation(g, imageSpaceConverter, rExtents, rMainBox, xOffset, yOffset);
            }
            else {
                this.DrawContentWithTransformation(g, imageSpaceConverter, rExtents, bodyDrawer, xOffset, yOffset);
            }
        }

        /// <summary>
        /// Rebuilds the outline from the model-space box into a fresh list through
        /// ConstructOutlinePoints and returns its polygon area. For the 200x100 example that is the
        /// 14000 body, plus the 30x20 shaft (600), plus the head triangle with base 40 and height
        /// 30 (600), so 15200.
        /// </summary>
        public override double CalcArea()
        {
            List<PointF> pts = new List<PointF>();
            this.ConstructOutlinePoints(this._rect, pts);
            return AreaMeasurementHelper.CalcAreaForPolygon(pts);
        }

        #region Private method

        /// <summary>
        /// Instance shortcut that feeds the current direction and the five fractions into the
        /// static scaler below.
        /// </summary>
        private void CalcArrowPhysicalSize(RectangleF rBox, out double tipPosition, out double arrowWidth, out double arrowLength, out double headWidth, out double baseWidth)
        {
            CalcArrowPhysicalSize(rBox, this.Direction, this.TipPosition, this.ArrowWidth, this.ArrowLength, this.HeadWidth, this.BaseWidth,
                out tipPosition, out arrowWidth, out arrowLength, out headWidth, out baseWidth);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents, RectangleF rMainBox)
        {
            this.DrawContent(g, imageSpaceConverter, rExtents, rMainBox, this._styleSettings);
        }

        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents, RectangleF rMainBox, double xOffset, double yOffset)
        {
            this.DrawContentWithTransformation(g, imageSpaceConverter, rExtents, rMainBox, this._styleSettings, xOffset, yOffset);
        }

        /// <summary>
        /// Fills the view-space outline according to the fill type, draws text clipped to it, then
        /// strokes the border last so it sits over fill and text. Color and Gradient share one
        /// brush sized to the full extents, disposed after use. A null brush skips the fill, and a
        /// fill type with no case gets no fill but still gets text and border.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents, RectangleF rMainBox, StyleSettings styleSettings)
        {
            PointF[] pts = this.GetOutlinePointsInViewCoord(imageSpaceConverter).ToArray();

            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color: //  Fill with Solid color
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, rExtents)) {
                        if (brush != null) {
                            g.FillPolygon(brush, pts);
                        }
                    }

                    break;

                case FillType.Image: // Fill with Selected picture
                    this.FillImageContent(g, imageSpaceConverter, pts);
                    break;

                case FillType.CurrentImage:
                    this.FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
            }

            this.DrawBlockText(g, imageSpaceConverter, rMainBox, pts, styleSettings);

            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }

        /// <summary>
        /// Works like DrawContent, except that the view-space outline is first translated by the
        /// offsets, so fill, text clip and border all use the shifted points.
        /// </summary>
        private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents, RectangleF rMainBox, StyleSettings styleSettings, double xOffset, double yOffset)
        {
            List<PointF> ptsList = this.GetOutlinePointsInViewCoord(imageSpaceConverter);
            UtilGraphic.TranslatePoints(ptsList, (float)xOffset, (float)yOffset);
            PointF[] pts = ptsList.ToArray();

            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color: //  Fill with Solid color
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, rExtents)) {
                        if (brush != null) {
                            g.FillPolygon(brush, pts);
                        }
                    }

                    break;

                case FillType.Image: // Fill with Selected picture
                    this.FillImageContent(g, imageSpaceConverter, pts);
                    break;

                case FillType.CurrentImage:
                    this.FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
            }

            this.DrawBlockText(g, imageSpaceConverter, rMainBox, pts, styleSettings);

            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rExtents, RectangleF rMainBox)
        {
            // Returns without drawing when IsNecessaryToDrawShadow says no; otherwise it chooses a
            // blurred shadow or a solid one drawn from the extents.
            if (!this.IsNecessaryToDrawShadow())
            {
                return;
            }

            if (this.IsBlurShadow)
            {
                this.DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                this.DrawSolidContentShadow(g, imageSpaceConverter, rExtents);
            }
        }

        /// <summary>
        /// Text is clipped to the intersection of the outline polygon and the margin-adjusted body
        /// box, so it never spills into the arrow. The previous clip is restored in finally even if
        /// drawing throws. Fewer than two points give no usable polygon, so nothing is drawn.
        /// </summary>
        private void DrawBlockText(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBody, PointF[] pts, StyleSettings styleSettings)
        {
            if (!this.IsNecessaryToDrawBlockText()) {
                return;
            }

            if (pts == null || pts.Length <= 1) {
                return;
            }

            using (GraphicsPath outlinePath = new GraphicsPath()) {
                // Saved before any SetClip so the finally block can put it back.
                Region oldClip = g.Clip;
                try {
                    outlinePath.AddPolygon(pts);
                    g.SetClip(outlinePath);

                    // rBody is a by-value copy of the caller's rectangle, so adjusting it by ref
                    // here changes only this local.
                    this.UpdateRectangleWithMargin(ref rBody, imageSpaceConverter);
                    g.SetClip(rBody, CombineMode.Intersect);

                    this.DrawBlockText(g, imageSpaceConverter, rBody, styleSettings);
                }
                finally {
                    g.Clip = oldClip;
                }
            }
        }

        #endregion

        #region Public static method.

        /// <summary>
        /// Turns the fractions into lengths for a given box. The tip and the head's spread scale
        /// with the side the tip slides along, the arrow length with the other side, the head with
        /// the arrow length, and baseWidthReal is half the shaft thickness. Example: Right,
        /// 200x100, TipPosition 0.5, ArrowWidth 0.4, ArrowLength 0.3, HeadWidth 0.5, BaseWidth 0.5
        /// gives tip 50, spread 40, length 60, head 30, half-shaft 10.
        /// </summary>
        public static void CalcArrowPhysicalSize
            (RectangleF rBox, ArrowDirection arrowDirection, double arrowTipPosition, double arrowWidth, double arrowLength, double headWidth, double baseWidth,
                out double arrowTipPositionReal, out double arrowWidthReal, out double arrowLengthReal, out double headWidthReal, out double baseWidthReal)
        {
            // The tip is clamped first, so every returned length uses the clamped fraction.
            double tipPosition = GetResonableTipPosition(arrowTipPosition, arrowWidth, baseWidth);

            double refLength, secondLength;
            if (arrowDirection == ArrowDirection.Right || arrowDirection == ArrowDirection.Left)
            {
                refLength = rBox.Height;
                secondLength = rBox.Width;
            }
            else
            {
                refLength = rBox.Width;
                secondLength = rBox.Height;
            }

            arrowTipPositionReal = refLength * tipPosition;
            arrowWidthReal = refLength * arrowWidth;
            arrowLengthReal = secondLength * arrowLength;
            headWidthReal = arrowLengthReal * headWidth;
            // Half of arrowWidthReal times baseWidth, because the builders add and subtract it
            // around the tip to get both shaft edges.
            baseWidthReal = arrowWidthReal * baseWidth / 2;
        }

        /// <summary>
        /// Keeps the tip at least half the shaft thickness, as a fraction, from either end of the
        /// side, so the shaft edges at tip plus or minus baseWidthReal fall inside the box.
        /// Example: arrowWidth 0.4 and baseWidth 0.5 give a margin of 0.1, so 0.05 becomes 0.1,
        /// 0.95 becomes 0.9 and 0.5 stays. The low bound is checked first, so a margin above 0.5
        /// returns the margin itself.
        /// </summary>
        public static double GetResonableTipPosition(double tipPosition, double arrowWidth, double baseWidth)
        {
            double minMargin = arrowWidth * baseWidth / 2;
            if (tipPosition < minMargin) {
                return minMargin;
            }

            if (tipPosition > 1.0 - minMargin) {
                return 1.0 - minMargin;
            }

            return tipPosition;
        }

        #endregion
    }
}
