/*
 * Four line-based measuring shapes built on ShapeLine: a scale bar with end ticks, a polyline
 * distance with a unit-converted label, a length in inches or centimeters derived from the image
 * resolution, and a length in pixels. Each DrawShape converts the shape's points to view
 * coordinates and draws through DrawHelper or UtilDrawing. The label values come from the
 * document-space _pts, so they do not change with zoom. Each DrawShapeInTransformation override
 * has an empty body, so nothing is drawn in that mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeLengthScale : ShapeLine
    {
        /// <summary>
        /// Owned instance: UpdateWithScaleInfo and Clone copy values into it. The ScaleInfo setter
        /// instead stores the caller's object itself.
        /// </summary>
        private ImageLengthScaleInfo _scale;
        /// <summary>
        /// Passed as both side-line sizes to DrawHelper.DrawWithSideLine.
        /// </summary>
        private int _sideLineWidth = 8;

        public ShapeLengthScale()
        {
            _type = ShapeType.LengthScale;
            _scale = new ImageLengthScaleInfo();
        }

        public void UpdateWithScaleInfo(ImageLengthScaleInfo scale)
        {
            _scale.CopyFrom(scale);
        }

        public ImageLengthScaleInfo ScaleInfo
        {
            get { return _scale; }
            set { _scale = value; }
        }

        public int SideLineWidth
        {
            get { return _sideLineWidth; }
            set
            {
                _sideLineWidth = value;
                // Negative input is clamped, so -3 becomes 0; positive values are kept as given.
                if(_sideLineWidth < 0)
                {
                    _sideLineWidth = 0;
                }
            }
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // Only the first two view points are used; any further points of the line are ignored
            // when drawing.
            if (pts != null && pts.Length >= 2)
            {
                DrawContent(g, pts[0], pts[1], _styleSettings.LineSettings);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }  

        public override object Clone()
        {
            ShapeLengthScale s = new ShapeLengthScale();
            List<PointF> pts = null;
            // Copies the point list so the clone and the source do not share one list, then hands
            // it to SetData.
            pts = UtilData.ClonePoints(_pts);
            s.SetData(pts);
            // Copies the values into the clone's own scale object created by its constructor, so
            // the two shapes never share scale data.
            s.ScaleInfo.CopyFrom(ScaleInfo);
            s.SideLineWidth = SideLineWidth;
            s.CopyCommonDataFrom(this);
            return s;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeLengthScale s = new ShapeLengthScale();
            List<PointF> pts = null;
            pts = UtilData.ClonePoints(_pts);
            s.SetData(pts);
            s.ScaleInfo.CopyFrom(ScaleInfo);
            s.SideLineWidth = SideLineWidth;
            // Same as Clone except that the common data is copied without effect resources.
            s.CopyCommonDataWithoutEffectFrom(this);
            return s;
        }

        protected void DrawContent(Graphics g, PointF ptStart, PointF ptEnd, OutlineSettings settings)
        {
            // Only the color is taken from the line settings; the stroke width is fixed at 1.
            Color color = SimpleColor.ToDotNetColor(settings.Color);
            DrawHelper.DrawWithSideLine(g, ptStart, ptEnd, _sideLineWidth, _sideLineWidth, color, 1f);
        }
    }

    /// <summary>
    /// Measure distance by vector line.
    /// </summary>
    public class ShapeMeasureDistance : ShapeLine
    {
        /// <summary>
        /// Unit settings and scale are private copies filled by Config, so later edits to the
        /// caller's objects are not seen until Config runs again.
        /// </summary>
        private ImageLengthScaleInfo _scaleInfo;
        private LengthUnitSettings _settings;
        /// <summary>
        /// Drawn 3 pixels wide under the 1-pixel colored line, giving the line a white edge on each
        /// side.
        /// </summary>
        private Color _casedLineColor = Color.White;

        public ShapeMeasureDistance()
        {
            _type = ShapeType.MeasureDistance;
            _scaleInfo = new ImageLengthScaleInfo();
            _settings = new LengthUnitSettings();
        }

        public void Config(ImageLengthScaleInfo scaleInfo, LengthUnitSettings settings)
        {
            _scaleInfo.CopyFrom(scaleInfo);
            _settings.CopyFrom(settings);
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }
            // Needs at least two points; with fewer, nothing is drawn, not even a label.
            if(PointCount >= 2)
            {
                DrawContent(g, imageSpaceConverter, _styleSettings.LineSettings);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }

        public override LengthMeasurement CalcLength()
        {
            return LengthMeasurementHelper.CalcLengthForLines(Points, false, true);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, OutlineSettings settings)
        {
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // The wide cased line is drawn first so the thin colored line painted next stays on
            // top.
            UtilDrawing.DrawLines(g, pts, _casedLineColor, 3);
            UtilDrawing.DrawLines(g, pts, SimpleColor.ToDotNetColor(settings.Color), 1);

            int n = (pts == null ? 0 : pts.Length);
            if (n > 0)
            {
                string sText = ConstructText();
                // The label is bounded by the whole view rectangle and anchored at the last view
                // point, the end of the polyline.
                Rectangle r = new Rectangle(0, 0, imageSpaceConverter.ViewWidth, imageSpaceConverter.ViewHeight);
                DrawHelper.ShowInfoAt(g, r, pts[n - 1], sText);
            }
        }
        
        private string ConstructText()
        {
            // Measures the document-space points, not the view points, so the result does not
            // depend on zoom.
            LengthMeasurement measure = LengthMeasurementHelper.CalcLengthForLines(_pts, false, true);
            // This helper returns nothing; the converted length is read back from measure on the
            // next line.
            LengthMeasurementHelper.ConvertPixelsToUnits(measure, _scaleInfo);
            return UnitValueDisplayer.ConstructDistanceText(measure.TotalLength, _settings, _scaleInfo.UnitID);
        }
    }

    /// <summary>
    /// Measure DPI.
    /// </summary>
    public class ShapeMeasureDPI : ShapeLine
    {
        /// <summary>
        /// Held by reference, but it is read only once, in the constructor, to pick the display
        /// unit.
        /// </summary>
        private LengthUnitSettings _lengthUnitSettings;
        /// <summary>
        /// Fixed at construction; a later change to the unit settings does not change the unit
        /// shown.
        /// </summary>
        private LengthUnit _displayUnit;
        private double _imageHorizontalResolution = 96;

        private int _sideLineWidth = 8;

        public ShapeMeasureDPI(LengthUnitSettings lengthUnitSettings, double imageHorizontalResolution = 96)
        {
            _type = ShapeType.DPI;

            _lengthUnitSettings = lengthUnitSettings;
            // CreateUnitForDisplay only reads the unit settings, so it can run before the
            // resolution is assigned.
            _displayUnit = CreateUnitForDisplay();
            _imageHorizontalResolution = imageHorizontalResolution;
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }
            if (PointCount >= 2)
            {
                DrawContent(g, imageSpaceConverter, _styleSettings.LineSettings);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }        
        
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, OutlineSettings settings)
        {
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            if(pts == null || pts.Length < 2)
            {
                return;
            }

            Color color = SimpleColor.ToDotNetColor(settings.Color);

            // Line and anchors
            DrawHelper.DrawWithSideLine(g, pts[0], pts[1], _sideLineWidth, _sideLineWidth, color, 1f);

            // Info text.
            string sText = ConstructText();
            Rectangle r = new Rectangle(0, 0, imageSpaceConverter.ViewWidth, imageSpaceConverter.ViewHeight);
            DrawHelper.ShowInfoAt(g, r, pts[1], sText);
        }

        private string ConstructText()
        {
            string s = string.Empty;
            // With fewer than two points the label is the empty string.
            if (_pts != null && _pts.Count >= 2)
            {
                s = UnitValueDisplayer.ConstructDistTextWithUnitName(
                    CalcLineDistanceInUnit(_pts[0], _pts[1], _displayUnit),
                    _displayUnit.Symbol);
            }
            return s;
        }

        private LengthUnit CreateUnitForDisplay()
        {
            // Only support Inch and Cm..
            LengthUnit unit = null;
            LengthUnitType lengthType = _lengthUnitSettings.DefaultUnitType;
            if (lengthType == LengthUnitType.Imperial)
            {
                // Imperial settings look up the unit with ID "Inch". Any other unit type looks up
                // "Centimeter". If the lookup fails, an inch unit is built by hand, so the result
                // is never null.
                unit = _lengthUnitSettings.ImperialUnits.SearchByID("Inch");
            }
            else
            {
                unit = _lengthUnitSettings.MetricUnits.SearchByID("Centimeter");
            }

            if (unit == null)
            {
                unit = new LengthUnit();
                unit.ID = "Inch";
                unit.Multiplier = Constants.UnitMultiplierInch;
                unit.Symbol = "in";
            }
            return unit;
        }

        private double CalcLineDistanceInUnit(PointF ptStart, PointF ptEnd, LengthUnit displayUnit)
        {
            LengthMeasurement measure = LengthMeasurementHelper.CalcLengthForLine(ptStart, ptEnd);
            double value = measure.TotalLength;

            // 1. Convert pixel dis to dis in inches (or dif size in inches).
            // lenInInch = lineLength(pixel) * ImageSizeInInch(inch) / ImageSizeInPixel(width)
            //           = lineLength(pixel) / ImageDPI(inch)
            double convertInInchRatio = 1; //DPI...
            if (_imageHorizontalResolution > 0)
            {
                // Example: a 192-pixel line on a 96 DPI image gives 192 / 96 = 2 inches.
                convertInInchRatio = measure.TotalLength / _imageHorizontalResolution;
            }

            // 2. Convert to unit.
            if (string.Equals(displayUnit.ID, "Inch", StringComparison.InvariantCultureIgnoreCase))
            {
                value = convertInInchRatio;
            }
            else
            {
                // Other units go through the multipliers: 2 inches becomes 2 × UnitMultiplierInch
                // / displayUnit.Multiplier, with both multipliers on the same scale.
                value = (convertInInchRatio * Constants.UnitMultiplierInch) / displayUnit.Multiplier;
            }

            return value;
        }
    }

    public class ShapeMeasurePixels : ShapeLine
    {
        private int _sideLineWidth = 8;

        public ShapeMeasurePixels()
        {
            _type = ShapeType.Pixel;
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }
            if(PointCount >= 2)
            {
                DrawContent(g, imageSpaceConverter, _styleSettings.LineSettings);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }        
        
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, OutlineSettings settings)
        {
            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            if (pts == null || pts.Length < 2)
            {
                return;
            }

            Color color = SimpleColor.ToDotNetColor(settings.Color);

            // Line and anchors
            DrawHelper.DrawWithSideLine(g, pts[0], pts[1], _sideLineWidth, _sideLineWidth, color, 1f);

            // Info text.
            string sText = ConstructText();
            Rectangle r = new Rectangle(0, 0, imageSpaceConverter.ViewWidth, imageSpaceConverter.ViewHeight);
            DrawHelper.ShowInfoAt(g, r, pts[1], sText);
        }

        private string ConstructText()
        {
            string s = string.Empty;
            if (_pts != null && _pts.Count >= 2)
            {
                // The length is measured on the document-space points and shown unscaled with the
                // "px" suffix.
                LengthMeasurement measure = LengthMeasurementHelper.CalcLengthForLine(_pts[0], _pts[1]);

                string enUnitName = "px";
                s = UnitValueDisplayer.ConstructDistTextWithUnitName(
                    measure.TotalLength,
                    enUnitName);
            }
            return s;
        }
    }
}
