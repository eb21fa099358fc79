/*
 * Draws, measures and clones a rectangle with a circular arc on only one end, the left or right
 * end as set by _direction. It keeps ShapeStadium's ratio, radius and drawing flow. It overrides
 * the arc height cap, the length and area formulas, and both path builders, which produce one arc
 * and straight edges elsewhere. Direction changes made through SetDirection or FlipShape also pass
 * Geometary to UpdateShapeEffectResource; the Direction setter does not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeSemiStadium : ShapeStadium
    {
        #region Fields (1)

        /// <summary>
        /// New shapes start with the arc on the left end.
        /// </summary>
        public const HorizontalDirection DefaultDirection = HorizontalDirection.Left;
        private HorizontalDirection _direction;

        #endregion Fields

        #region Constructors (2)

        public ShapeSemiStadium()
            : base()
        {
            _type = ShapeType.SemiStadium;
            _direction = DefaultDirection;
        }

        #endregion Constructors

        #region Properties (5)

        /// <summary>
        /// 设置外形弧线开口方向
        /// </summary>
        /// <param name="direction"></param>
        public void SetDirection(HorizontalDirection direction)
        {
            // Unlike the Direction setter, this also refreshes effect resources for the geometry.
            _direction = direction;
            UpdateShapeEffectResource(ShapeSettingsType.Geometary);
        }

        /// <summary>
        /// 获取或设置外形弧线开口方向
        /// </summary>
        public HorizontalDirection Direction
        {
            get { return _direction; }

            set
            {
                // Stores the value only; both clone methods set direction through here.
                _direction = value;
            }
        }

        public override double PhysicalArcHeight
        {
            get
            {
                // Capped at the full width rather than half, since only one end has an arc. A
                // 30x40 rectangle at ratio 1 gives 20 here, where ShapeStadium gives 15.
                double arcHeight = _arcHeightRatio * _rect.Height / 2;
                UtilValueRange.ClampDouble(ref arcHeight, 0, _rect.Width);
                return arcHeight;
            }
        }
        #endregion Properties

        #region Methods (26)

        public override void FlipShape(FlipResult flip)
        {
            // HorizontalFlip maps the direction according to the flip, then geometry effect
            // resources are refreshed.
            _direction = UtilFlip.HorizontalFlip(_direction, flip);
            UpdateShapeEffectResource(ShapeSettingsType.Geometary);
        }

        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // Works from r rather than _rect and caps at r.Width; ConstructSemiStadiumPath caps it
            // again at r.Height/2.
            double arcH = _arcHeightRatio * r.Height / 2;
            UtilValueRange.ClampDouble(ref arcH, 0f, r.Width);
            return ConstructSemiStadiumPath(r, arcH, Direction);
        }

        #region IShape Members

        public override object Clone()
        {
            // Rectangle, ratio and direction are set before common data.
            // CloneWithoutEffectResources differs only in copying common data without effects.
            ShapeSemiStadium clonedObject = new ShapeSemiStadium();
            clonedObject.SetData(_rect);
            clonedObject.ArcHeightRatio = ArcHeightRatio;
            clonedObject.Direction = Direction;
            clonedObject.CopyCommonDataFrom(this);
            return clonedObject;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeSemiStadium clonedObject = new ShapeSemiStadium();
            clonedObject.SetData(_rect);
            clonedObject.ArcHeightRatio = ArcHeightRatio;
            clonedObject.Direction = Direction;
            clonedObject.CopyCommonDataWithoutEffectFrom(this);
            return clonedObject;
        }

        public override LengthMeasurement CalcLength()
        {
            LengthMeasurement lengthMeasurement = null;
            // HasArc tests only the ratio; with a zero ratio the plain rectangle perimeter is
            // used.
            if (HasArc)
            {
                // Uses the capped arc height and rederives the ratio from it, so the radius and
                // sweep match the arc actually allowed.
                double arcHeight = PhysicalArcHeight;

                double w = _rect.Height;
                double h = _rect.Width;
                double radius;
                double sweepAngle;
                CalcArcRadius(_rect.Height, CalculateArcHeightRatio(arcHeight), out radius, out sweepAngle);
                double segment1 = Math.PI * 2 * radius * sweepAngle / 360;
                // Top and bottom edges run from the arc chord to the flat end, so each is the
                // width minus one arc height.
                double segment2 = h - arcHeight;

                lengthMeasurement = new LengthMeasurement();
                // Segments follow the outline: arc, top edge, flat end (the full height), bottom
                // edge. For 100x40 at ratio 1 that is about 62.83 + 80 + 40 + 80 = 262.83.
                lengthMeasurement.AddSegment(segment1);
                lengthMeasurement.AddSegment(segment2);
                lengthMeasurement.AddSegment(w);
                lengthMeasurement.AddSegment(segment2);
            }
            else
            {
                lengthMeasurement = LengthMeasurementHelper.CalcPerimeterForRectangle(_rect);
            }
            return lengthMeasurement;
        }

        public override double CalcArea()
        {
            double area = 0;
            if (HasArc)
            {
                double arcHeight = PhysicalArcHeight;
                // The rectangle from the chord to the flat end plus one circular segment (pie
                // minus the centre-to-chord triangle). For 100x40 at ratio 1 that is 40 × 80 =
                // 3200, plus a pie of radius 20 and 180° whose triangle is 0.
                double areaOfDrect = _rect.Height * (_rect.Width - arcHeight);

                double radius;
                double sweepAngle;
                CalcArcRadius(_rect.Height, CalculateArcHeightRatio(arcHeight), out radius, out sweepAngle);
                double areaOfPie = AreaMeasurementHelper.CalcAreaForPie(radius, sweepAngle);
                double areaOfTriange = (radius - arcHeight) * _rect.Height / 2;
                double areaOfSegmentOfCirle = areaOfPie - areaOfTriange;

                area = areaOfDrect + areaOfSegmentOfCirle;
            }
            else
            {
                area = AreaMeasurementHelper.CalcAreaForRect(_rect);
            }
            return area;
        }

        #endregion IShape Members

        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            //根据线条宽度和目标范围调整大小
            double ratio = _rect.Width <= 0 ? 0 : r.Width / _rect.Width;
            // Scales the image-space arc height to r by width, then caps it at r.Height/2. For
            // example, a _rect 100 wide drawn 200 wide doubles it. A non-positive _rect width
            // gives ratio 0, which leads to the corner fallback.
            double arcH = PhysicalArcHeight * ratio;
            UtilValueRange.ClampDouble(ref arcH, 0, r.Height / 2);
            //
            List<PointF> target = new List<PointF>();
            //组合路径
            if (r.Width <= 0 && r.Height <= 0)
            {
                // Empty list when r has neither width nor height.
                return target;
            }
            // One non-positive side or no arc gives the four rectangle corners instead.
            if (r.Width <= 0 || r.Height <= 0 || arcH <= 0)
            {
                UtilGraphic.GetCorners2(r, target);
                return target;
            }

            // The arc's chord is vertical, spanning r's full height at r.X + arcH for a left arc
            // or r.Right - arcH for a right arc.
            double leftArcCenterX = r.X + arcH, topArcCenterY = r.Y,
                 rightArcCenterX = r.Right - arcH, bottomArcCenterY = r.Bottom;
            RectangleF arcRect;
            double sa, sw;
            //
            bool complete = false;
            // Left: interpolated arc from bottom to top, then along the top to the right corners
            // and back along the bottom to the chord.
            if (_direction == HorizontalDirection.Left)
            {
                if (ShapeArc2.CalcArc(new PointF((float)leftArcCenterX, (float)bottomArcCenterY),
                    new PointF((float)leftArcCenterX, (float)topArcCenterY),
                    arcH, out arcRect, out sa, out sw))
                {
                    List<PointF> leftArc = InterpolationArc.GetPoints(arcRect, sa, sw);
                    target.AddRange(leftArc);

                    target.Add(new PointF((float)leftArcCenterX, (float)topArcCenterY));
                    target.Add(new PointF(r.Right, (float)topArcCenterY));
                    target.Add(new PointF(r.Right, (float)r.Bottom));
                    target.Add(new PointF((float)leftArcCenterX, (float)bottomArcCenterY));
                    complete = true;
                }
            }
            else
            {
                // Right: starts at the bottom-left corner, goes up the flat end and along the top
                // to the chord, follows the arc top to bottom, then returns to the bottom-left
                // point.
                if (ShapeArc2.CalcArc(new PointF((float)rightArcCenterX, (float)topArcCenterY),
                   new PointF((float)rightArcCenterX, (float)bottomArcCenterY),
                   arcH, out arcRect, out sa, out sw))
                {
                    List<PointF> rightArc = InterpolationArc.GetPoints(arcRect, sa, sw);

                    target.Add(new PointF(r.X, r.Bottom));
                    target.Add(new PointF(r.X, (float)topArcCenterY));
                    target.Add(new PointF((float)rightArcCenterX, (float)topArcCenterY));
                    target.AddRange(rightArc);
                    target.Add(new PointF((float)rightArcCenterX, (float)bottomArcCenterY));
                    target.Add(new PointF(r.X, (float)bottomArcCenterY));
                    complete = true;
                }

            }
            // If the arc cannot be computed, the rectangle corners are used.
            if (!complete)
            {
                UtilGraphic.GetCorners2(r, target);
            }

            return target;
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // Returning here keeps ConstructSemiStadiumPath from returning null below, since this
            // is the only case in which it does.
            if (r.Width <= 0 && r.Height <= 0)
            {
                return;
            }
            // PhysicalArcHeight is in image pixels while r is in view coordinates, so it is scaled
            // by the zoom factor.
            double arcH = PhysicalArcHeight * imageSpaceConverter.ZoomFactor;
            // One path serves the fill, the text block and the outline. Fill types other than the
            // three handled fill nothing, but text and outline are still drawn.
            using (GraphicsPath outlinePath = ConstructSemiStadiumPath(r, arcH, Direction))
            {
                //内容
                switch (styleSettings.FillSettings.FillType)
                {
                    case FillType.Color:
                    case FillType.Gradient:
                        {
                            using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                            {
                                if (brush != null)
                                {
                                    g.FillPath(brush, outlinePath);
                                }
                            }
                        }
                        break;
                    case FillType.Image:
                        {
                            FillImageContent(g, imageSpaceConverter, outlinePath, r);
                        }
                        break;
                    case FillType.CurrentImage:
                        {
                            FillCurrentImageContent(g, imageSpaceConverter, outlinePath, r);
                        }
                        break;
                }
                // Text goes after the fill and before the outline, so the outline is drawn over
                // it.
                DrawTextBlock(g, imageSpaceConverter, r, outlinePath);
                //边框
                List<PointF> outlinePoints = ConstructOutlinePathPoints(r, styleSettings.LineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, outlinePath, outlinePoints, true);
            }
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            // Unlike ShapeStadium, r's size is not checked here, so the path can be null and is
            // tested below.
            if (bodyDrawer != null)
            {
                double arcH = PhysicalArcHeight * imageSpaceConverter.ZoomFactor;
                // The body is drawn clipped to a path built with the same arguments as the outline
                // path.
                using (new AutoClipRegionSetter(g, ConstructSemiStadiumPath(r, arcH, Direction)))
                {
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }
                using (GraphicsPath outlinePath = ConstructSemiStadiumPath(r, arcH, Direction))
                {
                    //边框
                    if (outlinePath != null)
                    {
                        List<PointF> outlinePoints = ConstructOutlinePathPoints(r, bodyDrawer.LineSettings);
                        ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, outlinePath, outlinePoints, true);
                    }
                }
            }
        }

        private GraphicsPath ConstructSemiStadiumPath(RectangleF r, double arcHeight, HorizontalDirection direction)
        {
            // The arc height is capped at half r's height before any shape is chosen; at that cap
            // the arc is a half circle.
            GraphicsPath outlinePath = new GraphicsPath();
            //
            UtilValueRange.ClampDouble(ref arcHeight, 0, r.Height / 2);
            if (r.Width <= 0 && r.Height <= 0)
            {
                // Callers get null here; the path created above is released first.
                outlinePath.Dispose();
                return null;
            }
            // A non-positive side or no arc gives a plain rectangle path.
            if (r.Width <= 0 || r.Height <= 0 || arcHeight <= 0)
            {
                outlinePath.AddRectangle(r);
                return outlinePath;
            }

            //绘制弧线边缘
            double leftArcCenterX = r.X + arcHeight,
                     topArcCenterY = r.Y,
                     rightArcCenterX = r.Right - arcHeight,
                     bottomArcCenterY = r.Bottom;
            RectangleF arcRect;
            double sa, sw;
            //
            bool complete = false;
            if (direction == HorizontalDirection.Left)
            {
                // Left: arc from bottom to top, then top edge, then the right side.
                if (ShapeArc2.CalcArc(new PointF((float)leftArcCenterX, (float)bottomArcCenterY),
                    new PointF((float)leftArcCenterX, (float)topArcCenterY),
                    arcHeight, out arcRect, out sa, out sw))
                {
                    outlinePath.AddArc(arcRect, (float)sa, (float)sw);
                    //偏移迭加
                    PointF p1 = new PointF((float)leftArcCenterX, (float)topArcCenterY);
                    PointF p2 = new PointF(r.Right, (float)topArcCenterY);
                    outlinePath.AddLine(p1, p2);
                    PointF p3 = new PointF(r.Right, (float)r.Bottom);
                    outlinePath.AddLine(p2, p3);
                    PointF p4 = new PointF((float)leftArcCenterX, (float)bottomArcCenterY);
                    // This line starts at rightArcCenterX rather than at p3. GraphicsPath joins it
                    // to p3, so the stroke still runs from the bottom-right corner along the
                    // bottom to the chord.
                    outlinePath.AddLine(new PointF((float)rightArcCenterX, (float)bottomArcCenterY), p4);
                    complete = true;
                }
            }
            else
            {
                // Right: flat left end, top edge to the chord, arc top to bottom, then bottom edge
                // back to r.X. CloseFigure below closes the shape.
                if (ShapeArc2.CalcArc(new PointF((float)rightArcCenterX, (float)topArcCenterY),
                   new PointF((float)rightArcCenterX, (float)bottomArcCenterY),
                   arcHeight, out arcRect, out sa, out sw))
                {
                    PointF p1 = new PointF(r.X, r.Bottom);
                    PointF p2 = new PointF(r.X, r.Y);
                    PointF p3 = new PointF((float)rightArcCenterX, r.Y);
                    outlinePath.AddLine(p1, p2);
                    outlinePath.AddLine(p2, p3);
                    outlinePath.AddArc(arcRect, (float)sa, (float)sw);
                    PointF p4 = new PointF((float)rightArcCenterX, (float)bottomArcCenterY);
                    PointF p5 = new PointF(r.X, (float)bottomArcCenterY);
                    outlinePath.AddLine(p4, p5);
                    complete = true;
                }
            }
            // If the arc cannot be computed, the whole rectangle is used.
            if (!complete)
            {
                outlinePath.AddRectangle(r);
            }
            outlinePath.CloseFigure();
            return outlinePath;
        }
        #endregion Methods
    }
}
