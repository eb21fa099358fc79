/*
 * Draws a linear dimension: a line between two image-space end points, optional witness lines at
 * each end, and a text label whose box can cut a gap in the line. Draw converts both end points to
 * view coordinates, paints the shadow and glow, then paints the content. DrawContent measures the
 * text box before drawing the main line so the line can be clipped around it. It then draws the
 * witness lines and the text, and the text step refreshes TextBoxPolygon. Extent recomputes the
 * same geometry in image space with no converter, measuring text on a screen Graphics.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// Only the two end points are stored geometry; witness lines, text position and text box are
    /// recomputed from them and the settings objects on every draw or Extent call.
    /// </summary>
    public class ShapeLinearDimension: Shape
    {
        PointF _ptStart;

        PointF _ptEnd;

        LineLabel        _lineLabel;
        TextPosition _textPosition;
        DimensionWitnessLine _witnessLine;

        /// <summary>
        /// View-space outline of the label as last drawn; cleared when the label is blank, so it is
        /// only meaningful after a Draw, DrawShapeMask or shadow pass.
        /// </summary>
        List<PointF> _textBoxPolygon;

        public ShapeLinearDimension()
        {
            _type = ShapeType.LinearDimension;

            _lineLabel = new LineLabel();
            _witnessLine = new DimensionWitnessLine();
            _textPosition = new TextPosition();
            // Center is the default position, so a new dimension clips a gap in its line for the
            // label unless the position type is changed.
            _textPosition.PositionType = TextPositionType.Center;

            _textBoxPolygon = new List<PointF>();
            InitDefaultSettings();
        }

        private void InitDefaultSettings()
        {
            // Both ends get a triangle arrow head, which DrawLineWithStyle uses when it draws the
            // main line.
            _styleSettings.LineSettings.StartArrow = LineArrowHeadsProvider.GetInstance().CreateArrow_Triangle();
            _styleSettings.LineSettings.EndArrow = LineArrowHeadsProvider.GetInstance().CreateArrow_Triangle();
        }

        /// <summary>
        /// Draw the shape.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        public override void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }

            // PointF is a struct, so these locals are copies and the view conversion leaves the
            // stored image-space points unchanged.
            PointF ptViewStart = _ptStart;
            PointF ptViewEnd = _ptEnd;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptViewStart);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptViewEnd);

            // Shadow, then glow, then content: later GDI+ drawing paints over earlier drawing, so
            // the content stays on top. The solid shadow pass also rewrites _textBoxPolygon, and
            // the content pass that follows overwrites it with the real label position.
            DrawContentShadow(g, imageSpaceConverter, ptViewStart, ptViewEnd);
            DrawContentGlow(g, imageSpaceConverter);
            DrawContent(g, imageSpaceConverter, ptViewStart, ptViewEnd, _styleSettings);
        }

        /// <summary>
        /// Builds a fresh instance so the new shape gets its own settings objects, then copies the
        /// values into them with CopyFrom rather than sharing references.
        /// </summary>
        public override object Clone()
        {
            ShapeLinearDimension newLine = new ShapeLinearDimension();
            newLine.StartAt =StartAt;
            newLine.EndAt  =EndAt;
            newLine.WitnessLine.CopyFrom(_witnessLine);
            newLine.LineLabel.CopyFrom(_lineLabel);
            newLine.TextPosition.CopyFrom(_textPosition);

            // The only difference from CloneWithoutEffectResources is this common-data copy call.
            newLine.CopyCommonDataFrom(this);

            return newLine;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeLinearDimension newLine = new ShapeLinearDimension();
            newLine.StartAt = StartAt;
            newLine.EndAt = EndAt;
            newLine.WitnessLine.CopyFrom(_witnessLine);
            newLine.LineLabel.CopyFrom(_lineLabel);
            newLine.TextPosition.CopyFrom(_textPosition);

            newLine.CopyCommonDataWithoutEffectFrom(this);

            return newLine;
        }

        public override RectangleF Extent
        {
            get 
            {
                // Collects image-space points only; Extent never applies a view converter.
                List<PointF> points = new List<PointF>();
                points.Add(_ptStart);
                points.Add(_ptEnd);

                // Witness points are taken from GetStartWitnesslLine and GetEndWitnessLine, which
                // use the raw lengths, without the zoom scaling and the +1 that DrawWitnessLine
                // applies.
                if (_witnessLine.HasWitnessLine)
                {
                    PointF ptLeft, ptRight;
                    GetStartWitnesslLine(out ptLeft, out ptRight);
                    points.Add(ptLeft);
                    points.Add(ptRight);

                    GetEndWitnessLine(out ptLeft, out ptRight);
                    points.Add(ptLeft);
                    points.Add(ptRight);
                }

                RectangleF rectMain = UtilGraphic.CalcExtents(points);
                // The text box is measured with a null converter and, when the label rotates with
                // the line, widened to the axis-aligned bounds of the rotated box.
                RectangleF rectText = CalcActualTextBox();

                return UtilGraphic.UnionRectangle(rectMain, rectText);
            }
        }

        public override bool HasBodyBox
        {
            get
            {
                return false;
            }
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Moving the end points is enough: witness lines and the label are derived from them,
            // so they follow automatically.
            _ptStart.X += xDelta;
            _ptStart.Y += yDelta;
            _ptEnd.X += xDelta;
            _ptEnd.Y += yDelta;
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Mask drawing skips shadow and glow and draws only the content, using style settings
            // derived from the mask type.
            PointF ptViewStart = _ptStart;
            PointF ptViewEnd = _ptEnd;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptViewStart);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptViewEnd);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, ptViewStart, ptViewEnd, styleSettings);
        }

        public PointF StartAt
        {
            get { return _ptStart; }
            set { _ptStart = value; }
        }

        public PointF EndAt
        {
            get { return _ptEnd; }
            set { _ptEnd = value; }
        }

        public LineLabel LineLabel
        {
            get { return _lineLabel; }
            set { _lineLabel = value; }
        }

        public TextPosition TextPosition
        {
            get { return _textPosition; }
            set { _textPosition = value; }
        }

        public DimensionWitnessLine WitnessLine
        {
            get
            {
                return _witnessLine;
            }
            set
            {
                _witnessLine = value;
            }
        }

        /// <summary>
        /// Forwards to the current _witnessLine, so this and HasWitnessLine act on whatever object
        /// was last assigned through WitnessLine.
        /// </summary>
        public  bool KeepSameWitnessLine
        {
            get
            {
                return _witnessLine.KeepSame;
            }
            set
            {
                _witnessLine.KeepSame = value;
            }
        }

        public bool HasWitnessLine
        {
            get
            {
                return _witnessLine.HasWitnessLine;
            }
            set
            {
                _witnessLine.HasWitnessLine = value;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy; DrawDimensionText clears and refills it in
        /// place.
        /// </summary>
        public List<PointF> TextBoxPolygon
        {
            get
            {
                return _textBoxPolygon;
            }
        }

        #region Functions - Draw
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptStart, PointF ptEnd, StyleSettings styleSettings)
        {
            // The font is built through the converter for this pass and disposed when the pass
            // ends; the text box and the label both use this same font.
            using (Font fnt = ShapeHelper.ConstructFont(imageSpaceConverter, styleSettings.FontSettings))
            {
                // The text box must be known before the main line is drawn, because a Center label
                // cuts its gap out of that line.
                RectangleF rText = CalcTextBox(g, imageSpaceConverter, fnt, ptStart, ptEnd);
                DrawMainLine(g, imageSpaceConverter, rText, ptStart, ptEnd, styleSettings.LineSettings);

                // Witness lines are drawn without the text clip and only when enabled.
                if (_witnessLine.HasWitnessLine)
                {
                    DrawWitnessLines(g, imageSpaceConverter, ptStart, ptEnd, styleSettings.LineSettings);
                }
                DrawDimensionText(g, imageSpaceConverter, fnt, ptStart, ptEnd, styleSettings.TextEffect, styleSettings.FontSettings);
            }
        }

        private void DrawMainLine(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rText,
            PointF ptStart, PointF ptEnd, OutlineSettings lineSettings)
        {
            PointF[] pts = new PointF[2];
            pts[0] = ptStart;
            pts[1] = ptEnd;

            // Saves the current clip and restores it in finally, so the excluded text area never
            // leaks into the witness lines or the text drawn afterwards, even if drawing throws.
            Region oldClip = g.Clip;
            try
            {
                // Only a Center label sits on the line; the other positions place the text beside
                // or beyond it, so no gap is cut.
                if (_textPosition.PositionType == TextPositionType.Center)
                {
                    SetClipRegionForText(g, rText, ptStart, ptEnd);
                }
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, lineSettings);
            }
            finally
            {
                g.Clip = oldClip;
            }
        }

        private void SetClipRegionForText(Graphics g, RectangleF rText, PointF ptStart, PointF ptEnd)
        {
            double rotR = 0;
            // A rotating label needs a polygon clip: the box is rotated by the same angle the text
            // is drawn with, then excluded from the current clip region.
            if (_lineLabel.RotateWithLine)
            {
                rotR = CalcTextRotationInRadian(ptStart, ptEnd);
                PointF[] pts;
                UtilGraphic.RotateRectangle(rText, rotR, out pts);

                using (GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddPolygon(pts);
                    g.SetClip(path, System.Drawing.Drawing2D.CombineMode.Exclude);
                }
            }
            else
            {
                // An unrotated label excludes its axis-aligned box directly.
                g.SetClip(rText, System.Drawing.Drawing2D.CombineMode.Exclude);
            }
        }

        private void DrawDimensionText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font font,
            PointF ptStart, PointF ptEnd, 
            TextEffectSettings textEffect, FontSettings fontSettings)
        {
            // A blank or whitespace-only label draws nothing and empties the polygon, so hit tests
            // against TextBoxPolygon find no text.
            if (string.IsNullOrWhiteSpace(_lineLabel.Text))
            {
                _textBoxPolygon.Clear();
                return;
            }

            double x, y;
            SizeF szText = g.MeasureString(_lineLabel.Text, font);
            // This repeats the center calculation done by CalcTextBox, with the same font and
            // position, so the text lands inside the gap cut in the line.
            CalcTextCenterPosition(imageSpaceConverter, szText, ptStart, ptEnd, _textPosition, out x, out y);
            Color color = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);

            // rotR stays 0 for a label that does not rotate, so the polygon update below gets an
            // unrotated box in that case.
            double rotR = 0;
            if (_lineLabel.RotateWithLine)
            {
                rotR = CalcTextRotationInRadian(ptStart, ptEnd);
                DrawText(g, imageSpaceConverter, font, (float)x, (float)y, rotR, textEffect, fontSettings);
            }
            else
            {
                DrawText(g, imageSpaceConverter, font, (float)x, (float)y, textEffect, fontSettings);
            }

            ShapeHelper.UpdateTextBoxPolygon(imageSpaceConverter, szText, x, y, rotR, _textBoxPolygon);
        }

        private void DrawText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font font, float xView, float yView, 
            TextEffectSettings textEffect, FontSettings fontSettings)
        {
            UtilDrawing.SetHighQualityForGraphics(g);
            // With text effects, the label is drawn as a path (shadow, outline, fill); otherwise
            // it is drawn as a plain string in the font colour.
            if (textEffect.UseTextEffect)
            {
                DrawTextWithTextEffect(g, imageSpaceConverter, font,
                    xView, yView,
                    textEffect, fontSettings);
            }

            else
            {
                DrawTextWithSimpleFont(g, font, xView, yView, fontSettings);
            }
        }

        private void DrawText(Graphics g, IImageSpaceConverter imageSpaceConverter, Font font, float xView, float yView,
            double rotationRadian, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            UtilDrawing.SetHighQualityForGraphics(g);
            if (textEffect.UseTextEffect)
            {
                DrawTextWithTextEffect(g, imageSpaceConverter, font,
                    xView, yView, rotationRadian, 
                    textEffect, fontSettings);
            }
            else
            {
                DrawTextWithSimpleFont(g, font, xView, yView, rotationRadian, fontSettings);
            }
        }

        private void DrawTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            Font font, float xView, float yView, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            PointF ptAtCenter = new PointF(xView, yView);
            // The shadow is drawn first so the outline and body paint over it.
            DrawTextShadow(g, imageSpaceConverter, ptAtCenter, font, textEffect);

            using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(_lineLabel.Text, font, _lineLabel.RightToLeft,  ptAtCenter))
            {
                ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter,  textEffect.TextOutline);
                FillTextBody(g, imageSpaceConverter, path, textEffect);
            }
        }

        private void DrawTextWithSimpleFont( Graphics g, Font font, float xView, float yView, FontSettings fontSettings)
        {
            Color color = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);
            ShapeHelper.DrawStringAtCenter(g, _lineLabel.Text, _lineLabel.RightToLeft, color, font, xView, yView);
        }

        private void DrawTextWithTextEffect(Graphics g, IImageSpaceConverter imageSpaceConverter,
            Font font, float xView, float yView, double rotationRadian, TextEffectSettings textEffect, FontSettings fontSettings)
        {
            PointF ptCenter = new PointF(xView, yView);
            // The view-space center is converted back to image space before it is handed with the
            // converter to PerformGraphicsTranformation. After that transform, the label is drawn
            // around the origin, at (0,0).
            ptCenter = CoordHelper.ConvertPointFromViewToImage(imageSpaceConverter, ptCenter);

            // The saved state holds the transform and is restored in finally, so the rotation
            // never affects later drawing on the same Graphics.
            GraphicsState gs = g.Save();
            try
            {
                double rotDegree = UnitConverter.Radian2Degree(rotationRadian);
                PerformGraphicsTranformation(g, imageSpaceConverter, ptCenter, rotDegree);

                PointF pt = new PointF(0, 0);
                DrawTextShadow(g, imageSpaceConverter, pt, font, textEffect);

                using (GraphicsPath path = DrawHelper.CreateStringPathAtCenter(_lineLabel.Text, font, _lineLabel.RightToLeft, pt))
                {
                    ShapeHelper.DrawPathWithSimpleColor(g, path, imageSpaceConverter, textEffect.TextOutline);
                    FillTextBody(g, imageSpaceConverter, path, textEffect);
                }
            }
            finally
            {
                g.Restore(gs);
            }
        }

        private void DrawTextWithSimpleFont(Graphics g, Font font, float xView, float yView, double rotationRadian, FontSettings fontSettings)
        {
            Color color = UtilGeneralConversion.SimpleColorToColor(fontSettings.Color);
            ShapeHelper.DrawStringAtCenter(g, _lineLabel.Text, _lineLabel.RightToLeft, color, font, xView, yView, rotationRadian);
        }

        private void DrawTextShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            PointF ptCenter, Font fnt, TextEffectSettings textEffect)
        {
            bool useShadow = textEffect.ShadowSettings.UseShadow;
            // Shadow choice: none when disabled; the blur controller when BlurLevel is above 0 and
            // a controller exists; otherwise ShadowDrawer's solid shadow, which also covers a blur
            // shadow that has no controller.
            bool isBlurShadow = textEffect.ShadowSettings.BlurLevel > 0;

            if (!useShadow)
            {
                return;
            }
            else if (isBlurShadow && _shadowController != null)
            {
                _shadowController.DrawLineLabelTextShadow(g, this, textEffect, imageSpaceConverter,   ptCenter);
            }
            else
            {
                ShadowDrawer.DrawTextShadow(g, imageSpaceConverter, fnt, _lineLabel.Text,
                    textEffect.TextOutline, textEffect.ShadowSettings, _lineLabel.RightToLeft,   ptCenter);
            }
        }

        private void DrawWitnessLines(Graphics g, IImageSpaceConverter imageSpaceConverter,
            PointF ptStart, PointF ptEnd, OutlineSettings lineSettings)
        {
            // The start line uses the Start lengths and Angle; the end line uses the End lengths
            // and Angle2 (see ConstructActualWitnessLinePoint).
            DrawWitnessLine(g, imageSpaceConverter, true, _witnessLine.StartLeft, _witnessLine.StartRight,  ptStart, ptEnd, lineSettings);
            DrawWitnessLine(g, imageSpaceConverter, false, _witnessLine.EndLeft, _witnessLine.EndRight,  ptStart, ptEnd, lineSettings);
        }

        private void DrawWitnessLine(Graphics g, IImageSpaceConverter imageSpaceConverter, bool bStart,
            double lengthLeft, double lengthRight,
            PointF ptStart, PointF ptEnd,
            OutlineSettings lineSettings)
        {
            // Without a converter, lengths and thickness are used at zoom 1.0.
            double zoomFactor = imageSpaceConverter == null ? 1.0 : imageSpaceConverter.ZoomFactor;
            lengthLeft *= zoomFactor;

            //We should add 1 because the end point is exclusive, but we want it to be inclusive. So the dashed line match the actual line's length.
            lengthRight = (lengthRight + 1) * zoomFactor;

            PointF pt1, pt2;
            ConstructActualWitnessLinePoint(ptStart, ptEnd, lengthLeft, lengthRight, bStart, out pt1, out pt2);

            // Thickness is scaled by zoom here because UtilDrawing.DrawLine takes a plain colour
            // and width, not the style settings, so witness lines get no arrow heads or dashes.
            float thickness = (float)(zoomFactor * lineSettings.Thickness);
            Color color = SimpleColor.ToDotNetColor(lineSettings.Color);
            UtilDrawing.DrawLine(g, pt1, pt2, color, thickness);
        }

        private void ConstructActualWitnessLinePoint(PointF ptStart, PointF ptEnd, 
            double lengthLeft, double lengthRight, bool bStart, out PointF pt1, out PointF pt2)
        {
            // KeepVertical builds the two points with ConstructPerpendicularPoints and the angle
            // settings are ignored. Otherwise the left point lies at the chosen angle and the
            // right point at that angle plus 180 degrees, the opposite direction.
            if (_witnessLine.KeepVertical)
            {
                pt1 = new PointF();
                pt2 = new PointF();
                UtilGraphic.ConstructPerpendicularPoints(ptStart, ptEnd, lengthLeft, lengthRight, out pt1, out pt2);

            }
            else
            {
                double angle = bStart ? _witnessLine.Angle : _witnessLine.Angle2;
                pt1 = UtilGraphic.ResolveAnglePoint(ptStart, ptEnd, angle, lengthLeft);

                double angle2 = angle + 180;
                pt2 = UtilGraphic.ResolveAnglePoint(ptStart, ptEnd, angle2, lengthRight);
            }

            // Both cases build the points at the start of the line. An end witness line is then
            // shifted by the full line vector. Example: start (0,0), end (100,0): the points move
            // 100 to the right.
            if (!bStart)
            {
                float dx = ptEnd.X - ptStart.X;
                float dy = ptEnd.Y - ptStart.Y;

                UtilGraphic.TranslatePoint(ref pt1, dx, dy);
                UtilGraphic.TranslatePoint(ref pt2, dx, dy);
            }
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, 
                                            PointF ptStart, PointF ptEnd)
        {
            // IsNecessaryToDrawShadow and IsBlurShadow come from the base Shape and decide whether
            // a shadow is drawn and which kind.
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
                DrawSolidContentShadow(g, imageSpaceConverter, ptStart, ptEnd);
            }
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            PointF ptStart, PointF ptEnd)
        {
            double xView;
            double yView;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xView, out yView);

            // ptStart and ptEnd are by-value parameters, so offsetting them here moves only this
            // shadow copy of the line.
            UtilGraphic.TranslatePoint(ref ptStart, (float)xView, (float)yView);
            UtilGraphic.TranslatePoint(ref ptEnd, (float)xView,  (float)yView);
            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);

            // The whole dimension (line, witness lines and label) is drawn again with the shadow
            // style at the offset position.
            DrawContent(g, imageSpaceConverter, ptStart, ptEnd, shadowStyleSettings);
        }

        #endregion

        #region Functions - Internal
        private double CalcTextRotationInRadian(PointF ptStart, PointF ptEnd)
        {
            // The radian angle is used for drawing the text and for the clip and box rotation; the
            // degree variant below is used only to rotate the label offset.
            double rotR = UtilGraphic.CalcLineAngle(ptStart, ptEnd);

            // A flipped label turns half a turn so it reads from the other side. 2π is subtracted
            // once when the sum exceeds 2π. Example: 3π/2 + π = 5π/2 wraps to π/2, while exactly
            // 2π is kept.
            if (_lineLabel.IsFlipped)
            {
                rotR = Math.PI + rotR;
                if (rotR > 2 * Math.PI)
                {
                    rotR -= 2 * Math.PI;
                }
            }
            return rotR;
        }

        /// <summary>
        /// Degree counterpart of CalcTextRotationInRadian; the flip adds 180, and
        /// UtilValue.NormalizeRotation wraps the result.
        /// </summary>
        private double CalcTextRotationInDegree(PointF ptStart, PointF ptEnd)
        {
            double rotD = UtilGraphic.CalcLineAngleDegree(ptStart, ptEnd);
            if(_lineLabel.IsFlipped)
            {
                rotD += 180;
            }
            rotD = UtilValue.NormalizeRotation(rotD);
            return rotD;
        }

        private void CalcTextCenterPosition(IImageSpaceConverter imageSpaceConverter, SizeF szText,
             PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            // Unknown position types fall through to Center, matching the default set in the
            // constructor.
            switch(position.PositionType)
            {
                case TextPositionType.Left:
                    CalcTextCenterPositionLeft(imageSpaceConverter, szText, ptStart, ptEnd, position, out x, out y);
                    break;

                case TextPositionType.Above:
                    CalcTextCenterPositionTop(imageSpaceConverter, szText, ptStart, ptEnd, position, out x, out y);
                    break;

                case TextPositionType.Below:
                    CalcTextCenterPositionBottom(imageSpaceConverter, szText, ptStart, ptEnd, position, out x, out y);
                    break;

                case TextPositionType.Right:
                    CalcTextCenterPositionRight(imageSpaceConverter, szText, ptStart, ptEnd, position, out x, out y);
                    break;

                case TextPositionType.Center:
                default:
                    CalcTextCenterPositionCenter(imageSpaceConverter, szText, ptStart, ptEnd, position, out x, out y);
                    break;
            }
        }

        private void CalcTextCenterPositionLeft(IImageSpaceConverter imageSpaceConverter, SizeF szText,
            PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            // A distance of minus half the text width places the label's center beyond the start
            // point, by half its width, on the side away from the end point.
            PointF ptMid = UtilGraphic.CalcPointOnLine(ptStart, ptEnd, -szText.Width / 2);
            x = ptMid.X;
            y = ptMid.Y;

            //Offset, use angle from line.start to line.end
            double offsetX = _textPosition.Offset.X;
            double offsetY = _textPosition.Offset.Y;
            if(imageSpaceConverter != null)
            {
                offsetX = imageSpaceConverter.DistanceImageToView(offsetX);
                offsetY = imageSpaceConverter.DistanceImageToView(offsetY);
            }

            if(_lineLabel.RotateWithLine)
            {
                SimpleTransformer trans = new SimpleTransformer(CalcTextRotationInDegree(ptStart, ptEnd), 0, 0);
                trans.TransformPoint(ref offsetX, ref offsetY);
            }

            x += offsetX;
            y += offsetY;
        }

        private void CalcTextCenterPositionTop(IImageSpaceConverter imageSpaceConverter, SizeF szText,
            PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            PointF ptMid = new PointF();
            // The flag picks the side of the line: true here for Above, false in
            // CalcTextCenterPositionBottom. Half the text height is used as the perpendicular
            // distance so the text edge meets the line.
            UtilGraphic.ConstructPerpendicularMidPoint(ptStart, ptEnd, szText.Height / 2.0, out ptMid, true);
            x = ptMid.X;
            y = ptMid.Y;

            //Offset, use angle from line.start to line.end
            double offsetX = _textPosition.Offset.X;
            double offsetY = _textPosition.Offset.Y;
            if (imageSpaceConverter != null)
            {
                offsetX = imageSpaceConverter.DistanceImageToView(offsetX);
                offsetY = imageSpaceConverter.DistanceImageToView(offsetY);
            }

            if (_lineLabel.RotateWithLine)
            {
                SimpleTransformer trans = new SimpleTransformer(CalcTextRotationInDegree(ptStart, ptEnd), 0, 0);
                trans.TransformPoint(ref offsetX, ref offsetY);
            }

            x += offsetX;
            y += offsetY;
        }

        private void CalcTextCenterPositionRight(IImageSpaceConverter imageSpaceConverter, SizeF szText,
            PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            double distance = UtilGraphic.CalcDistance(ptStart.X, ptStart.Y, ptEnd.X, ptEnd.Y);
            // Measuring full length plus half the text width places the label past the end point,
            // mirroring the Left case.
            PointF ptMid = UtilGraphic.CalcPointOnLine(ptStart, ptEnd, distance + szText.Width / 2);
            x = ptMid.X;
            y = ptMid.Y;


            //Offset, use angle from line.start to line.end
            double offsetX = _textPosition.Offset.X;
            double offsetY = _textPosition.Offset.Y;
            if (imageSpaceConverter != null)
            {
                offsetX = imageSpaceConverter.DistanceImageToView(offsetX);
                offsetY = imageSpaceConverter.DistanceImageToView(offsetY);
            }

            if (_lineLabel.RotateWithLine)
            {
 
                double rot = CalcTextRotationInDegree(ptStart, ptEnd);
                SimpleTransformer trans = new SimpleTransformer(rot, 0, 0);
                trans.TransformPoint(ref offsetX, ref offsetY);
            }

            x += offsetX;
            y += offsetY;
        }

        private void CalcTextCenterPositionBottom(IImageSpaceConverter imageSpaceConverter, SizeF szText,
            PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            PointF ptMid = new PointF();
            UtilGraphic.ConstructPerpendicularMidPoint(ptStart, ptEnd, szText.Height / 2.0, out ptMid, false);
            x = ptMid.X;
            y = ptMid.Y;


            //Offset, use angle from line.start to line.end
            double offsetX = _textPosition.Offset.X;
            double offsetY = _textPosition.Offset.Y;
            if (imageSpaceConverter != null)
            {
                offsetX = imageSpaceConverter.DistanceImageToView(offsetX);
                offsetY =imageSpaceConverter.DistanceImageToView(offsetY);
            }

            if (_lineLabel.RotateWithLine)
            {
                SimpleTransformer trans = new SimpleTransformer(CalcTextRotationInDegree(ptStart, ptEnd), 0, 0);
                trans.TransformPoint(ref offsetX, ref offsetY);
            }

            x += offsetX;
            y += offsetY;
        }

        private void CalcTextCenterPositionCenter(IImageSpaceConverter imageSpaceConverter, SizeF szText,
          PointF ptStart, PointF ptEnd, TextPosition position, out double x, out double y)
        {
            // Midpoint of the line. Example: (0,0) to (100,50) gives (50,25), before the offset is
            // added.
            x = (ptStart.X + ptEnd.X) / 2;
            y = (ptStart.Y + ptEnd.Y) / 2;

            //Offset, use angle from line.start to line.end
            double offsetX = _textPosition.Offset.X;
            double offsetY = _textPosition.Offset.Y;
            if (imageSpaceConverter != null)
            {
                offsetX = imageSpaceConverter.DistanceImageToView(offsetX);
                offsetY = imageSpaceConverter.DistanceImageToView(offsetY);
            }

            if (_lineLabel.RotateWithLine)
            {
                SimpleTransformer trans = new SimpleTransformer(CalcTextRotationInDegree(ptStart, ptEnd), 0, 0);
                trans.TransformPoint(ref offsetX, ref offsetY);
            }
            x += offsetX;
            y += offsetY;
        }

        private RectangleF CalcTextBox(Graphics g, IImageSpaceConverter imageSpaceConverter,
            Font fnt, PointF ptStart, PointF ptEnd)
        {
            RectangleF rect = new RectangleF();
            // A null or empty label yields an all-zero rectangle, so no gap is cut and Extent adds
            // only the zero box.
            if (_lineLabel.Text == null || _lineLabel.Text.Length <= 0)
            {
                return rect;
            }

            double x, y;
            SizeF sz = g.MeasureString(_lineLabel.Text, fnt);
            CalcTextCenterPosition(imageSpaceConverter, sz, ptStart, ptEnd, _textPosition, out x, out y);

            // The box is centered on the computed text center. Example: center (50,25) with a
            // measured size of 40x20 gives the rectangle (30,15,40,20).
            rect.X = (float)(x - sz.Width / 2);
            rect.Y = (float)(y - sz.Height / 2);
            rect.Width = sz.Width;
            rect.Height = sz.Height;

            // Margins widen only the Center box, because that box is the gap cut out of the line.
            // Example continued: left margin 2 and right margin 3 at zoom 1 give X 28 and width
            // 45.
            if (_textPosition.PositionType == TextPositionType.Center)
            {
                float leftOffset = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)_lineLabel.Margin.Left);
                float rightOffset = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)_lineLabel.Margin.Right);

                rect.X -= leftOffset;
                rect.Width += leftOffset + rightOffset;

                float topOffset = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)_lineLabel.Margin.Top);
                float bottomOffset = CoordHelper.ConvertDistance2ViewCoord(imageSpaceConverter, (float)_lineLabel.Margin.Bottom);

                rect.Y -= topOffset;
                rect.Height += topOffset + bottomOffset;
            }

            return rect;
        }

        private RectangleF CalcActualTextBox()
        {
            RectangleF rectText = CalcTextBox();

            // A rotating label's box is rotated and replaced by the axis-aligned bounds of its
            // corners, so Extent covers the whole tilted text.
            if (_lineLabel.RotateWithLine)//adjust it 
            {
                double rotR = CalcTextRotationInRadian(_ptStart, _ptEnd);

                PointF[] pts;
                UtilGraphic.RotateRectangle(rectText, rotR, out pts);
                rectText = UtilGraphic.CalcExtents(pts);
            }

            return rectText;
        }

        private RectangleF CalcTextBox()
        {
            RectangleF rectText = new RectangleF();
            // Extent has no drawing surface, so a screen Graphics is created just for measuring,
            // and it and the font are disposed after. With a null converter the box is in image
            // units, matching _ptStart and _ptEnd.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                using (Font fnt = ShapeHelper.ConstructFont(null, _styleSettings.FontSettings))
                {
                    rectText = CalcTextBox(g, null, fnt, _ptStart, _ptEnd);
                }
            }
            return rectText;
        }

        /// <summary>
        /// Get the points of witness line at the start of the line.
        /// </summary>
        public void GetStartWitnesslLine(out PointF ptLeft, out PointF ptRight)
        {
            // Returns image-space points built from the stored lengths, unscaled and without the
            // +1 used when drawing; Extent uses these to bound the witness lines.
            ConstructActualWitnessLinePoint(_ptStart, _ptEnd, _witnessLine.StartLeft, _witnessLine.StartRight, true,
                                                out ptLeft, out ptRight);
        }

        /// <summary>
        ///  Get the points of witness line at the end of the line.
        /// </summary>
        public void GetEndWitnessLine(out PointF ptLeft, out PointF ptRight)
        {
            // Same as the start line, but built with Angle2 and the End lengths and shifted by the
            // line vector onto the end point.
            ConstructActualWitnessLinePoint(_ptStart, _ptEnd, _witnessLine.EndLeft, _witnessLine.EndRight, false,
                                                out ptLeft, out ptRight);
        }
        #endregion
    }
}
