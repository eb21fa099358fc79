/*
 * Renders a scale bar on top of a rectangle shape: a bar or line whose pixel length and unit width
 * come from a layout object, plus a text label giving that width. Settings changes and resizes
 * flow through UpdateDataWithNewSize, which rebuilds the layout from the rectangle size and unit
 * and then recomputes the cached text box. AutoUpdateText regenerates the label and must follow
 * any layout change for the text to match the bar. Drawing converts the image-space bar rectangle
 * to view coordinates and chooses a solid bar or a scale line from the settings, then places the
 * label next to the bar.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// Scale bar with user-defined style and position
    /// </summary>
    public class ShapeScaleBar : ShapeRectangle
    {
        /// <summary>
        /// Settings object owned by this shape; updates copy values into it rather than replacing
        /// it, unless the public setter swaps it.
        /// </summary>
        private ScaleBarSettings _scaleBarSettings = null;
        /// <summary>
        /// Holds the bar's computed pixel length and its width in units, rebuilt whenever the size
        /// or unit changes.
        /// </summary>
        private ScaleBarLayout _layout = null;
        /// <summary>
        /// Cached label box in image coordinates, recomputed by UpdateTextBox and exposed through
        /// TextRectangle.
        /// </summary>
        private RectangleF _textBox = RectangleF.Empty;

        public ShapeScaleBar()
        {
            _type = ShapeType.ScaleBar;
            _scaleBarSettings = new ScaleBarSettings();
            _layout = new ScaleBarLayout();
            _textBox = RectangleF.Empty;
        }

        public ScaleBarSettings ScaleBarSettings
        {
            get { return _scaleBarSettings; }
            set { _scaleBarSettings = value; }
        }

        public double BarThickness
        {
            get { return _scaleBarSettings.BarThickness; }
            set { _scaleBarSettings.BarThickness = value; }
        }

        public void AutoUpdateText()
        {
            // The label is built from the layout's current unit width, so the layout must already
            // be up to date; the text box is then recomputed because the new text may have a
            // different size.
            _blockText.Text = ScaleBarHelper.GenerateScaleBarText(BarWidthInUnits, _scaleBarSettings.UnitID);

            UpdateTextBox();
        }

        public void UpdateWithSettings(ScaleBarSettings data)
        {
            if (data != null)
            {
                // The old unit is captured before the copy so that a unit change can be detected
                // afterwards.
                string currentUnit = _scaleBarSettings.UnitID;

                _scaleBarSettings.CopyFrom(data);

                // Layout is rebuilt for every settings change, since thickness or unit may affect
                // it.
                UpdateDataWithNewSize();

                // The label is regenerated only when the unit changes; with the same unit the
                // existing text is kept.
                if (!UnitHelper.SameUnit(currentUnit, _scaleBarSettings.UnitID))
                {
                    AutoUpdateText();
                }
            }
        }

        public void UpdateLayoutAndText()
        {
            // Layout first, then text, because the text reads the width in units the layout has
            // just computed.
            UpdateDataWithNewSize();

            AutoUpdateText();
        }


        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // The text box is refreshed before each draw so TextRectangle reflects the current
            // text and style.
            UpdateTextBox();

            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter) { }

        protected override void UpdateDataWithNewSize()
        {
            // Uses the unconverted rectangle size, so the layout works in image space.
            _layout.UpdateLayout(_rect.Width, _rect.Height, _scaleBarSettings.UnitID);

            UpdateTextBox();
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (null == g)
            {
                return;
            }

            // A local copy is converted so _rect itself stays in image coordinates.
            RectangleF rBox = _rect;

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);

            DrawContent(g, imageSpaceConverter, rBox);
        }

        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBar)
        {
            // Measures with the live Graphics and converter, so this size is in view units, unlike
            // the one in UpdateTextBox.
            SizeF szText = UtilText.DetermineTextSize(g, imageSpaceConverter, _blockText.Text, _styleSettings);
            // rBar is already in view coordinates here, so the resulting box is too.
            RectangleF rText = DetermineTextBox(imageSpaceConverter, rBar, szText);

            base.DrawBlockText(g, imageSpaceConverter, rText);
        }

        public override object Clone()
        {
            ShapeScaleBar ret = new ShapeScaleBar();

            // Geometry, settings and layout are copied first, then the shared shape data.
            ret.CopyDataFrom(this);

            ret.CopyCommonDataFrom(this);
            // The cached text box is copied directly instead of being recomputed for the clone.
            ret.TextRectangle = TextRectangle;

            return ret;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeScaleBar ret = new ShapeScaleBar();

            ret.CopyDataFrom(this);

            // Same sequence as Clone, but the shared data is copied without effect resources.
            ret.CopyCommonDataWithoutEffectFrom(this);
            ret.TextRectangle = TextRectangle;

            return ret;
        }

        public double BarWidthInUnits
        {
            get { return _layout.BarWidthInUnits; }
        }

        public RectangleF BarRectangle
        {
            // Bar rectangle in image space, built from BodyBox with the layout's pixel length as
            // width and the bar thickness as height; callers convert it to view coordinates before
            // drawing.
            get { return UtilGraphic.CreateRectangleFAtCenter(BodyBox, (float)_layout.BarWidthInPixels, (float)_scaleBarSettings.BarThickness); }
        }

        public RectangleF TextRectangle
        {
            get { return _textBox; }
            // Private setter, used by the clone methods to carry the cached box over to the new
            // instance.
            private set { _textBox = value; }
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSapceConverter, RectangleF rBox)
        {
            ScaleBarStyle styley = _scaleBarSettings.Style;
            // Only SolidBar gets a filled bar; every other style is drawn as a scale line.
            if (ScaleBarStyle.SolidBar == styley)
            {
                DrawBar(g, imageSapceConverter);
            }
            else
            {
                DrawScaleLine(g, imageSapceConverter);
            }
        }

        private void DrawBar(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            RectangleF rBar = ImageSpaceConverterHelper.ImageToView(imageSpaceConverter, BarRectangle);
            // The brush is built for the view-space bar so gradient-style fills match its bounds,
            // and it is disposed after filling.
            using (Brush brush = DrawHelper.CreateBrush(_styleSettings.FillSettings, rBar))
            {
                DrawHelper.FillRectangleWithBrush(g, brush, rBar);
            }

            // The outline is drawn after the fill so it stays visible on top of it.
            ShapeHelper.DrawRectangle(g, imageSpaceConverter, _styleSettings.LineSettings, rBar);

            DrawTextBlock(g, imageSpaceConverter, rBar);
        }

        private void DrawScaleLine(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            RectangleF r = ImageSpaceConverterHelper.ImageToView(imageSpaceConverter, BarRectangle);

            DrawLines(g, imageSpaceConverter, r);

            DrawTextBlock(g, imageSpaceConverter, r);
        }

        private void DrawLines(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBar)
        {
            PointF ptMainLeft;
            PointF ptMainRight;
            PointF ptLeftTop;
            PointF ptLeftBottom;
            PointF ptRightTop;
            PointF ptRightBottom;

            // All six points are computed once; each case below picks the ones it needs.
            CalcLinePoints(rBar, out ptMainLeft, out ptMainRight, out ptLeftTop, out ptLeftBottom, out ptRightTop, out ptRightBottom);

            ScaleLineStyle lineStyle = _scaleBarSettings.ScaleLineStyle;
            switch (lineStyle)
            {
                // With the main line on the top edge, end ticks hang down to the bottom edge and
                // are drawn as one connected polyline with the main line.
                case ScaleLineStyle.TopLine:
                    switch (_scaleBarSettings.ScaleLineEnding)
                    {
                        case ScaleLineEnding.OnlyLeftLine:
                            DrawLine(g, imageSpaceConverter, new PointF[3] { ptLeftBottom, ptMainLeft, ptMainRight });
                            break;
                        case ScaleLineEnding.OnlyRightLine:
                            // The right-end polyline starts at the tick's free end and runs across
                            // to the left end.
                            DrawLine(g, imageSpaceConverter, new PointF[3] { ptRightBottom, ptMainRight, ptMainLeft });
                            break;
                        case ScaleLineEnding.BothEnds:
                            DrawLine(g, imageSpaceConverter, new PointF[4] { ptLeftBottom, ptMainLeft, ptMainRight, ptRightBottom });
                            break;
                        case ScaleLineEnding.None:
                        default:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                    }
                    break;
                // With the main line on the bottom edge, end ticks rise to the top edge.
                case ScaleLineStyle.BottomLine:
                    switch (_scaleBarSettings.ScaleLineEnding)
                    {
                        case ScaleLineEnding.OnlyLeftLine:
                            DrawLine(g, imageSpaceConverter, new PointF[3] { ptLeftTop, ptMainLeft, ptMainRight });
                            break;
                        case ScaleLineEnding.OnlyRightLine:
                            DrawLine(g, imageSpaceConverter, new PointF[3] { ptRightTop, ptMainRight, ptMainLeft });
                            break;
                        case ScaleLineEnding.BothEnds:
                            DrawLine(g, imageSpaceConverter, new PointF[4] { ptLeftTop, ptMainLeft, ptMainRight, ptRightTop });
                            break;
                        case ScaleLineEnding.None:
                        default:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                    }
                    break;
                // For any other line style the main line is centred, so ticks span the full bar
                // height and cross it, drawn as separate straight segments.
                default:
                    switch (_scaleBarSettings.ScaleLineEnding)
                    {
                        case ScaleLineEnding.OnlyLeftLine:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptLeftTop, ptLeftBottom, _styleSettings.LineSettings);
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                        case ScaleLineEnding.OnlyRightLine:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptRightTop, ptRightBottom, _styleSettings.LineSettings);
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                        case ScaleLineEnding.BothEnds:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptLeftTop, ptLeftBottom, _styleSettings.LineSettings);
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptRightTop, ptRightBottom, _styleSettings.LineSettings);
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                        case ScaleLineEnding.None:
                        default:
                            ShapeHelper.DrawStraightLineInViewCoord(g, imageSpaceConverter, ptMainLeft, ptMainRight, _styleSettings.LineSettings);
                            break;
                    }
                    break;
            }
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, params PointF[] pts)
        {
            // A null array or a single point is ignored, since a line needs at least two points.
            if (pts != null && pts.Length > 1)
            {
                ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, _styleSettings.LineSettings);
            }
        }

        private void CalcLinePoints(RectangleF rBar, out PointF ptMainLeft, out PointF ptMainRight, out PointF ptLeftTop, out PointF ptLeftBottom, out PointF ptRightTop, out PointF ptRightBottom)
        {
            // Picks the main line's height: top edge, bottom edge or the midpoint. For example,
            // Y=10 and height 20 give 10, 30 or 20.
            double yLine = 0;
            ScaleLineStyle styley = _scaleBarSettings.ScaleLineStyle;
            if (ScaleLineStyle.TopLine == styley)
            {
                yLine = rBar.Y;
            }
            else if (ScaleLineStyle.BottomLine == styley)
            {
                yLine = rBar.Bottom;
            }
            else
            {
                yLine = (rBar.Y + rBar.Bottom) / 2.0;
            }

            ptMainLeft = new PointF(rBar.Left, (float)yLine);
            ptMainRight = new PointF(rBar.Right, (float)yLine);
            // The tick end points are simply the four corners of the bar rectangle.
            ptLeftTop = new PointF(rBar.Left, rBar.Y);
            ptLeftBottom = new PointF(rBar.Left, rBar.Bottom);
            ptRightTop = new PointF(rBar.Right, rBar.Y);
            ptRightBottom = new PointF(rBar.Right, rBar.Bottom);
        }

        private RectangleF DetermineTextBox(IImageSpaceConverter imageSpaceConverter, RectangleF rBar, SizeF sz)
        {
            double xText = 0;
            double yText = 0;

            TextPosition textStyle = _scaleBarSettings.TextPosition;
            double oftX = textStyle.Offset.X;
            double oftY = textStyle.Offset.Y;

            // With a converter the offsets are scaled to view distances; without one, as in
            // UpdateTextBox, they stay in image units, so the box matches the space of rBar.
            if (null != imageSpaceConverter)
            {
                oftX = imageSpaceConverter.DistanceImageToView(textStyle.Offset.X);
                oftY = imageSpaceConverter.DistanceImageToView(textStyle.Offset.Y);
            }

            PointF centerb = UtilGraphic.CalcRectangleFCenter(rBar);

            TextPositionType type = textStyle.PositionType;
            // OutLeft puts the text's right edge flush against the bar's left edge, centred
            // vertically. For example, bar (100,50,200,10) and text 40×12 give x=60 and y=55−6=49;
            // an offset of (5,−2) moves it to (65,47).
            if (TextPositionType.OutLeft == type)
            {
                xText = rBar.X - sz.Width;
                yText = centerb.Y - sz.Height / 2.0;
            }
            else if (TextPositionType.OutTop == type)
            {
                xText = centerb.X - sz.Width / 2.0;
                yText = rBar.Y - sz.Height;
            }
            else if (TextPositionType.OutRight == type)
            {
                xText = rBar.Right;
                yText = centerb.Y - sz.Height / 2.0;
            }
            else
            {
                xText = centerb.X - sz.Width / 2.0;
                yText = rBar.Bottom;
            }

            xText += oftX;
            yText += oftY;

            return new RectangleF((float)xText, (float)yText, sz.Width, sz.Height);
        }

        private void CopyDataFrom(ShapeScaleBar obj)
        {
            if (null != obj)
            {
                // SetData applies the source's body box, so geometry is set before settings and
                // layout.
                SetData(obj.BodyBox);

                // Values are copied into this shape's own settings object, so the two shapes do
                // not share it.
                this.ScaleBarSettings.CopyFrom(obj.ScaleBarSettings);

                // The source's layout is copied as is, not rebuilt, so the clone keeps the same
                // bar length and unit width.
                _layout.CopyFrom(obj._layout);
            }
        }

        private void UpdateTextBox()
        {
            // Measured without a Graphics or converter, so size and position stay in image space
            // and are independent of the current view.
            SizeF szText = UtilText.DetermineTextSize(_blockText.Text, _styleSettings);
            _textBox = DetermineTextBox(null, BarRectangle, szText);
        }
    }
}
