/*
 * Editing for a semi-stadium shape. It places one ArcHeight handle on the top edge, the arc height
 * in from the side named by the shape's Direction. A drag is turned back into an arc height
 * measured from that same side and held at zero or more. The direct move path sets the physical
 * height on the given shape; the other converts it with CalculateArcHeightRatio and requests the
 * change through the edit notifier. Drawing of the handle is inherited from StadiumEditor.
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
    public class SemiStadiumEditor : StadiumEditor
    {
        #region Constructors
        public SemiStadiumEditor()
        {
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
            ShapeSemiStadium objShape = shape as ShapeSemiStadium;
            if (objShape != null && ptControl.Type == ControlPointType.ArcHeight)
            {
                double height = CalcArcHeight(objShape, x);
                objShape.SetPhysicalArcHeight(height);
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeSemiStadium objShape = _shape as ShapeSemiStadium;
            if (objShape != null && ptControl.Type == ControlPointType.ArcHeight)
            {
                double height = CalcArcHeight(objShape, x);
                ShapeDataItem dataItem = ShapeDataItemHelper.CreateArcHeightData(objShape.CalculateArcHeightRatio(height));
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }

        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            // The body box is taken before the base resize, so the flip is judged against the
            // original box.
            ShapeSemiStadium objShape = shape as ShapeSemiStadium;
            RectangleF srcRect = objShape.BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);
            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(srcRect, type, x, y);
            objShape.FlipShape(flip);
        }

        #endregion

        #region Utility methods

        private PointF ConstructArcHeightPoint()
        {
            ShapeSemiStadium shape = _shape as ShapeSemiStadium;
            RectangleF rect = shape.BodyBox;
            double h = shape.PhysicalArcHeight;
            // For Left the height is measured from the left edge, for anything else from the
            // right: X 0, Right 100 and height 20 give x 20 for Left and x 80 otherwise.
            double x = shape.Direction == HorizontalDirection.Left ? rect.X + h : rect.Right - h;
            double y = rect.Y;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Public and static, so it works on any semi-stadium, not just the one being edited; a
        /// null shape gives 0.
        /// </summary>
        public static double CalcArcHeight(ShapeSemiStadium shape, double x)
        {
            double ret = 0;
            if (shape != null)
            {
                RectangleF rect = shape.BodyBox;
                switch (shape.Direction)
                {
                    case HorizontalDirection.Left:
                        ret = x - rect.Left;
                        break;
                    case HorizontalDirection.Right:
                        // Measured inward from the right edge: Right 100 and x 80 give 20, while x
                        // 120 gives -20, which the check below turns into 0.
                        ret = rect.Right - x;
                        break;
                    // A Direction other than Left or Right leaves the height at 0.
                    default:
                        break;
                }
            }

            if (ret < 0)
            {
                ret = 0d;
            }

            return ret;
        }
        #endregion
    }
}
