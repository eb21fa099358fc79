/*
 * Models an arc given by two endpoints and a signed perpendicular offset of the arc from the chord
 * midpoint. It draws that arc, or a straight line when the endpoints coincide or the offset is
 * negligible. Each setter of the three defining values calls UpdateArcData, which runs the static
 * CalcArc to turn them into the bounding box and start and sweep angles kept by the ShapeArc base.
 * Drawing, masking and length all branch on HasArc: the arc case goes through the base class and
 * the DrawContent overloads here, the line case through local line and shadow helpers working in
 * view coordinates. The sign of the offset picks the side of the chord the arc bulges toward, so
 * mirroring negates it.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.Render
{
    public class ShapeArc2 : ShapeArc
    {
        /// <summary>
        /// A zero offset, with the default coincident endpoints, leaves a new shape in the
        /// straight-line state until its points and offset are set.
        /// </summary>
        public ShapeArc2()
        {
            _type = ShapeType.Arc2;
            _midDistance = 0;
        }

        /// <summary>
        /// Each setter recomputes the arc with a mix of old and new values; the final UpdateArcData
        /// runs on the complete set before the effect resources are refreshed for the free-path
        /// setting.
        /// </summary>
        public void SetArc2Data(PointF ptStart, PointF ptEnd, double midDistance)
        {
            StartingPoint = ptStart;
            EndingPoint = ptEnd;
            MidPointDistance = midDistance;
            UpdateArcData();
            UpdateShapeEffectResource(ShapeSettingsType.FreePath);
        }

        #region Properties

        /// <summary>
        /// Start, end and offset are stored raw, and each setter recomputes BodyBox and the angles
        /// at once so they never lag behind the defining values.
        /// </summary>
        public PointF StartingPoint
        {
            get { return _ptStart; }
            set
            {
                _ptStart = value;
                UpdateArcData();
            }
        }

        public PointF EndingPoint
        {
            get { return _ptEnd; }
            set
            {
                _ptEnd = value;
                UpdateArcData();
            }
        }

        /// <summary>
        /// The chord midpoint is moved perpendicular to the chord by the clamped offset, to one
        /// side for a non-negative offset and to the other for a negative one. Because clamping
        /// happens here, the stored MidPointDistance may exceed half the chord while this point
        /// stays within a semicircle.
        /// </summary>
        public PointF MidPoint
        {
            get
            {
                PointF center = UtilGraphic.CalcLineCenter(StartingPoint, EndingPoint);
                PointF pt = new PointF();
                double midDistance = ClampMidPointDistance(StartingPoint, EndingPoint, MidPointDistance);
                bool clockwise;
                if (midDistance >= 0)
                {
                    clockwise = true;
                }
                else
                {
                    midDistance = -midDistance;
                    clockwise = false;
                }
                UtilGraphic.ConstructPerpendicularPoint(center, EndingPoint, midDistance, out pt, clockwise);
                return pt;
            }
        }

        public double MidPointDistance
        {
            get { return _midDistance; }
            set
            {
                _midDistance = value;
                UpdateArcData();
            }
        }

        /// <summary>
        /// A dragged point becomes a signed offset through CalcMidPointDistance, so a point farther
        /// than half the chord from the chord yields a semicircle.
        /// </summary>
        public void SetMidPoint(PointF pt)
        {
            MidPointDistance = CalcMidPointDistance(_ptStart, _ptEnd, pt);
        }

        #endregion

        #region IShape Members

        /// <summary>
        /// The clone's arc geometry is rebuilt from the three defining values through the setters
        /// before the common shape data is copied.
        /// </summary>
        public override object Clone()
        {
            ShapeArc2 clone = new ShapeArc2();
            clone.StartingPoint = this.StartingPoint;
            clone.EndingPoint = this.EndingPoint;
            clone.MidPointDistance = this.MidPointDistance;
            clone.CopyCommonDataFrom(this);
            return clone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeArc2 clone = new ShapeArc2();
            clone.StartingPoint = this.StartingPoint;
            clone.EndingPoint = this.EndingPoint;
            clone.MidPointDistance = this.MidPointDistance;
            clone.CopyCommonDataWithoutEffectFrom(this);
            return clone;
        }

        /// <summary>
        /// The fields are moved directly, so the arc is recomputed once; the offset is measured
        /// relative to the chord and does not change under translation.
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            UtilGraphic.TranslatePoint(ref _ptStart, xDelta, yDelta);
            UtilGraphic.TranslatePoint(ref _ptEnd, xDelta, yDelta);
            UpdateArcData();
        }

        /// <summary>
        /// Reports the chord midpoint, not the circle's center.
        /// </summary>
        public override PointF Center
        {
            get
            {
                return UtilGraphic.CalcLineCenter(StartingPoint, EndingPoint);
            }
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }
            // A real arc is left to the base ShapeArc drawing; otherwise a straight segment is
            // drawn between the endpoints converted to view coordinates.
            if (HasArc(this))
            {
                base.DrawShape(g, imageSpaceConverter, bodyDrawer);
            }
            else
            {
                Arc2Data data2 = GetDataInViewCoord(imageSpaceConverter);
                // Shadow and glow are drawn first so the line is painted over them.
                DrawLineShadow(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint);
                DrawContentGlow(g, imageSpaceConverter);

                // A body drawer's line settings take precedence over the shape's own style.
                if (bodyDrawer == null)
                {
                    DrawLine(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint, _styleSettings.LineSettings);
                }
                else
                {
                    DrawLine(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint, bodyDrawer.LineSettings);
                }
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }
            if (HasArc(this))
            {
                // The base transformed draw is used here.
                base.DrawShapeWithTransformation(g, imageSpaceConverter, bodyDrawer);
            }
            else
            {
                Arc2Data data2 = GetDataInViewCoord(imageSpaceConverter);
                DrawLineShadow(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint);
                DrawContentGlow(g, imageSpaceConverter);

                if (bodyDrawer == null)
                {
                    DrawLine(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint, _styleSettings.LineSettings);
                }
                else
                {
                    DrawLine(g, imageSpaceConverter, data2.StartingPoint, data2.EndingPoint, bodyDrawer.LineSettings);
                }
            }
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            if (g == null)
            {
                return;
            }
            if (HasArc(this))
            {
                base.DrawShapeMask(g, imageSpaceConverter, maskType);
            }
            else
            {
                // For a straight segment the mask is a line drawn with style settings derived from
                // the shape's style for the requested mask type.
                Arc2Data data = GetDataInViewCoord(imageSpaceConverter);
                StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
                DrawLine(g, imageSpaceConverter, data.StartingPoint, data.EndingPoint, styleSettings.LineSettings);
            }
        }

        /// <summary>
        /// Arc length is the circumference times the fraction of a turn swept. For example, a
        /// BodyBox 10 wide (radius 5) with a 90 degree sweep gives 2·π·5·90/360 ≈ 7.85. Without an
        /// arc, the endpoint distance is measured.
        /// </summary>
        public override LengthMeasurement CalcLength()
        {
            LengthMeasurement lm = null;
            if (HasArc(this))
            {
                double radius = this.BodyBox.Width / 2;
                double len = 2 * Math.PI * radius * SweepAngle / 360;
                lm = new LengthMeasurement();
                lm.AddSegment(len);
            }
            else
            {
                lm = LengthMeasurementHelper.CalcLengthForLine(_ptStart, _ptEnd);
            }
            return lm;
        }

        /// <summary>
        /// The three overloads draw the arc in box r with the angles stored by UpdateArcData. They
        /// use the shape's own, a supplied, or the body drawer's line settings.
        /// </summary>
        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            ShapeHelper.DrawArcInViewCoord(g, imageSpaceConverter, r, _angleStart, _angleSweep, _styleSettings.LineSettings);
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            ShapeHelper.DrawArcInViewCoord(g, imageSpaceConverter, r, _angleStart, _angleSweep, styleSettings.LineSettings);
        }

        protected override void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            ShapeHelper.DrawArcInViewCoord(g, imageSpaceConverter, r, _angleStart, _angleSweep, bodyDrawer.LineSettings);
        }

        public override void FlipShape(FlipResult flip)
        {
            System.Collections.Generic.List<PointF> ptList = new System.Collections.Generic.List<PointF>();
            ptList.Add(this.StartingPoint);
            ptList.Add(this.EndingPoint);
            // Both endpoints are mirrored together; if UtilFlip reports no change, nothing is
            // updated.
            if (UtilFlip.FlipPoints(ptList, flip))
            {
                this.StartingPoint = ptList[0];
                this.EndingPoint = ptList[1];
                // Mirroring on one axis reverses the handedness of the start-to-end direction, so
                // the offset sign is negated to keep the arc on the mirrored side.
                if ((flip == FlipResult.FlipX) || (flip == FlipResult.FlipY))
                {
                    this.MidPointDistance = -this.MidPointDistance;
                }
                this.UpdateArcData();
                this.UpdateShapeEffectResource(ShapeSettingsType.FreePath);
            }
        }

        #endregion

        #region Inernal Methods

        /// <summary>
        /// When CalcArc fails, only BodyBox is replaced, by the rectangle spanning the two
        /// endpoints. StartAngle and SweepAngle keep their previous values.
        /// </summary>
        private void UpdateArcData()
        {
            RectangleF rBox;
            double angleStart;
            double angleSweep;
            if (CalcArc(StartingPoint, EndingPoint, MidPointDistance, out rBox, out angleStart, out angleSweep))
            {
                BodyBox = rBox;
                StartAngle = angleStart;
                SweepAngle = angleSweep;
            }
            else
            {
                BodyBox = UtilGraphic.CalcExtents2(new PointF[] { StartingPoint, EndingPoint });
            }

        }

        /// <summary>
        /// Without a converter the image coordinates are used unchanged; otherwise both points and
        /// the offset distance are mapped to view space.
        /// </summary>
        private Arc2Data GetDataInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            Arc2Data data = new Arc2Data();
            if (imageSpaceConverter == null)
            {
                data.StartingPoint = _ptStart;
                data.EndingPoint = _ptEnd;
                data.MidPointDistance = _midDistance;
            }
            else
            {
                data.StartingPoint = ImageSpaceConverterHelper.ImageToView(imageSpaceConverter, _ptStart);
                data.EndingPoint = ImageSpaceConverterHelper.ImageToView(imageSpaceConverter, _ptEnd);
                data.MidPointDistance = imageSpaceConverter.DistanceImageToView(_midDistance);
            }
            return data;
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptStart, PointF ptEnd, OutlineSettings settings)
        {
            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptStart, ptEnd, settings);
        }

        private void DrawLineShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptStart, PointF ptEnd)
        {
            // Blur shadows use the base content shadow; solid shadows redraw the line displaced by
            // the shadow offset.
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
                DrawSolidLineShadow(g, imageSpaceConverter, ptStart, ptEnd);
            }
        }

        private void DrawSolidLineShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptStart, PointF ptEnd)
        {
            double xOffset, yOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);
            // PointF parameters are copies, so shifting them does not move the caller's points.
            UtilGraphic.TranslatePoint(ref ptStart, (float)xOffset, (float)yOffset);
            UtilGraphic.TranslatePoint(ref ptEnd, (float)xOffset, (float)yOffset);
            StyleSettings shadowSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawLine(g, imageSpaceConverter, ptStart, ptEnd, shadowSettings.LineSettings);
        }

        /// <summary>
        /// Clamps the offset to half the chord and returns false, with a zero-size box at ptStart,
        /// when no arc exists. Otherwise it finds the circle center, a square box around the
        /// circle, and the start angle and normalized sweep from the center to each endpoint.
        /// </summary>
        public static bool CalcArc(PointF ptStart, PointF ptEnd, double midPointDistance, out RectangleF rBox, out double angleStart, out double angleSweep)
        {
            rBox = new RectangleF(ptStart, new Size(0, 0));
            angleStart = 0;
            angleSweep = 0;
            midPointDistance = ClampMidPointDistance(ptStart, ptEnd, midPointDistance);
            if (!HasArc(ptStart, ptEnd, midPointDistance))
            {
                return false;
            }
            // Swapping the endpoints puts the center on the other side of the chord and makes the
            // sweep run from the former end to the former start.
            if (midPointDistance < 0)
            {
                //swap ptStart and ptEnd
                PointF t = ptStart;
                ptStart = ptEnd;
                ptEnd = t;
            }

            double centerX, centerY;
            CalcArcCenter(ptStart, ptEnd, midPointDistance, out centerX, out centerY);

            PointF ptCenter = new PointF((float)centerX, (float)centerY);
            // This is twice the center-to-endpoint distance, the circle's diameter, which becomes
            // the side of the square bounding box.
            double radius = UtilGraphic.CalcDistance(ptStart.X, ptStart.Y, centerX, centerY) * 2;
            rBox = UtilGraphic.CreateRectangleFAtCenter(ptCenter, (float)radius, (float)radius);

            angleStart = UtilGraphic.CalcLineAngleDegree(ptCenter, ptStart);
            double angleEnd = UtilGraphic.CalcLineAngleDegree(ptCenter, ptEnd);

            angleSweep = UtilValue.NormalizeRotation(angleEnd - angleStart);

            return true;
        }

        /// <summary>
        /// With half-chord L and offset m, the radius is r = (L²/m + m)/2, and the center lies
        /// sqrt(r² − L²) from the chord midpoint, opposite the MidPoint side. For example, chord 8
        /// gives L = 4, and m = 2 gives r = 5 and d = 3, so 5 − 3 = 2 matches m. At m = L, d = 0,
        /// giving a semicircle.
        /// </summary>
        private static void CalcArcCenter(PointF ptStart, PointF ptEnd, double midPointDistance, out double xCenter, out double yCenter)
        {
            //calculate the radius
            double L = UtilGraphic.CalcDistForPoints(ptStart, ptEnd) / 2;

            // A negative m gives a negative r, but only r² is used below; the side comes from the
            // endpoint swap in CalcArc.
            double r = ((L * L / midPointDistance + midPointDistance) / 2);

            double distance = r * r - L * L;
            // With |m| ≤ L, |r| ≥ L, so the guard only absorbs rounding that could make r² − L²
            // slightly negative.
            double d = (distance <= 0) ? 0 : System.Math.Sqrt(distance);

            //calculate the center
            PointF ptCenter = new PointF();
            UtilGraphic.ConstructPerpendicularPoint(new PointF((ptStart.X + ptEnd.X) / 2f, (ptStart.Y + ptEnd.Y) / 2f), ptEnd, d, out ptCenter, false);
            xCenter = ptCenter.X;
            yCenter = ptCenter.Y;
        }

        /// <summary>
        /// Uses the stored, unclamped offset and returns false for null.
        /// </summary>
        public static bool HasArc(ShapeArc2 shape)
        {
            bool hasArc = false;
            if (shape != null)
            {
                hasArc = HasArc(shape.StartingPoint, shape.EndingPoint, shape.MidPointDistance);
            }

            return hasArc;
        }

        /// <summary>
        /// An arc needs distinct endpoints and an offset magnitude of at least MinMidDistance.
        /// </summary>
        private static bool HasArc(PointF ptStart, PointF ptEnd, double midPointDistance)
        {
            return (ptStart != ptEnd) && (System.Math.Abs(midPointDistance) >= MinMidDistance);
        }

        /// <summary>
        /// Copies the raw defining values; nothing happens if either argument is null.
        /// </summary>
        public static void GetShapeData(ShapeArc2 shape, Arc2Data data)
        {
            if ((shape != null) && (data != null))
            {
                data.StartingPoint = shape.StartingPoint;
                data.EndingPoint = shape.EndingPoint;
                data.MidPointDistance = shape.MidPointDistance;
            }
        }

        /// <summary>
        /// The distance from the line is capped at half the chord and made negative when ptMid lies
        /// to the right of start-to-end. For example, with chord 10, a point 7 away on the right
        /// gives −5.
        /// </summary>
        public static double CalcMidPointDistance(PointF ptStart, PointF ptEnd, PointF ptMid)
        {
            double distance = Utility.UtilVector2D.DistToLine(ptStart, ptEnd, ptMid);
            double maxDistance = UtilGraphic.CalcDistForPoints(ptStart, ptEnd) / 2;
            if (distance > maxDistance)
            {
                distance = maxDistance;
            }
            if (UtilGraphic.DeterminePointOnLineSide(ptStart, ptEnd, ptMid) == PointLinePosition.Right)
            {
                distance = -distance;
            }

            return distance;
        }

        /// <summary>
        /// Limits the offset to plus or minus half the chord, the semicircle case. For example,
        /// chord 10 turns 7 into 5 and −7 into −5, and leaves 3 unchanged.
        /// </summary>
        private static double ClampMidPointDistance(PointF ptStart, PointF ptEnd, double midPointDistance)
        {
            double distance = midPointDistance;
            double maxDistance = UtilGraphic.CalcDistForPoints(ptStart, ptEnd) / 2;
            if (distance > maxDistance)
            {
                distance = maxDistance;
            }
            else if (distance < -maxDistance)
            {
                distance = -maxDistance;
            }
            return distance;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// The smallest offset magnitude still treated as an arc.
        /// </summary>
        public const double MinMidDistance = 1E-10;
        private PointF _ptStart;
        private PointF _ptEnd;
        private double _midDistance;
        #endregion
    }
}
