/*
 * Editing for a stadium shape. One ArcHeight handle sits on the top edge of the body box, the
 * physical arc height in from the left, and is dragged horizontally to change that height. The
 * direct move path sets the physical height on the given shape; the other converts it with
 * CalculateArcHeightRatio and requests the change through the edit notifier. SemiStadiumEditor
 * derives from this class and keeps its drawing methods.
 */
namespace valsaVia.Editor
{
    using System;
    using System.Drawing;

    #region Using Directives
    using valsaVia;
    using valsaVia.Utility;
    using valsaVia.Render;
    using valsaVia.Interface;
    #endregion Using Directives

    public class StadiumEditor : RectangleEditor
    {
        #region Constructors

        public StadiumEditor()
        {
        }

        #endregion

        #region Overrides of IEditShape

        public override void DrawControlPoints(Graphics g)
        {
           // Draws only the ArcHeight handle.
           EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.ArcHeight);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.ArcHeight);
        }

        #endregion

        #region Overrides of RectangleEditor


        protected override void SetCustomControlPoints()
        {
            PointF pt;
            pt = ConstructArcHeightPoint();
            _controlPointManager.AddControlPoint(ControlPointType.ArcHeight, pt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeStadium objShape = shape as ShapeStadium;
            // A shape that isn't a stadium, or any other handle type, leaves the shape unchanged.
            if (objShape != null && ptControl.Type == ControlPointType.ArcHeight)
            {
                RectangleF rect = objShape.BodyBox;
                // The height is the drag's distance from the left edge: left 40 and x 55 give 15.
                // Only x is used.
                objShape.SetPhysicalArcHeight(x - rect.Left);
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeStadium objShape = _shape as ShapeStadium;
            if (objShape != null && ptControl.Type == ControlPointType.ArcHeight)
            {
                RectangleF rect = objShape.BodyBox;
                double radius = x - rect.Left;
                // Sends the ratio from CalculateArcHeightRatio rather than the physical length
                // that the direct path uses.
                ShapeDataItem dataItem = ShapeDataItemHelper.CreateArcHeightData(objShape.CalculateArcHeightRatio(radius));
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }

        #endregion

        #region Utility methods

        PointF ConstructArcHeightPoint()
        {
            ShapeStadium shape = _shape as ShapeStadium;
            RectangleF rect = shape.BodyBox;
            double h = shape.PhysicalArcHeight;
            // This reverses the drag mapping: left 40 and height 15 put the handle at x 55 on the
            // top edge.
            double x = rect.X + h;
            double y = rect.Y;
            return new PointF((float)x, (float)y);
        }
        #endregion
    }
}
