/*
 * Editors for rectangles with adjustable corners. RoundRectangleEditor adds one corner handle on
 * the top edge. Two subclasses add a second handle on the bottom edge for shapes whose top and
 * bottom corner pairs are sized separately. In each class a handle sits at the left edge plus the
 * physical corner size, and a drag maps back to its horizontal distance from the left edge. Each
 * class has two move paths: one writes the new value directly onto a shape it is given, the other
 * leaves _shape untouched and requests the change through the edit notifier with a ShapeDataItem.
 */
namespace valsaVia.Editor
{
    using System;
    using System.Drawing;

    #region Using Directives

    using valsaVia;
    using valsaVia.Render;
    using valsaVia.Interface;
    using valsaVia.Utility;

    #endregion Using Directives

    /// <summary>
    /// Base editor for rounded rectangles; the two-handle editors below derive from it and replace
    /// its handle setup and move logic.
    /// </summary>
    internal class RoundRectangleEditor : RectangleEditor
    {
        #region Constructors

        public RoundRectangleEditor()
        {
        }

        #endregion

        #region Overrides of IEditShape

        public override void DrawControlPoints(Graphics g)
        {
            // Draws only the RoundCornerRadius handle.
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundCornerRadius);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
           EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundCornerRadius);
        }
        #endregion

        #region Protected methods
        protected override void SetCustomControlPoints()
        {
            // The handle position comes from the shape's current physical corner radius, so it
            // lines up with the drawn corner when the handles are built.
            PointF pt = ConstructRoundCornerControlPoint();
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerRadius, pt);
        }


        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeRectangle objShape = shape as ShapeRectangle;
            // If the cast fails, or the handle is of another type, nothing changes.
            if (objShape != null && ptControl.Type == ControlPointType.RoundCornerRadius)
            {
                RectangleF rect = objShape.GetData();
                // The physical radius is the drag's distance from the left edge: left 20 and x 35
                // give 15. Only x matters, so vertical drag movement has no effect.
                objShape.SetPhysicalCornerRadius(x - rect.Left);
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeRectangle objShape = _shape as ShapeRectangle;
            if (objShape != null && ptControl.Type == ControlPointType.RoundCornerRadius)
            {
                RectangleF rect = objShape.GetData();
                // The distance is computed as in the direct path, then converted by
                // CalculateCornerRadius against the box before it is packed into the request. The
                // direct path instead passes the physical length to SetPhysicalCornerRadius.
                double radius = x - rect.Left;
                ShapeDataItem dataItem = ShapeDataItemHelper.CreateRectangleCornerData(ShapeHelper.CalculateCornerRadius(rect, radius));
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }
        #endregion

        #region Utility methods

        PointF ConstructRoundCornerControlPoint()
        {
            ShapeRectangle shape = _shape as ShapeRectangle;
            RectangleF rect = shape.GetData();
            float length = shape.CalculatePhysicalCornerRadius();
            // The handle lies on the top edge at left plus the physical radius; a box at x 20 with
            // radius 15 puts it at x 35.
            return new PointF(rect.X + length, rect.Y);
        }

        #endregion
    }

    /// <summary>
    /// Editor for rectangles with separate corner values for the top and bottom pairs.
    /// RoundCornerRadius is edited from a top-edge handle and RoundCornerRadius2 from a bottom-edge
    /// handle.
    /// </summary>
    internal class SameSideRoundRectangleEditor : RoundRectangleEditor
    {
        #region Constructors

        public SameSideRoundRectangleEditor()
        {
        }

        #endregion

        #region Overrides of IEditShape

        public override void DrawControlPoints(Graphics g)
        {
            // Each handle type is drawn by its own call, RoundCornerRadius first and then
            // RoundCornerRadius2.
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundCornerRadius);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundCornerRadius2);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundCornerRadius);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundCornerRadius2);
        }
        #endregion

        #region Protected methods
        protected override void SetCustomControlPoints()
        {
            PointF pt1;
            PointF pt2;
            // The two handles are registered under distinct types, so the move methods can tell
            // which corner value a drag belongs to.
            ConstructRoundCornerControlPoint(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerRadius, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerRadius2, pt2);
        }


        /// <summary>
        /// Casts the shape argument, so the preview edits the shape passed in.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeSameSideRoundRectangle objShape = shape as ShapeSameSideRoundRectangle;
            if (objShape == null)
            {
                return;
            }

            RectangleF rect = objShape.GetData();
            double radius;
            double ratio;
            float left = rect.Left;
            // Both handles use the same mapping: distance from the left edge, converted by
            // CalculateCornerRadius. They differ only in which property receives the result, and
            // an unknown handle type changes nothing.
            switch (ptControl.Type)
            {
                case ControlPointType.RoundCornerRadius:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    objShape.RoundCornerRadius = ratio;
                    break;
                case ControlPointType.RoundCornerRadius2:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    objShape.RoundCornerRadius2 = ratio;
                    break;
                default:
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeSameSideRoundRectangle objShape = _shape as ShapeSameSideRoundRectangle;
            if (objShape == null)
            {
                return;
            }

            RectangleF rect = objShape.GetData();
            ShapeDataItem dataItem = null;
            double radius;
            double ratio;
            float left = rect.Left;
            switch (ptControl.Type)
            {
                case ControlPointType.RoundCornerRadius:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    // The request carries both corner values. The one not being dragged is copied
                    // from the shape, so the request leaves it as it was.
                    dataItem = ShapeDataItemHelper.CreateRectangleCornerData(ratio, objShape.RoundCornerRadius2);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    break;
                case ControlPointType.RoundCornerRadius2:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    // Same as above with the roles swapped: the top value is kept and the bottom
                    // value replaced.
                    dataItem = ShapeDataItemHelper.CreateRectangleCornerData(objShape.RoundCornerRadius, ratio);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    break;
                default:
                    break;
            }
        }

        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            ShapeSameSideRoundRectangle objShape = shape as ShapeSameSideRoundRectangle;
            // The body box is read before the base resize, so the flip is computed against the box
            // as it was before the drag.
            RectangleF srcRect = objShape.BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);
            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(srcRect, type, x, y);
            // The flip is applied only after the base class has resized the shape.
            objShape.FlipShape(flip);
        }
        #endregion

        #region Utility methods

        void ConstructRoundCornerControlPoint(out PointF pt1, out PointF pt2)
        {
            ShapeSameSideRoundRectangle shape = _shape as ShapeSameSideRoundRectangle;
            RectangleF rect = shape.GetData();
            float length1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float length2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);
            float x = rect.X;
            // RectangleF.Bottom is Y plus Height, so subtracting 1 puts the bottom handle one unit
            // inside the box: Y 10 and Height 50 give y 59.
            float maxY = rect.Bottom - 1;
            // Each handle's x is the left edge plus its own physical length, so the two handles
            // can sit at different points along the width.
            pt1 = new PointF(x + length1, rect.Y);
            pt2 = new PointF(x + length2, maxY);
        }
        #endregion
    }

    /// <summary>
    /// Editor for rectangles whose top and bottom corner pairs are snipped by separate amounts. It
    /// reuses the RoundCornerRadius handle types and properties for the snip sizes and follows the
    /// same two-handle layout as the rounded variant.
    /// </summary>
    internal class SameSideSnipRectangleEditor : RoundRectangleEditor
    {
        #region Constructors

        public SameSideSnipRectangleEditor()
        {
        }

        #endregion

        #region Overrides of IEditShape

        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundCornerRadius);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundCornerRadius2);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundCornerRadius);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundCornerRadius2);
        }
        #endregion

        #region Protected methods
        protected override void SetCustomControlPoints()
        {
            PointF pt1;
            PointF pt2;
            // The top handle goes under RoundCornerRadius and the bottom handle under
            // RoundCornerRadius2, matching the properties the move methods update.
            ConstructSnipCornerControlPoint(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerRadius, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.RoundCornerRadius2, pt2);
        }


        /// <summary>
        /// The drag's distance from the left edge is converted by CalculateCornerRadius and stored
        /// in whichever corner property matches the handle type.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Casts the shape argument, as in the rounded variant.
            ShapeSameSideSnipRectangle objShape = shape as ShapeSameSideSnipRectangle;
            if (objShape == null)
            {
                return;
            }
            RectangleF rect = objShape.GetData();
            double radius;
            double ratio;
            float left = rect.Left;
            switch (ptControl.Type)
            {
                case ControlPointType.RoundCornerRadius:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    objShape.RoundCornerRadius = ratio;
                    break;
                case ControlPointType.RoundCornerRadius2:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    objShape.RoundCornerRadius2 = ratio;
                    break;
                default:
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeSameSideSnipRectangle objShape = _shape as ShapeSameSideSnipRectangle;
            if (objShape == null)
            {
                return;
            }

            RectangleF rect = objShape.GetData();
            ShapeDataItem dataItem = null;
            double radius;
            double ratio;
            float left = rect.Left;
            // Both values are sent, so the request keeps the corner that isn't dragged: dragging
            // the top handle keeps RoundCornerRadius2, and dragging the bottom one keeps
            // RoundCornerRadius.
            switch (ptControl.Type)
            {
                case ControlPointType.RoundCornerRadius:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    dataItem = ShapeDataItemHelper.CreateRectangleCornerData(ratio, objShape.RoundCornerRadius2);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    break;
                case ControlPointType.RoundCornerRadius2:
                    radius = x - left;
                    ratio = ShapeHelper.CalculateCornerRadius(rect, radius);
                    dataItem = ShapeDataItemHelper.CreateRectangleCornerData(objShape.RoundCornerRadius, ratio);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
                    break;
                default:
                    break;
            }
        }

        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            ShapeSameSideSnipRectangle objShape = shape as ShapeSameSideSnipRectangle;
            // The box from before the resize is captured first, because the flip compares the drag
            // against the original box.
            RectangleF srcRect = objShape.BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);
            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(srcRect, type, x, y);
            objShape.FlipShape(flip);
        }
        #endregion

        #region Utility methods

        void ConstructSnipCornerControlPoint(out PointF pt1, out PointF pt2)
        {
            ShapeSameSideSnipRectangle shape = _shape as ShapeSameSideSnipRectangle;
            RectangleF rect = shape.GetData();
            float length1 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius);
            float length2 = shape.CalculatePhysicalCornerRadius(shape.RoundCornerRadius2);
            float x = rect.X;
            // One unit above Bottom, as in the rounded variant, so the bottom handle stays inside
            // the box.
            float maxY = rect.Bottom - 1;
            pt1 = new PointF(x + length1, rect.Y);
            pt2 = new PointF(x + length2, maxY);
        }
        #endregion
    }
}
