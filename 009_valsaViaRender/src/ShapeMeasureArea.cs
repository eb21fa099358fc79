/*
 * Measures a polygon's area and draws the polygon with that value as a label. Points come from the
 * ShapePolygon base. CalcArea turns them into a pixel area, and GetDisplayText converts that area
 * with the held scale info into text with a unit. DrawContent fills, outlines and labels the
 * polygon in view coordinates. Until Config is called, the default ImageLengthScaleInfo from the
 * constructor sets the scale.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 测量面积的形状。
    /// 可实好线、虚线
    /// </summary>
    public class ShapeMeasureArea : ShapePolygon
    {
        #region Fields (1)

        /// <summary>
        /// Created in the constructor and never reassigned. Config only updates it through
        /// CopyFrom, so the shape does not hold the caller's instance.
        /// </summary>
        private ImageLengthScaleInfo _scaleInfo;

        #endregion Fields

        #region Constructors (1)

        public ShapeMeasureArea()
            : base()
        {
            _type = ShapeType.MeasureArea;
            _scaleInfo = new ImageLengthScaleInfo();
        }

        #endregion Constructors

        #region Methods (7)

        public void Config(ImageLengthScaleInfo scaleInfo)
        {
            _scaleInfo.CopyFrom(scaleInfo);
        }

        public string GetDisplayText()
        {
            // The pixel area from CalcArea is converted with the scale info, then formatted with
            // the name for the scale's unit ID.
            return UnitValueDisplayer.ConstructAreaTextWithUnitName(AreaMeasurementHelper.ConvertPixelsToUnits(CalcArea(), _scaleInfo), _scaleInfo.UnitID);
        }

        #region Protected Methods (3)

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            if (g == null)
            {
                return;
            }
            // With fewer than two points nothing is drawn.
            if (PointCount >= 2)
            {
                DrawContent(g, imageSpaceConverter, _styleSettings);
            }
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // Nothing is drawn in the transformed pass.
            return;
        }

        #endregion Protected Methods

        #region IShape Members

        public override LengthMeasurement CalcLength()
        {
            return LengthMeasurementHelper.CalcLengthForLines(Points, false, true);
        }

        public override double CalcArea()
        {
            return AreaMeasurementHelper.CalcAreaForPolygon(Points);
        }

        #endregion IShape Members

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, StyleSettings settings)
        {
            PointF[] points = GetOutlinePointsInViewCoord(imageSpaceConverter);
            RectangleF r = UtilGraphic.CalcExtents(points);
            //填充内容位图
            using (Brush brush = DrawHelper.CreateBrush(settings.FillSettings, r))
            {
                if (brush != null)
                {
                    g.FillPolygon(brush, points);
                }
            }
            //线条
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, settings.LineSettings, points);
            //绘制处理
            int count = (points == null ? 0 : points.Length);
            // The label needs at least three outline points. It is placed at the last point,
            // inside a bound covering the whole view from 0,0 to its width and height.
            if (count >= 3)
            {
                string text = GetDisplayText();
                Rectangle viewBound = new Rectangle(0, 0, imageSpaceConverter.ViewWidth, imageSpaceConverter.ViewHeight);
                DrawHelper.ShowInfoAt(g, viewBound, points[count-1], text);
            }
        }
        #endregion Methods
    }
}
