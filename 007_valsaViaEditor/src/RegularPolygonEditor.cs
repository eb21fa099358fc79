/*
 * Editing support for regular polygon shapes: it draws the selection frame from the body box, adds
 * one start-position handle for some polygon types, and turns drags on that handle into a fraction
 * of the shape box width. ConstructXStartPositionControlPoint places the handle from
 * XStartPosition, and CalcXStartPosition reverses that mapping, so a drag to the handle's own spot
 * gives back the same value. After a frame resize, triangles and pentagons are also flipped when
 * the drag crosses the original box.
 */
namespace valsaVia.Editor
{
    using System;
    using System.Drawing;

    using valsaVia;
    using valsaVia.Utility;
    using valsaVia.Render;
    using valsaVia.Interface;

    internal class RegularPolygonEditor : RectangleEditor
    {
        /// <summary>
        /// Fixed at construction. It decides which shape types get the start-position handle and
        /// whether a triangle's handle sits on the bottom edge.
        /// </summary>
        ShapeType _shapeType;

        public RegularPolygonEditor(ShapeType shapeType)
        {
            _shapeType = shapeType;
        }
        protected override void DrawFrame(Graphics g)
        {
            // The frame is drawn only when boundary support is on, using the body box converted
            // from image to view coordinates.
            if (_supportBoundary)
            {
                RectangleF rect = GetBodyBox();
                rect = CoordConverterHelper.Image2View(_imageSpaceConverter, rect);
                _selectedShapeDrawer.DrawFrame(g, rect);
            }
        }
        protected override void DrawFrameWithTransformation(Graphics g)
        {
            // The box and the center are both converted to view coordinates before RelateToPoint,
            // so the rectangle is related to a point in the same space.
            if (_supportBoundary)
            {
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
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.StartPosition);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.StartPosition);
        }

        #region Overrides of RectangleEditor


        protected override void SetCustomControlPoints()
        {
            PointF pt;
            // Only Triangle, RegPolygon6 and RegPolygon7 get a StartPosition handle; any other
            // type, RegPolygon5 included, adds no custom handle.
            switch (_shapeType)
            {
                case ShapeType.Triangle:
                    pt = ConstructXStartPositionControlPoint();
                    _controlPointManager.AddControlPoint(ControlPointType.StartPosition, pt);
                    break;
                case ShapeType.RegPolygon6:
                case ShapeType.RegPolygon7:
                    pt = ConstructXStartPositionControlPoint();
                    _controlPointManager.AddControlPoint(ControlPointType.StartPosition, pt);
                    break;
                default:
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeRegularPolygon objShape = shape as ShapeRegularPolygon;
            // Writes the recovered fraction straight onto the shape passed in; drags on other
            // handle types change nothing here.
            if (ptControl.Type == ControlPointType.StartPosition)
            {
                objShape.XStartPosition = CalcXStartPosition(objShape, ptControl, x, y);
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeRegularPolygon objShape = _shape as ShapeRegularPolygon;
            // Instead of changing _shape, sends the new XStartPosition as a modify request through
            // the edit notifier.
            if (ptControl.Type == ControlPointType.StartPosition)
            {
                double radius = CalcXStartPosition(objShape, ptControl, x, y);
                ShapeDataItem dataItem = new ShapeDataItem(ShapePropertyType.XStartPosition, radius);
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }


        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            if (shape == null)
            {
                return;
            }

            // The body box is read before the base resize, so the flip is judged against the box
            // as it was before the drag.
            RectangleF srcRect = shape.BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);
            FlipResult flip;
            // Only triangles and pentagons are flipped here; other regular polygons are resized by
            // the base class alone.
            switch (shape.Type)
            {
                case ShapeType.Triangle:
                    ShapeTriangle objShape1 = shape as ShapeTriangle;
                    flip = UtilEditShape.DetermineFlipForBoxResize(srcRect, type, x, y);
                    objShape1.FlipShape(flip);
                    break;
                case ShapeType.RegPolygon5:
                    ShapePentagon objShape2 = shape as ShapePentagon;
                    flip = UtilEditShape.DetermineFlipForBoxResize(srcRect, type, x, y);
                    objShape2.FlipShape(flip);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Utility methods

        virtual protected PointF ConstructXStartPositionControlPoint()
        {
            ShapeRegularPolygon shape = _shape as ShapeRegularPolygon;
            RectangleF rect = shape.Box;
            // XStartPosition is a fraction of the box width: left 10, width 100 and XStartPosition
            // 0.25 give x = 35.
            float x = (float)(rect.Left + rect.Width * shape.XStartPosition);
            float y;
            // A triangle pointing down has its handle on the bottom edge; every other case uses
            // the top edge.
            if (_shapeType == ShapeType.Triangle && (_shape as ShapeTriangle).Direction == VerticalDirection.Down)
            {
                y = rect.Bottom;
            }
            else
            {
            y = rect.Top;
            }
    
            return new PointF(x, y);
        }

        protected double CalcXStartPosition(ShapeRegularPolygon objShape, ControlPoint ptControl, float x, float y)
        {
            double ret;
            RectangleF rect = objShape.Box;
            if (rect.Width <= 0)
            {
                ret = rect.X;
            }
            else
            {
                // This reverses the handle placement: with left 10 and width 100, a drag to x = 35
                // gives 0.25. Only x is used, and dragging past either side gives a value below 0
                // or above 1.
                ret = (x - rect.X) / rect.Width;
            }

            return ret;
        }

        #endregion
    }
}
