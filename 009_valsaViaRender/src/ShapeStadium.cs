/*
 * Draws, measures and clones a rectangle whose left and right ends are circular arcs. The arc size
 * is held as a ratio in [0, 1] of half the rectangle height. PhysicalArcHeight turns that ratio
 * into image pixels, and CalcArcRadius turns it into the radius and sweep used by CalcLength and
 * CalcArea. Drawing converts _rect to view coordinates and paints shadow, then glow. It then
 * fills, or clips a body drawer, to the path from ConstructStadiumPath, and strokes the outline
 * using both that path and the interpolated points from ConstructOutlinePathPoints.
 * ShapeSemiStadium derives from it and overrides the geometry for a single arc.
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
    public class ShapeStadium : ShapeRectangle
    {
        #region Fields (2)

        public const double DefaultArcHeightRatio = 1;
        /// <summary>
        /// The ArcHeightRatio setter clamps it to [0, 1]. 0 means no arc; 1 means an arc half the
        /// rectangle height deep.
        /// </summary>
        protected double _arcHeightRatio = DefaultArcHeightRatio;

        #endregion Fields

        #region Constructors (2)

        public ShapeStadium()
            : base()
        {
            _type = ShapeType.Stadium;
        }

        #endregion Constructors

        #region Properties (5)

        /// <summary>
        /// 设置圆弧高度
        /// </summary>
        /// <param name="height"></param>
        public bool SetPhysicalArcHeight(double height)
        {
            // The ratio is twice the height over the rectangle height, clamped by the setter. For
            // example, height 10 on a 40-high rectangle gives 0.5, and height 30 gives 1.5,
            // clamped to 1. With a non-positive rectangle height nothing changes and false is
            // returned.
            bool succeeded = false;
            if (_rect.Height > 0)
            {
                ArcHeightRatio = 2.0f * height / _rect.Height;
                succeeded = true;
            }
            return succeeded;
        }

        public double CalculateArcHeightRatio(double physicalHeight)
        {
            // Same formula as SetPhysicalArcHeight, but neither clamped nor stored; returns 0 when
            // the rectangle height is not positive. CalcLength and CalcArea pass it the capped
            // PhysicalArcHeight so the radius matches the arc actually allowed.
            double ratio = 0;
            if (_rect.Height > 0)
            {
                ratio = 2.0f * physicalHeight / _rect.Height;
            }
            return ratio;
        }

        /// <summary>
        /// 获取或设置圆弧高度比率
        /// 0 - 圆弧长度为0，退化为矩形
        /// 1 - 半圆弧
        /// </summary>
        public double ArcHeightRatio
        {
            get { return _arcHeightRatio; }
            set
            {
                // Out-of-range values are clamped rather than rejected.
                _arcHeightRatio = value;
                UtilValueRange.ClampDouble(ref _arcHeightRatio, 0, 1);
            }
        }

        /// <summary>
        /// 获取圆弧高度（单位:像素）
        /// </summary>
        public virtual double PhysicalArcHeight
        {
            get
            {
                // Half the height times the ratio, capped at half the width so the two arcs cannot
                // overlap. A 100x40 rectangle at ratio 1 gives 20; a 30x40 one gives 20, capped to
                // 15.
                double arcHeight = _arcHeightRatio * _rect.Height / 2;
                UtilValueRange.ClampDouble(ref arcHeight, 0, _rect.Width/2);
                return arcHeight;
            }
        }

        public bool HasArc
        {
            get
            {
                // Tests the ratio, not the physical height, so a zero-width rectangle with a
                // positive ratio still counts as having an arc.
                return _arcHeightRatio > 0;
            }
        }

        #endregion Properties

        #region Methods (22)


        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }
            // RectangleF is a struct, so converting the copy to view coordinates leaves _rect
            // unchanged. The shadow is painted before glow and content so they cover it.
            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            //绘制阴影
            DrawContentShadow(g, imageSpaceConverter, r);
            //绘制内容
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }
            RectangleF r = _rect;
            // Rectangles with a non-positive side are skipped here. The untransformed pass relies
            // instead on the checks in DrawContent.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            // The view rectangle is made relative to the view-space centre before drawing.
            UtilGraphic.RelateToPoint(ref r, center);
            //绘制阴影
            DrawContentShadow(g, imageSpaceConverter, r);
            //绘制内容
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r);   
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, bodyDrawer);    
            }

        }

        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            // Works from r rather than _rect and caps at r.Width/2; ConstructStadiumPath caps it
            // again at r.Height/2.
            double arcH = _arcHeightRatio * r.Height / 2;
            UtilValueRange.ClampDouble(ref arcH, 0, r.Width/2);
            return ConstructStadiumPath(r, arcH);
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Draws only the content with the mask style, with no shadow or glow.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            RectangleF r = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            DrawContent(g, imageSpaceConverter, r, styleSettings);
        }

        #region IShape Members

        public override object Clone()
        {
            // The ratio setter does not depend on the rectangle, so setting it after SetData is
            // not order-sensitive. CloneWithoutEffectResources differs only in using
            // CopyCommonDataWithoutEffectFrom.
            ShapeStadium clonedObject = new ShapeStadium();
            clonedObject.SetData(_rect);
            clonedObject.ArcHeightRatio = ArcHeightRatio;
            clonedObject.CopyCommonDataFrom(this);
            return clonedObject;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeStadium clonedObject = new ShapeStadium();
            clonedObject.SetData(_rect);
            clonedObject.ArcHeightRatio = ArcHeightRatio;
            clonedObject.CopyCommonDataWithoutEffectFrom(this);
            return clonedObject;
        }

        public override LengthMeasurement CalcLength()
        {
            LengthMeasurement lengthMeasurement = null;
            if (HasArc)
            {
                // Uses the capped arc height and recomputes the ratio from it, so a width cap also
                // shrinks the arcs in the measurement.
                double arcHeight = PhysicalArcHeight;

                double w = _rect.Height;
                // Length of each straight edge between the two arc chords.
                double h = _rect.Width - arcHeight * 2;
                double radius;
                double sweepAngle;
                CalcArcRadius(_rect.Height, CalculateArcHeightRatio(arcHeight), out radius, out sweepAngle);
                // Arc length is 2πr·sweep/360. For 100x40 at ratio 1, r is 20 and sweep 180,
                // giving about 62.83 per arc; with 60 per edge, the total is about 245.66.
                double segment1 = Math.PI * 2 * radius * sweepAngle / 360;

                lengthMeasurement = new LengthMeasurement();
                // Segments follow the outline: arc, top edge, arc, bottom edge.
                lengthMeasurement.AddSegment(segment1);
                lengthMeasurement.AddSegment(h);
                lengthMeasurement.AddSegment(segment1);
                lengthMeasurement.AddSegment(h);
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
                // The middle rectangle lies between the two arc chords. Each end adds a circular
                // segment: the arc's pie minus the triangle from its centre to the chord, whose
                // height is radius minus arc height. At ratio 1 the radius equals the arc height,
                // so the triangle is 0 and the segment is the whole 180° pie.
                double areaOfDrect = _rect.Height * (_rect.Width - 2 * arcHeight);

                double radius;
                double sweepAngle;
                CalcArcRadius(_rect.Height, CalculateArcHeightRatio(arcHeight), out radius, out sweepAngle);
                double areaOfPie = AreaMeasurementHelper.CalcAreaForPie(radius, sweepAngle);
                double areaOfTriange = (radius - arcHeight) * _rect.Height / 2;
                double areaOfSegmentOfCirle = areaOfPie - areaOfTriange;

                area = areaOfDrect + 2 * areaOfSegmentOfCirle;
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
            // gives ratio 0 and therefore corners.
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
            // One non-positive side or no arc gives the four rectangle corners.
            if (r.Width <= 0 || r.Height <= 0 || arcH <= 0)
            {
                UtilGraphic.GetCorners2(r, target);
                return target;
            }

            // Each arc's chord is vertical, spanning r's full height at these two x positions.
            double leftArcCenterX = r.X + arcH, topArcCenterY = r.Y,
                 rightArcCenterX = r.Right - arcH, bottomArcCenterY = r.Bottom;
            RectangleF leftArcRect, rightArcRect;
            double leftSa, leftSw;
            double rightSa, rightSw;
            //
            if (ShapeArc2.CalcArc(new PointF((float)leftArcCenterX, (float)bottomArcCenterY),
                new PointF((float)leftArcCenterX, (float)topArcCenterY),
                arcH, out leftArcRect, out leftSa, out leftSw) && ShapeArc2.CalcArc(new PointF((float)rightArcCenterX, (float)topArcCenterY),
               new PointF((float)rightArcCenterX, (float)bottomArcCenterY),
               arcH, out rightArcRect, out rightSa, out rightSw))
            {
                // Points run: left arc bottom to top, top edge, right arc top to bottom, then back
                // along the bottom. If either arc cannot be computed, the corners are used
                // instead.
                List<PointF> leftArc = InterpolationArc.GetPoints(leftArcRect, leftSa, leftSw);
                target.AddRange(leftArc);

                target.Add(new PointF((float)leftArcCenterX, (float)topArcCenterY));
                target.Add(new PointF((float)rightArcCenterX, (float)topArcCenterY));

                List<PointF> rightArc = InterpolationArc.GetPoints(rightArcRect, rightSa, rightSw);
                target.AddRange(rightArc);
                target.Add(new PointF((float)rightArcCenterX, (float)bottomArcCenterY));
                target.Add(new PointF((float)leftArcCenterX, (float)bottomArcCenterY));
            }
            else
            {
                UtilGraphic.GetCorners2(r, target);
            }

            return target;
        }

        /// <summary>
        /// 绘制阴影
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="r">控制矩形</param>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            // The blur shadow does not use r; only the solid shadow offsets it.
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }
            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r);
            }
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawContent(g, imageSpaceConverter, r, _styleSettings);
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // PhysicalArcHeight is in image pixels while r is in view coordinates, so it is scaled
            // by the zoom factor.
            double arcH = PhysicalArcHeight * imageSpaceConverter.ZoomFactor;
            using (GraphicsPath outlinePath = ConstructStadiumPath(r, arcH))
            {
                // The path is null only when r has neither width nor height.
                if (outlinePath == null)
                {
                    return;
                }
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
                // The outline gets both the path and the interpolated points. The points are
                // scaled from r's width rather than by the zoom factor.
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, outlinePath, outlinePoints, true);
            }
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            // Because r has some size here, ConstructStadiumPath cannot return null below. The
            // body is drawn clipped to the stadium path, then the outline is stroked outside the
            // clip scope.
            if (bodyDrawer != null && (r.Width > 0 || r.Height > 0))
            {
                double arcH = PhysicalArcHeight * imageSpaceConverter.ZoomFactor;
                using (new AutoClipRegionSetter(g, ConstructStadiumPath(r, arcH)))
                {
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }
                using (GraphicsPath outlinePath = ConstructStadiumPath(r, arcH))
                {
                    //边框
                    List<PointF> outlinePoints = ConstructOutlinePathPoints(r, bodyDrawer.LineSettings);
                    ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, outlinePath, outlinePoints, true);
                }
            }
        }

        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            double physicalOffsetX, physicalOffsetY;
            // r is a copy, so offsetting it leaves the caller's rectangle unchanged.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out physicalOffsetX, out physicalOffsetY);
            r.Offset((float)physicalOffsetX, (float)physicalOffsetY);

            StyleSettings actualDrawingSytleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, r, actualDrawingSytleSettings);
        }

        private GraphicsPath ConstructStadiumPath(RectangleF r, double arcHeight)
        {
            // The arc height is then capped at half r's height; at that cap each end is a half
            // circle.
            GraphicsPath outlinePath = new GraphicsPath();
            //
            UtilValueRange.ClampDouble(ref arcHeight, 0, r.Height / 2);
            // Returns null rather than an empty path when the rectangle has no size at all; the
            // path created above is released first.
            if (r.Width <= 0 && r.Height <= 0)
            {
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
            RectangleF leftArcRect, rightArcRect;
            double leftSa, leftSw;
            double rightSa, rightSw;
            //
            if (ShapeArc2.CalcArc(new PointF((float)leftArcCenterX, (float)bottomArcCenterY),
                    new PointF((float)leftArcCenterX, (float)topArcCenterY),
                    arcHeight, out leftArcRect, out leftSa, out leftSw)
                && ShapeArc2.CalcArc(new PointF((float)rightArcCenterX, (float)topArcCenterY),
                   new PointF((float)rightArcCenterX, (float)bottomArcCenterY),
                   arcHeight, out rightArcRect, out rightSa, out rightSw))
            {
                // Left arc, top edge, right arc, bottom edge. GraphicsPath joins each segment to
                // the previous one in the figure, and CloseFigure closes the last gap. If either
                // arc cannot be computed, the rectangle is used instead.
                outlinePath.AddArc(leftArcRect, (float)leftSa, (float)leftSw);
                //偏移迭加
                PointF p1 = new PointF((float)leftArcCenterX, (float)topArcCenterY);
                PointF p2 = new PointF((float)rightArcCenterX, (float)topArcCenterY);
                outlinePath.AddLine(p1, p2);

                outlinePath.AddArc(rightArcRect, (float)rightSa, (float)rightSw);
                PointF p3 = new PointF((float)rightArcCenterX, (float)bottomArcCenterY);
                PointF p4 = new PointF((float)leftArcCenterX, (float)bottomArcCenterY);
                outlinePath.AddLine(p3, p4);
            }
            else
            {
                outlinePath.AddRectangle(r);
            }
            outlinePath.CloseFigure();
            return outlinePath;
        }
        #endregion Methods

        /// <param name="rectHeight"></param>
        /// <param name="arcHeightRadio">圆弧高度与外形矩形高度的比</param>
        /// <param name="radius"></param>
        /// <param name="sweepAngle"></param>
        public static void CalcArcRadius(double rectHeight, double arcHeightRadio, out double radius, out double sweepAngle)
        {
            radius = 0;
            sweepAngle = 0;
            // Both outputs stay 0 for a non-positive height or ratio.
            if (rectHeight <= 0 || arcHeightRadio <= 0)
            {
                return;
            }

            // The ratio is arc height over half the chord, so alpha is the angle with that
            // tangent. The arc spans 4·alpha, and the radius is half the chord over sin(2·alpha).
            // For height 40 and ratio 0.5, alpha ≈ 26.57°, sweep ≈ 106.26° and radius = 20 / 0.8 =
            // 25. At ratio 1, sweep is 180° and radius is half the height.
            double alpha = Math.Atan(arcHeightRadio);
            sweepAngle = valsaVia.Utility.UnitConverter.Radian2Degree(alpha) * 4;
            radius = rectHeight / 2.0f / Math.Sin(alpha * 2);
        }
    }
}
