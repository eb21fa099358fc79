/*
 * Editing for star polygons. The frame is drawn from the body box, and round-star types get one
 * MinorRadius handle placed straight above the star center. MinorRadius is treated as a fraction
 * of the distance from the star center up to the box top. Handle placement and CalcMinorRadius are
 * the two directions of that mapping. A drag either sets the fraction on the given shape or is
 * sent as a modify request through the edit notifier.
 */
namespace valsaVia.Editor
{
    using System;
    using System.Drawing;

    using valsaVia;
    using valsaVia.Utility;
    using valsaVia.Render;
    using valsaVia.Interface;
    internal class StarPolygonEditor : RectangleEditor
    {
        /// <summary>
        /// Fixed at construction; only the round-star types listed in SetCustomControlPoints get
        /// the handle.
        /// </summary>
        ShapeType _shapeType;

        public StarPolygonEditor(ShapeType shapeType)
        {
            _shapeType = shapeType;
        }

        protected override void DrawFrame(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF rect = GetBodyBox();
                rect = CoordConverterHelper.Image2View(_imageSpaceConverter, rect);
                _selectedShapeDrawer.DrawFrame(g, rect);
            }
        }

        protected override void DrawFrameWithTransformation(Graphics g)
        {
            if (_supportBoundary)
            {
                // The box and the center are converted to view coordinates before RelateToPoint,
                // so both are in one space.
                RectangleF rect = GetBodyBox();
                rect = CoordConverterHelper.Image2View(_imageSpaceConverter, rect);
                PointF center = _shape.Center;
                center = CoordConverterHelper.Image2View(_imageSpaceConverter, center);
                UtilGraphic.RelateToPoint(ref rect, center);
                _selectedShapeDrawer.DrawFrame(g, rect);
            }
        }
        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.MinorRadius);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.MinorRadius);
        }

        #region Overrides of RectangleEditor

        protected override void SetCustomControlPoints()
        {
            PointF pt;
            // RoundStar5 through RoundStar10 and RoundStar12 get the MinorRadius handle; any other
            // type adds no custom handle.
            switch (_shapeType)
            {
                case ShapeType.RoundStar5:
                case ShapeType.RoundStar6:
                case ShapeType.RoundStar7:
                case ShapeType.RoundStar8:
                case ShapeType.RoundStar9:
                case ShapeType.RoundStar10:
                case ShapeType.RoundStar12:
                    pt = ConstructMinorRadiusControlPoint();
                    _controlPointManager.AddControlPoint(ControlPointType.MinorRadius, pt);
                    break;
                default:
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeStarPolygon objShape = shape as ShapeStarPolygon;
            if (ptControl.Type == ControlPointType.MinorRadius)
            {
                // Writes the recovered fraction directly onto the shape passed in; drags on other
                // handle types change nothing here.
                objShape.MinorRadius = CalcMinorRadius(objShape, ptControl, x, y);
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeStarPolygon objShape = _shape as ShapeStarPolygon;
            if (ptControl.Type == ControlPointType.MinorRadius)
            {
                double radius = CalcMinorRadius(objShape, ptControl, x, y);
                // Packs the fraction as a MinorRadius item and requests the change instead of
                // writing to _shape.
                ShapeDataItem dataItem = new ShapeDataItem(ShapePropertyType.MinorRadius, radius);
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }

        #endregion

        #region Utility methods

        virtual protected PointF ConstructMinorRadiusControlPoint()
        {
            ShapeStarPolygon shape = _shape as ShapeStarPolygon;
            RectangleF rect = shape.Box;
            PointF starCenter = shape.StarCenter;
            float x = starCenter.X;
            // Center y 100, box top 20 and MinorRadius 0.5 give y = 100 - 80 * 0.5 = 60; x stays
            // at the star center.
            float y = (float)(starCenter.Y - (starCenter.Y - rect.Top) * shape.MinorRadius);
            return new PointF(x, y);
        }

        protected double CalcMinorRadius(ShapeStarPolygon objShape, ControlPoint ptControl, float x, float y)
        {
            double ret;
            RectangleF rect = objShape.Box;
            PointF center = objShape.StarCenter;
            if (rect.Height <= 0)
            {
                ret = 0;
            }
            else
            {
                // This reverses the placement: center y 100, top 20 and a drag to y 60 give 40 /
                // 80 = 0.5. Only y is used, so horizontal movement has no effect.
                ret = (center.Y - y) / (center.Y - rect.Y);
            }

            // A drag at or below the star center gives zero or less, which is held at 0. A drag
            // above the box top gives a value above 1, which passes through unchanged.
            if (ret <= 0)
            {
                ret = 0;
            }

            return ret;
        }
        #endregion
    }
}
