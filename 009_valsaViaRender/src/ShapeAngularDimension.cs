/*
 * Renders an angular dimension: two extension lines from a shared center, an arc between them
 * showing the measured angle, and a label with the angle text. The defining points and arc factors
 * live in an AngularDimensionData instance, and UpdateTransientData derives the arc and the
 * extension-line origins from them; every setter and mover reruns it. The static CalcDataFor*
 * helpers work on a copy of the data and clamp the requested change, and the instance setters then
 * apply that copy through SetData. Drawing reads the cached arc and origins, converts them to view
 * coordinates, and records the rotated label rectangle in TextBoxPolygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeAngularDimension : Shape
    {
        /// <summary>
        /// Corners of the rotated label box in view coordinates; refilled on each DrawAngleText and
        /// cleared when the label is blank.
        /// </summary>
        private List<PointF> _textBoxPolygon;
        /// <summary>
        /// Center, StartPoint, EndPoint, ArcSizeFactor and ArcOrigin; everything else here is
        /// derived from this.
        /// </summary>
        private AngularDimensionData _data;
        private AngularDimensionSettings _angularDimensionSettings;
        /// <summary>
        /// Arc in image coordinates, rebuilt by UpdateTransientData; it stays empty (zero-size
        /// rect, zero angles) when the radius works out to zero.
        /// </summary>
        private ArcDef _arc;
        /// <summary>
        /// Start of each extension line: Center when ArcOrigin &lt;= 0, otherwise a point on the
        /// ray toward StartPoint or EndPoint, as set by CalcExtensionLine.
        /// </summary>
        private PointF _ptOriginStartExtensionLine;
        private PointF _ptOriginEndExtensionLine;

        public ShapeAngularDimension()
        {
            _type = ShapeType.DimensionAngular;
            _arc = new ArcDef();
            _textBoxPolygon = new List<PointF>();
            _data = new AngularDimensionData();
            _angularDimensionSettings = new AngularDimensionSettings();

            // Called last because it writes into _styleSettings, which the base type supplies.
            InitDefaultSettings();
        }

        private void InitDefaultSettings()
        {
            // Both line ends get triangle arrowheads, so the arc is drawn with an arrow at each
            // end by default; UnsetArrows resets them.
            _styleSettings.LineSettings.StartArrow = 
                LineArrowHeadsProvider.GetInstance().CreateArrow_Triangle();

            _styleSettings.LineSettings.EndArrow =
                LineArrowHeadsProvider.GetInstance().CreateArrow_Triangle();
        }

        #region Shape override

        public override void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }

            // Drawn in this order so the arc covers the extension lines and the label covers both.
            DrawExtensionLines(g, imageSpaceConverter);
            DrawArcLine(g, imageSpaceConverter);
            DrawAngleText(g, imageSpaceConverter, StyleSettings);
        }

        public override object Clone()
        {
            ShapeAngularDimension shape = new ShapeAngularDimension();

            // CopyDataTo copies into the new shape's own data and settings objects, so the clone
            // shares no data or settings instance with this shape.
            CopyDataTo(shape);
            shape.CopyCommonDataFrom(this);
            // Recomputed after the common data is copied so the clone's arc and origins match its
            // copied points and direction.
            shape.UpdateTransientData();

            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeAngularDimension shape = new ShapeAngularDimension();

            CopyDataTo(shape);
            shape.CopyCommonDataWithoutEffectFrom(this);
            shape.UpdateTransientData();

            return shape;
        }

        public override RectangleF Extent
        {
            get { return BodyBox; }
        }

        public override RectangleF BodyBox
        {
            get 
            {
                // The box covers only the three defining points; the setter ignores any assigned
                // value because the box is always derived.
                return UtilGraphic.CalcExtents(new List<PointF>()
                    {
                        _data.Center,
                        _data.StartPoint,
                        _data.EndPoint
                    });
            }
            set { }
        }

        public override PointF Center
        {
            get
            {
                return _data.Center;
            }
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // All three defining points move by the same delta, so the angle and arc radius stay
            // the same; only the cached arc and origins must be rebuilt.
            _data.Center = UtilGraphic.TranslatePoint(_data.Center, xDelta, yDelta);
            _data.StartPoint = UtilGraphic.TranslatePoint(_data.StartPoint, xDelta, yDelta);
            _data.EndPoint = UtilGraphic.TranslatePoint(_data.EndPoint, xDelta, yDelta);
            UpdateTransientData();
        }

        #endregion

        #region other methods

        public void SetData(AngularDimensionData data)
        {
            // Values are copied into the existing data object, so the caller keeps ownership of
            // the instance it passed in.
            _data.CopyFrom(data);
            UpdateTransientData();
        }

        public void SetExtensionLines(PointF ptCenter, PointF ptStart, PointF ptEnd)
        {
            _data.Center = ptCenter;
            _data.StartPoint = ptStart;
            _data.EndPoint = ptEnd;
            UpdateTransientData();
        }

        public void SetStartPoint(PointF pt, bool autoUpdateText = true)
        {
            AngularDimensionData data;
            // The helper returns an adjusted copy, and SetData applies it; the label text is then
            // rebuilt from the new sweep unless the caller asks otherwise.
            CalcDataForSettingStartPoint(this, pt, out data);
            SetData(data);

            if (autoUpdateText)
            {
                AutoUpdateText(this);
            }
        }

        public void SetEndPoint(PointF pt, bool autoUpdateText = true)
        {
            AngularDimensionData data;
            CalcDataForSettingEndPoint(this, pt, out data);
            SetData(data);

            if (autoUpdateText)
            {
                AutoUpdateText(this);
            }
        }

        public void SwapAngle(bool autoUpdateText = true)
        {
            // Flipping the direction makes the arc run from the other defining point, so it spans
            // the opposite side of the two rays; the arc must be rebuilt before the text is
            // regenerated from its sweep.
            _angularDimensionSettings.IsClockWise = !_angularDimensionSettings.IsClockWise;
            UpdateTransientData();
            
            if (autoUpdateText)
            {
                AutoUpdateText(this);
            }
        }

        public void SetArcSize(double arcSize)
        {
            AngularDimensionData data;
            // The requested factor is clamped by CalcDataForSettingArcSize before it is stored.
            CalcDataForSettingArcSize(this, arcSize, out data);
            SetData(data);
        }

        public void SetArcOrigin(double arcOrigin)
        {
            AngularDimensionData data;
            // The requested origin factor is clamped by CalcDataForSettingArcOrigin before it is
            // stored.
            CalcDataForSettingArcOrigin(this, arcOrigin, out data);
            SetData(data);
        }

        /// <summary>
        /// Get the points to set the first extension line.
        /// </summary>
        public List<PointF> GetFirstExtensionLine()
        {
            // The line runs from the cached origin, so these points are only current after
            // UpdateTransientData has run.
            return new List<PointF>() { _ptOriginStartExtensionLine, _data.StartPoint };
        }

        /// <summary>
        /// Get the points to set the second extension line.
        /// </summary>
        public List<PointF> GetSecondExtensionLine()
        {
            return new List<PointF>() { _ptOriginEndExtensionLine, _data.EndPoint };
        }

        /// <summary>
        /// Use to calculate the arc
        /// </summary>
        public void UpdateTransientData()
        {
            PointF ptArcSweepStart;
            PointF ptArcSweepEnd;

            // In clockwise mode the sweep begins at StartPoint; otherwise the two points are
            // swapped, so the arc radius in CalcArc is measured from EndPoint instead.
            if (_angularDimensionSettings.IsClockWise)
            {
                ptArcSweepStart = _data.StartPoint;
                ptArcSweepEnd = _data.EndPoint;
            }
            else
            {
                ptArcSweepStart = _data.EndPoint;
                ptArcSweepEnd = _data.StartPoint;
            }

            // The arc is written into the existing _arc instance, not replaced.
            CalcArc(_data.Center, ptArcSweepStart, ptArcSweepEnd, _data.ArcSizeFactor, _arc);
            CalcExtensionLine(_data,
                out _ptOriginStartExtensionLine, out _ptOriginEndExtensionLine);
        }

        public void GetTransientData(out RectangleF rArc,
            out double startAngle, out double sweepAngle)
        {
            // Values come from the cached image-space arc; they are zero if the arc collapsed.
            rArc = _arc.BoundaryRect;
            startAngle = _arc.StartAngle;
            sweepAngle = _arc.SweepAngle;
        }

        public void UnsetArrows()
        {
            // Reset is applied to the existing arrow objects rather than assigning new ones.
            _styleSettings.LineSettings.StartArrow.Reset();
            _styleSettings.LineSettings.EndArrow.Reset();
        }

        #endregion

        #region properties

        public AngularDimensionSettings AngularDimensionSettings
        {
            get { return _angularDimensionSettings; }
            // Assigning new settings does not rebuild the arc; call UpdateTransientData afterwards
            // if IsClockWise differs from before.
            set { _angularDimensionSettings = value; }
        }

        public AngularDimensionData Data
        {
            get { return _data; }
            set
            {
                // The reference is stored as given, so later changes the caller makes to that
                // object affect this shape without rebuilding the arc.
                _data = value;
                UpdateTransientData();
            }
        }

        public List<PointF> TextBoxPolygon
        {
            get { return _textBoxPolygon; }
        }

        public double SweepAngle
        {
            // Sweep of the cached arc as left by CalcArc; GetSweepAngle normalizes it again before
            // it is used for text.
            get { return _arc.SweepAngle; }
        }

        #endregion

        #region drawing methods

        private void DrawExtensionLines(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (!_angularDimensionSettings.ExtensionLine.HasExtensionLine)
            {
                return;
            }

            // With no origin offset, both lines meet at Center and are drawn as one three-point
            // polyline Start–Center–End.
            if (_data.ArcOrigin <= 0)
            {
                PointF[] pts = new PointF[] { _data.StartPoint, _data.Center, _data.EndPoint };
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
                ShapeHelper.DrawLineInViewCoordNoArrows(g, imageSpaceConverter, pts, _styleSettings.LineSettings);
            }
            else
            {
                // Otherwise each extension line runs from its own origin to its end point and is
                // drawn separately.
                PointF[] pts = new PointF[] { _ptOriginStartExtensionLine, _data.StartPoint };
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
                ShapeHelper.DrawLineInViewCoordNoArrows(g, imageSpaceConverter, pts, _styleSettings.LineSettings);

                // The array is converted in place, so both slots must be refilled with image
                // points before the second conversion.
                pts[0] = _ptOriginEndExtensionLine;
                pts[1] = _data.EndPoint;
                CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
                ShapeHelper.DrawLineInViewCoordNoArrows(g, imageSpaceConverter, pts, _styleSettings.LineSettings);
            }
        }

        private void DrawAngleText(Graphics g, IImageSpaceConverter imageSpaceConverter, StyleSettings styleSettings)
        {
            if (string.IsNullOrWhiteSpace(_angularDimensionSettings.LineLabel.Text))
            {
                // Clearing the polygon makes TextBoxPolygon report no label box when there is no
                // text to draw.
                _textBoxPolygon.Clear();
                return;
            }

            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            {
                Offset offset = new Offset();
                // Offsets are stored as image distances and scaled to view distances because the
                // label position is computed on the view-space arc.
                offset.X = imageSpaceConverter.DistanceImageToView(_angularDimensionSettings.TextPosition.Offset.X);
                offset.Y = imageSpaceConverter.DistanceImageToView(_angularDimensionSettings.TextPosition.Offset.Y);

                // The base angle is taken from the image-space arc angles; conversion to view only
                // changes the bounding rect, not the angles.
                double baseRotation = CalcTextBaseRotation(_arc, _angularDimensionSettings.TextPosition,
                    _angularDimensionSettings.LineLabel.IsFlipped);
                ArcDef arcView = ConstructArcDefInViewCoord(imageSpaceConverter);
                SizeF szText = g.MeasureString(_angularDimensionSettings.LineLabel.Text, fnt);
                PointF ptTextCenter = CalcLabelTextCenterInViewCoord(arcView, baseRotation, szText, offset.X, offset.Y);
                // The text is drawn unrotated unless RotateWithLine is set, but the box polygon
                // below always uses baseRotation.
                double rotation = _angularDimensionSettings.LineLabel.RotateWithLine ? baseRotation : 0;

                if (styleSettings.TextEffect.UseTextEffect)
                {
                    DrawTextWithTextEffect(g, imageSpaceConverter, fnt, rotation, ptTextCenter.X, ptTextCenter.Y,
                        styleSettings.TextEffect, styleSettings.FontSettings);
                }
                else
                {
                    DrawTextWithSimpleFont(g, fnt, rotation, ptTextCenter.X, ptTextCenter.Y, styleSettings.FontSettings);
                }

                // The polygon is built after drawing so it matches the center and measured size
                // used for this frame.
                double baseRotationRadian = UnitConverter.Degree2Radian(baseRotation);
                ShapeHelper.UpdateTextBoxPolygon(imageSpaceConverter, szText, ptTextCenter.X, ptTextCenter.Y,
                    baseRotationRadian, _textBoxPolygon);
            }
        }

        private void DrawTextWithSimpleFont(Graphics g, Font font, double rotation,
           float xView, float yView, FontSettings fontSettings)
        {
            Color clrText = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);
            // Rotation is kept in degrees up to here and converted to radians only for the draw
            // helper.
            double rotationRadian = UnitConverter.Degree2Radian(rotation);

            ShapeHelper.DrawStringAtCenter(g, _angularDimensionSettings.LineLabel.Text, 
                _angularDimensionSettings.LineLabel.RightToLeft,
                clrText, font, xView, yView, rotationRadian);
        }

        private void DrawTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter,
            Font font, double rotation, float xView, float yView,
            TextEffectSettings textEffect, FontSettings fontSettings)
        {
            PointF ptCenter = new PointF(xView, yView);
            // The view-space center is converted back to image space before it is handed to
            // PerformGraphicsTranformation.
            ptCenter = CoordHelper.ConvertPointFromViewToImage(imageSpaceConverter, ptCenter);

            // The transform applied below must not leak into later drawing, so the state is saved
            // and restored in finally even if drawing throws.
            GraphicsState gs = g.Save();

            try
            {
                PerformGraphicsTranformation(g, imageSpaceConverter, ptCenter, rotation);

                // After the transform the label center is the origin, so the shadow and text path
                // are built around (0,0).
                PointF ptCenterRelative = new PointF(0, 0);

                // Shadow first, then outline, then body, so each later layer paints over the
                // earlier ones.
                DrawTextShadow(g, imageSpaceConverter, ptCenterRelative, font, textEffect);

                using (GraphicsPath pathText = DrawHelper.CreateStringPathAtCenter(
                    _angularDimensionSettings.LineLabel.Text,
                    font, _angularDimensionSettings.LineLabel.RightToLeft, ptCenterRelative))
                {
                    //Draw outline
                    ShapeHelper.DrawPathWithSimpleColor(g, pathText,
                        imageSpaceConverter, textEffect.TextOutline);

                    //Draw body.
                    FillTextBody(g, imageSpaceConverter, pathText, textEffect);
                }
            }
            finally
            {
                g.Restore(gs);
            }
        }

        private void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter,
            PointF ptCenter, Font fnt,
            TextEffectSettings textEffect)
        {
            bool useShadow = textEffect.ShadowSettings.UseShadow;
            // Blur is only handled through the shadow controller; with no blur or no controller,
            // the plain ShadowDrawer path is used.
            bool shadowHasBlur = textEffect.ShadowSettings.BlurLevel > 0;

            if (!useShadow)
            {
                return;
            }

            if (shadowHasBlur && _shadowController != null)
            {
                _shadowController.DrawLineLabelTextShadow(g, this, textEffect, imageSpaceConverter, ptCenter);
            }
            else
            {
                ShadowDrawer.DrawTextShadow(g, imageSpaceConverter, fnt,
                    _angularDimensionSettings.LineLabel.Text,
                    textEffect.TextOutline,
                    textEffect.ShadowSettings,
                    _angularDimensionSettings.LineLabel.RightToLeft,
                    ptCenter);
            }
        }

        private void DrawArcLine(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A collapsed arc (zero radius in CalcArc) leaves HasArc unset and nothing is drawn.
            if (_arc.HasArc)
            {
                // Only the bounding rect is converted to view; start and sweep angles are reused
                // unchanged.
                ArcDef arcView = ConstructArcDefInViewCoord(imageSpaceConverter);

                //Draw the arc
                ShapeHelper.DrawArcInViewCoord(g, imageSpaceConverter, arcView, _styleSettings.LineSettings);
            }
        }

        #endregion

        #region calc points

        private PointF CalcLabelTextCenterInViewCoord(ArcDef arc, double baseRotation,
            SizeF szText, double offsetX, double offsetY)
        {
            PointF ptCenter;

            // Any position type other than ArcStart, ArcEnd or InnerArc falls through to the
            // outer-arc placement.
            switch (_angularDimensionSettings.TextPosition.PositionType)
            {
                case TextPositionType.ArcStart:
                    ptCenter = CalcLabelTextCenterInViewCoordArcStart(arc, szText, baseRotation, offsetX, offsetY);
                    break;
                case TextPositionType.ArcEnd:
                    ptCenter = CalcLabelTextCenterInViewCoordArcEnd(arc, szText, baseRotation, offsetX, offsetY);
                    break;
                case TextPositionType.InnerArc:
                    ptCenter = CalcLabelTextCenterInViewCoordInnerArc(arc, szText, baseRotation, offsetX, offsetY);
                    break;
                default:
                    ptCenter = CalcLabelTextCenterInViewCoordOuterArc(arc, szText, baseRotation, offsetX, offsetY);
                    break;
            }

            return ptCenter;
        }

        private PointF CalcLabelTextCenterInViewCoordInnerArc(ArcDef arc, SizeF szText, double baseRotation, 
            double offsetX, double offsetY)
        {
            PointF ptStart = new PointF();
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(arc.BoundaryRect);
            PointF ptMiddle = new PointF();
            // Passing half the sweep makes the returned end point the arc's midpoint, which
            // anchors the inner and outer labels.
            UtilGraphic.CalcArcEndPoints(arc.BoundaryRect, arc.StartAngle, arc.SweepAngle / 2.0, out ptStart, out ptMiddle);

            //move inside the arc
            double offsetTotalX = offsetX + szText.Width / 2.0;
            double offsetTotalY = offsetY;
            double dist = UtilGraphic.CalcDistForPoints(ptCenter, ptMiddle);
            // The label center sits on the ray through the arc midpoint, pulled in by offsetX plus
            // half the text width; for a view radius of 50, text width 20 and offsetX 0 it lands
            // 40 from the center, with offsetY then shifting it sideways.
            PointF pt2OnLine = UtilGraphic.CalcPointOnLine(ptCenter, ptMiddle, dist - offsetTotalX);
            PointF pts = new PointF();
            
            UtilGraphic.ConstructPerpendicularPoint(pt2OnLine, ptCenter, offsetTotalY, out pts, false);
            
            return pts;
        }

        private PointF CalcLabelTextCenterInViewCoordOuterArc(ArcDef arc, SizeF szText, double baseRotation, 
            double offsetX, double offsetY)
        {
            PointF ptStart = new PointF();
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(arc.BoundaryRect);
            PointF ptMiddle = new PointF();
            UtilGraphic.CalcArcEndPoints(arc.BoundaryRect, arc.StartAngle, arc.SweepAngle / 2.0, out ptStart, out ptMiddle);

            //move outside the arc
            double offsetTotalX = offsetX + szText.Width / 2.0;
            double offsetTotalY = offsetY;
            double dist = UtilGraphic.CalcDistForPoints(ptCenter, ptMiddle);
            // Same ray as the inner case but pushed outward: radius 50, text width 20 and offsetX
            // 0 give a center 60 from the arc center.
            PointF pt2OnLine = UtilGraphic.CalcPointOnLine(ptCenter, ptMiddle, dist + offsetTotalX);
            PointF pts = new PointF();

            UtilGraphic.ConstructPerpendicularPoint(pt2OnLine, ptCenter, offsetTotalY, out pts, false);

            return pts;
        }

        private PointF CalcLabelTextCenterInViewCoordArcStart(ArcDef arc, SizeF szText, double baseRotation,
            double offsetX, double offsetY)
        {
            PointF ptStart = new PointF();
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(arc.BoundaryRect);
            PointF ptEnd = new PointF();
            // The full sweep is used here; only the start point is needed, to place the label
            // along the ray through the arc start.
            UtilGraphic.CalcArcEndPoints(arc.BoundaryRect, arc.StartAngle, arc.SweepAngle, out ptStart, out ptEnd);

            //move outside the arc
            double offsetTotalX = offsetX;
            // Half the text height is subtracted from the sideways offset, so with offsetY 0 the
            // label center sits half a line off the ray.
            double offsetTotalY = offsetY - szText.Height / 2.0;
            double dist = UtilGraphic.CalcDistForPoints(ptCenter, ptStart);
            PointF pt2OnLine = UtilGraphic.CalcPointOnLine(ptCenter, ptStart, dist + offsetTotalX);
            PointF pts = new PointF();

            UtilGraphic.ConstructPerpendicularPoint(pt2OnLine, ptCenter, offsetTotalY, out pts, false);

            return pts;
        }

        private PointF CalcLabelTextCenterInViewCoordArcEnd(ArcDef arc, SizeF szText, double baseRotation,
            double offsetX, double offsetY)
        {
            PointF ptStart = new PointF();
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(arc.BoundaryRect);
            PointF ptEnd = new PointF();
            UtilGraphic.CalcArcEndPoints(arc.BoundaryRect, arc.StartAngle, arc.SweepAngle, out ptStart, out ptEnd);

            //move outside the arc
            double offsetTotalX = offsetX;
            // Mirrors the arc-start case with half the height added instead of subtracted, and the
            // perpendicular helper is called with true instead of false.
            double offsetTotalY = offsetY + szText.Height / 2.0;
            double dist = UtilGraphic.CalcDistForPoints(ptCenter, ptEnd);
            PointF pt2OnLine = UtilGraphic.CalcPointOnLine(ptCenter, ptEnd, dist + offsetTotalX);
            PointF pts = new PointF();

            // Whatever side the flag selects, it differs from the arc-start call, so the two end
            // labels are offset toward different sides.
            UtilGraphic.ConstructPerpendicularPoint(pt2OnLine, ptCenter, offsetTotalY, out pts, true);

            return pts;
        }

        #endregion

        #region Static helper methods

        private void CopyDataTo(ShapeAngularDimension obj)
        {
            if (obj != null)
            {
                // CopyFrom fills the target's existing instances, so the target keeps its own data
                // and settings objects.
                obj.Data.CopyFrom(Data);
                obj.AngularDimensionSettings.CopyFrom(this.AngularDimensionSettings);
                obj.UpdateTransientData();
            }
        }

        private ArcDef ConstructArcDefInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            return new ArcDef(ImageSpaceConverterHelper.ImageToView(imageSpaceConverter, _arc.BoundaryRect),
                _arc.StartAngle, _arc.SweepAngle);
        }

        public static void KeepSameSizeForExtensionLine(PointF ptCenter, PointF pt0, ref PointF pt1)
        {
            //adjust pt1
            double dist = UtilGraphic.CalcDistForPoints(ptCenter, pt0);
            // pt1 keeps its direction from ptCenter but gets pt0's length; for ptCenter (0,0), pt0
            // (30,0) and pt1 (0,10), pt1 becomes a point 30 from the center on the same ray,
            // assuming ChangeLineLength scales along it.
            UtilGraphic.ChangeLineLength(ptCenter, ref pt1, dist);
        }

        public static void CalcArc(PointF ptCenter, PointF ptStart, PointF ptEnd, double arcSizeFactor,
            ArcDef arc)
        {
            // The arc is reset first, so an early return leaves a zero-size rect at the center
            // with zero angles.
            arc.StartAngle = 0;
            arc.SweepAngle = 0;
            arc.BoundaryRect = UtilGraphic.CreateRectangleFAtCenter(ptCenter, 0, 0); //empty rect

            //calc radii, the distance between center and extension line ends
            double distStart = UtilGraphic.CalcDistForPoints(ptCenter, ptStart);
            double distEnd = UtilGraphic.CalcDistForPoints(ptCenter, ptEnd);
            double radiiShort = Math.Min(distStart, distEnd);
            // The radius is the factor times the distance to the sweep-start point, capped at the
            // shorter line; center (0,0), start (10,0), end (0,20) and factor 0.5 give radius 5,
            // while factor 3 would give 30, capped to 10.
            double radiiArc = distStart * arcSizeFactor;
            if (radiiArc > radiiShort)
            {
                radiiArc = radiiShort;
            }
            // Zero or negative radius means no arc: a zero-length line or a factor <= 0.
            if (radiiArc <= 0)
            {
                return; //no arc
            }

            //arc
            float radiusFull = (float)(radiiArc * 2.0);
            arc.BoundaryRect = UtilGraphic.CreateRectangleFAtCenter(ptCenter, radiusFull, radiusFull);

            double angleStart = UtilGraphic.CalcLineAngleDegree(ptCenter, ptStart);
            double angleEnd = UtilGraphic.CalcLineAngleDegree(ptCenter, ptEnd);
            arc.StartAngle = angleStart;
            // The sweep runs from the start angle to the end angle, normalized by
            // NormalizeRotation; which side it covers depends on which point UpdateTransientData
            // passed as start.
            arc.SweepAngle = UtilValue.NormalizeRotation(angleEnd - angleStart);
        }

        public static void CalcExtensionLine(AngularDimensionData data,
            out PointF ptOriginStart, out PointF ptOriginEnd)
        {
            if (data.ArcOrigin <= 0)
            {
                // With no origin offset both extension lines start at Center.
                ptOriginStart = data.Center;
                ptOriginEnd = data.Center;
            }
            else
            {
                ptOriginStart = UtilGraphic.CalcPointOnLineByDistanceFactor(data.Center,
                   data.StartPoint, data.ArcOrigin);
                // The end line's origin is placed at the same distance from Center as the start
                // line's, so both extension lines begin equally far from the vertex.
                double dist = UtilGraphic.CalcDistForPoints(data.Center, ptOriginStart);
                ptOriginEnd = UtilGraphic.CalcPointOnLine(data.Center, data.EndPoint, dist);
            }
        }

        /// <summary>
        /// calc the text of shape and then call this method to set text
        /// </summary>
        public static void AutoUpdateText(ShapeAngularDimension shape)
        {
            if (shape != null)
            {
                // The text is derived from the current cached arc, so UpdateTransientData must
                // have run after the last geometry change.
                double sweepAngle = GetSweepAngle(shape);
                shape.AngularDimensionSettings.LineLabel.Text = UnitValueDisplayer.ConstructAngleText(sweepAngle);
            }
        }

        public static double GetSweepAngle(ShapeAngularDimension shape)
        {
            RectangleF rArc;
            double startAngle;
            double sweepAngle;
            
            double sweepAngleNormalized = 0;

            // A null shape yields 0 instead of throwing.
            if (shape != null)
            {
                shape.GetTransientData(out rArc, out startAngle, out sweepAngle);
                sweepAngleNormalized = UtilValue.NormalizeRotation(sweepAngle);
            }

            return sweepAngleNormalized;
        }

        public static void CalcDataForSettingStartPoint(ShapeAngularDimension shape, PointF pt, 
            out AngularDimensionData data)
        {
            // Null shape yields null data; otherwise the shape itself is not changed here, and the
            // caller decides whether to apply the result.
            data = null;

            if (shape == null)
            {
                return;
            }

            data = new AngularDimensionData();
            data.CopyFrom(shape.Data);

            data.StartPoint = pt;
            // With KeepSameLength the end point keeps its direction but takes the new start
            // length: center (0,0), new start (30,0) and end (0,10) give end (0,30).
            if (shape.AngularDimensionSettings.ExtensionLine.KeepSameLength)
            {
                 double dist = UtilGraphic.CalcDistForPoints(data.Center, data.StartPoint);
                 data.EndPoint = UtilGraphic.CalcPointOnLine(data.Center, data.EndPoint, dist);
            }
        }

        public static void CalcDataForSettingEndPoint(ShapeAngularDimension shape, PointF pt,
            out AngularDimensionData data)
        {
            data = null;

            if (shape == null)
            {
                return;
            }

            data = new AngularDimensionData();
            data.CopyFrom(shape.Data);

            // Distance of the requested end point from the center, used both to resize the start
            // line and to test against the arc radius.
            double distPt2Center = UtilGraphic.CalcDistForPoints(data.Center, pt);

            if (shape.AngularDimensionSettings.ExtensionLine.KeepSameLength)
            {
                //keep same size
                data.StartPoint = UtilGraphic.CalcPointOnLine(data.Center, data.StartPoint, distPt2Center);
                data.EndPoint = pt;
            }
            else 
            {
                // This is the arc radius before the shorter-line cap in CalcArc: distance to
                // StartPoint times ArcSizeFactor.
                double distStartPointArcPoint = UtilGraphic.CalcDistForPoints(data.Center, data.StartPoint) * 
                    data.ArcSizeFactor;
                // An end point closer than the arc radius is pushed outward along its own
                // direction; with distance to start 10, factor 0.5 and pt (0,2), the end becomes
                // (0,5).
                if (distPt2Center < distStartPointArcPoint)
                {
                    data.EndPoint = UtilGraphic.CalcPointOnLine(data.Center, pt, distStartPointArcPoint);
                }
                else
                {
                    data.EndPoint = pt;
                }
            }
        }

        public static void CalcDataForSettingArcSize(ShapeAngularDimension shape, double arcSize, 
            out AngularDimensionData data)
        {
            data = null;

            if (shape == null)
            {
                return;
            }

            data = new AngularDimensionData();
            data.CopyFrom(shape.Data);

            //calc radii, the distance between center and extension line ends
            double distStart = UtilGraphic.CalcDistForPoints(data.Center, data.StartPoint);
            double distEnd = UtilGraphic.CalcDistForPoints(data.Center, data.EndPoint);
            if (distStart <= 0)
            {
                arcSize = 0;
            }
            // The largest factor is the one that puts the arc radius at the end line's length:
            // distStart 10 and distEnd 20 give max 2, so a request of 3 is cut to 2.
            double max = distEnd / distStart;
            if (arcSize > max)
            {
                arcSize = max;
            }
            // The lower bound is checked last, so it wins over the upper bound; with ArcOrigin 0.4
            // a request of 0.2 becomes 0.4.
            if (arcSize < data.ArcOrigin)
            {
                arcSize = data.ArcOrigin;
            }
            data.ArcSizeFactor = arcSize;
        }

        public static void CalcDataForSettingArcOrigin(ShapeAngularDimension shape, double arcOrigin, 
            out AngularDimensionData data)
        {
            data = null;

            if (shape == null)
            {
                return;
            }

            data = new AngularDimensionData();
            data.CopyFrom(shape.Data);

            //calc radii, the distance between center and extension line ends
            double distStart = UtilGraphic.CalcDistForPoints(data.Center, data.StartPoint);
            double distEnd = UtilGraphic.CalcDistForPoints(data.Center, data.EndPoint);
            // A zero-length start line leaves no usable ratio, so the origin is reset to 0 and the
            // lines start at Center.
            if (distStart <= 0)
            {
                arcOrigin = 0;
            }
            else
            {
                // Same upper bound as the arc size: distStart 10 and distEnd 20 allow at most 2.
                double max = distEnd / distStart;
                if (arcOrigin > max)
                {
                    arcOrigin = max;
                }

                // The origin factor may not exceed the arc factor, so extension lines never start
                // beyond the arc radius; with ArcSizeFactor 0.5 a request of 0.8 becomes 0.5.
                if (arcOrigin > data.ArcSizeFactor)
                {
                    arcOrigin = data.ArcSizeFactor;
                }
            }
            data.ArcOrigin = arcOrigin;
        }

        #endregion

        #region private methods

        private double CalcTextBaseRotation(ArcDef arc, TextPosition position, bool flip = false)
        {
            double rotationDegree = 0;
            
            // Text aligns with the arc at its start, its end, or its midpoint; the midpoint is
            // used for InnerArc and any other position type.
            switch (position.PositionType)
            {
                case TextPositionType.ArcStart:
                    // The angle is read from the _arc field, so the arc argument does not affect
                    // the result.
                    rotationDegree = _arc.StartAngle;
                    break;
                case TextPositionType.ArcEnd:
                    rotationDegree = _arc.StartAngle + _arc.SweepAngle;
                    break;
                case TextPositionType.InnerArc:
                default:
                    rotationDegree = _arc.StartAngle + _arc.SweepAngle / 2.0;
                    break;
            }

            if (flip)
            {
                // Flipping adds a half turn so the text reads upside-down relative to the line
                // direction; the sum is normalized below, so 350 + 180 becomes whatever
                // NormalizeRotation maps 530 to.
                rotationDegree += 180;
            }

            return UtilValue.NormalizeRotation(rotationDegree);
        }

        #endregion
    }
}
