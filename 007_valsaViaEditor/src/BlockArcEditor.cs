/*
 * Edits a block arc shape by adding two handles to the inherited oval frame handles: a start
 * handle on the outer ellipse at the start angle, and an inner handle on the inner arc box at the
 * end angle. Dragging either handle turns the mouse position into an angle seen from the body box
 * center. The start handle moves the start angle while the end angle is held. The inner handle
 * moves the end angle and sets the inner arc size factor from the mouse's distance to the center.
 * One move path writes these values straight onto a given shape; the other packs them into
 * BlockArcData and asks the edit notifier to apply them.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editing block arc shape behavior in valsaVia
    /// </summary>
    internal class BlockArcEditor : OvalEditor
    {
        /// <summary>
        /// constructor
        /// </summary>
        public BlockArcEditor()
        {
        }

        /// <summary>
        /// Draw the control points
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            // draw start arc control point
            EditorHelper.DrawControlPoints(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                ControlPointType.CustomAngle0);

            // draw inner arc control point
            EditorHelper.DrawControlPoints(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                ControlPointType.CustomInnerArcSizeFactor);

        }

        /// <summary>
        /// Draw control point in transformed scene
        /// </summary>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // start arc
            EditorHelper.DrawControlPointsWithTransformation(
               g,
               _controlPointManager,
               _imageSpaceConverter,
               _selectedShapeDrawer,
               _shape.Center,
               ControlPointType.CustomAngle0);

            // inner arc
            EditorHelper.DrawControlPointsWithTransformation(
               g,
               _controlPointManager,
               _imageSpaceConverter,
               _selectedShapeDrawer,
               _shape.Center,
               ControlPointType.CustomInnerArcSizeFactor);

        }

        /// <summary>
        /// Set custom control points
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            // Both positions are computed from the current _shape before either is added; the
            // helpers cast _shape to ShapeBlockArc without checking, so it is expected to be one
            // here.
            PointF ptStartArc = ConstructStartArcControlPoint();
            PointF ptInnerArc = ConstructInnerArcControlPoint();
            _controlPointManager.AddControlPoint(
                ControlPointType.CustomAngle0,
                ptStartArc);

            _controlPointManager.AddControlPoint(
                ControlPointType.CustomInnerArcSizeFactor,
                ptInnerArc);
        }

        /// <summary>
        /// Called when it is required to move a custom control point of the
        /// given type.
        /// </summary>
        protected override void MoveCustomControlPointTo(
            IShape shape,
            ControlPoint ptControl,
            float x,
            float y)
        {
            PointF ptPosInImage = new PointF(x, y);
            ShapeBlockArc myGeo = shape as ShapeBlockArc;
            // Shapes that are not block arcs are left untouched.
            if (myGeo == null)
                return;

            RectangleF rect = myGeo.BodyBox;
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rect);
            double startAngle = myGeo.StartAngle;
            // The end angle is derived as start plus sweep, e.g. start 30 and sweep 90 give 120;
            // each case below moves one of the two angles and recomputes the sweep from the other.
            double endAngle = startAngle + myGeo.SweepAngle;

            switch (ptControl.Type)
            {
                case ControlPointType.CustomAngle0:
                    // Dragging the start handle keeps the end angle fixed, so with end 120 a drag
                    // to 60 degrees yields sweep 60. A raw difference that goes negative, such as
                    // -30 for a drag to 150, is passed through UtilValue.NormalizeRotation first.
                    startAngle = UtilGraphic.CalcLineAngleDegree(ptCenter, ptPosInImage);
                    double sgArc = UtilValue.NormalizeRotation(endAngle - startAngle);
                    myGeo.StartAngle = startAngle;
                    myGeo.SweepAngle = sgArc;
                    break;
                case ControlPointType.CustomInnerArcSizeFactor:
                    // The inner handle sets the end angle, so the start angle stays as it was and
                    // only the sweep changes. Its distance from the center also sets the inner arc
                    // size factor.
                    endAngle = UtilGraphic.CalcLineAngleDegree(ptCenter, ptPosInImage);
                    sgArc = UtilValue.NormalizeRotation(endAngle - startAngle);
                    myGeo.SweepAngle = sgArc;
                    myGeo.InnerArcSizeFactor =
                        CalcInnerArcSizeFactor(rect, endAngle, ptPosInImage.X, ptPosInImage.Y);
                    break;
            }
        }

        /// <summary>
        /// Move a custom control point to another position.
        /// 相关控制点移动后，需要重新计算相关图形参数
        /// </summary>
        protected override void MoveCustomControlPointTo(
            ControlPoint ptControl,
            float x,
            float y)
        {
            // Unlike the overload that takes a shape, this one works on the edited _shape and
            // hands the angles to the edit notifier as a BlockArcData item instead of setting them
            // directly.
            PointF ptPosInImage = new PointF(x, y);

            double innerArcSizeFactor = 0;
            // Stays null for any other control point type, so no modify request is sent.
            BlockArcData newData = null;

            // get shape
            ShapeBlockArc myGeo = _shape as ShapeBlockArc;
            if (myGeo == null)
                return;

            RectangleF rect = myGeo.BodyBox;
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rect);
            double startAngle = myGeo.StartAngle;
            double endAngle = startAngle + myGeo.SweepAngle;

            switch (ptControl.Type)
            {
                case ControlPointType.CustomAngle0:
                    startAngle = UtilGraphic.CalcLineAngleDegree(
                        ptCenter,
                        ptPosInImage);

                    double sgArc = UtilValue.NormalizeRotation(
                        endAngle - startAngle);

                    newData = new BlockArcData(
                        startAngle,
                        sgArc,
                        myGeo.InnerArcSizeFactor);
                    break;

                case ControlPointType.CustomInnerArcSizeFactor:
                    endAngle = UtilGraphic.CalcLineAngleDegree(
                        ptCenter,
                        ptPosInImage);

                    sgArc = UtilValue.NormalizeRotation(
                        endAngle - startAngle);

                    // The computed factor is stored on the shape and also carried into the new
                    // data.
                    innerArcSizeFactor = myGeo.InnerArcSizeFactor = CalcInnerArcSizeFactor(
                        rect,
                        endAngle,
                        ptPosInImage.X,
                        ptPosInImage.Y);

                    newData = new BlockArcData(
                        startAngle,
                        sgArc,
                        innerArcSizeFactor);
                    break;
            }

            if (newData != null)
            {
                ShapeDataItem item = new ShapeDataItem(
                    ShapePropertyType.BlockArcData,
                    newData);

                // The data always carries all three values, including the unchanged ones read from
                // the shape.
                this._editNotifier.FireEvent_AskToModifyShape(
                    _shape,
                    item);
            }
        }

        /// <summary>
        /// override: IsCurrentControlPointNormalizable, for CustomAngle0 and CustomInnerArcSizeFactor
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            // With no handle under drag there is nothing to snap.
            if (_currentControlPoint == null)
                return false;

            // Frame corners count as normalizable too; ConstrainCurrentControlPoint routes them to
            // the corner constraint instead of the angle snap.
            return
                UtilEditShape.IsFrameCorner(_currentControlPoint) ||
                _currentControlPoint.Type == ControlPointType.CustomAngle0 ||
                _currentControlPoint.Type == ControlPointType.CustomInnerArcSizeFactor;
        }

        /// <summary>
        /// override: ConstraintCurrentControlPoint, for CustomAngle0 and CustomInnerArcSizeFactor
        /// </summary>
        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos,
            out float xImagePosNew, out float yImagePosNew)
        {
            // Outputs start as the raw input, so every early return leaves the point where the
            // mouse put it.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;

            if (_currentControlPoint == null)
                return;

            ShapeBlockArc myGeo = _shape as ShapeBlockArc;
            if (myGeo == null)
                return;

            if (UtilEditShape.IsFrameCorner(_currentControlPoint))
            {
                this.ConstrainCornerControlPoint(
                    xImagePos,
                    yImagePos,
                    out xImagePosNew,
                    out yImagePosNew);
            }
            else
            {
                switch (_currentControlPoint.Type)
                {
                    case ControlPointType.CustomAngle0:
                    case ControlPointType.CustomInnerArcSizeFactor:
                        // Both angle handles snap around the shape center; other custom types pass
                        // through unchanged.
                        this.NormalizeAnglePoint(myGeo.Center, ref xImagePosNew, ref yImagePosNew);
                        break;
                }
            }
        }

        /// <summary>
        /// Move frame control point to specified position. 控制点调整完毕后，需要更新显示路径
        /// </summary>
        protected override void MoveFrameControlPointTo(
            IShape shape, ControlPointType type, float x, float y)
        {
            ShapeBlockArc myShape = shape as ShapeBlockArc;
            // The box must be captured before the base resize changes it, because the flip
            // decision compares the old box with the dragged position.
            RectangleF rectBefore = (shape as ShapeBlockArc).BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);
            FlipResult result = UtilEditShape.DetermineFlipForBoxResize(
                rectBefore,
                type, x, y);
            myShape.FlipShape(result);
        }

        private PointF ConstructStartArcControlPoint()
        {
            ShapeBlockArc myGeo = _shape as ShapeBlockArc;
            RectangleF rect = myGeo.BodyBox;
            double startAngle = myGeo.StartAngle;
            // The +90 offset matches the one in ConstructInnerArcControlPoint and
            // CalcInnerArcSizeFactor, so handle placement and the factor calculation use the same
            // angle convention.
            return UtilGraphic.CalcPointOnEllipse(rect, startAngle + 90);
        }

        private PointF ConstructInnerArcControlPoint()
        {
            ShapeBlockArc myGeo = _shape as ShapeBlockArc;
            double endAngle = myGeo.StartAngle + myGeo.SweepAngle;
            // The handle is placed on InnerArcBox rather than BodyBox, so it marks the end angle
            // on the inner arc.
            return UtilGraphic.CalcPointOnEllipse(
                myGeo.InnerArcBox,
                endAngle + 90);
        }

        private void NormalizeAnglePoint(
            PointF ptCenter,
            ref float xImagePosNew,
            ref float yImagePosNew)
        {
            // For a rotated shape the point is first turned by the shape rotation about its
            // center, snapped in that frame, then turned back by the negative rotation, so the
            // snap follows the shape's own axes.
            if (_shape.InRotation)
            {
                RotatePointInImageCoord(
                        _shape.Rotation,
                        _shape.Center,
                        ref xImagePosNew,
                        ref yImagePosNew);
            }

            // The shared RotationNormalizer instance adjusts the point in place around ptCenter.
            RotationNormalizer.GetInstance().NormalizeRotation(
                ptCenter.X,
                ptCenter.Y,
                ref xImagePosNew,
                ref yImagePosNew);

            if (_shape.InRotation)
            {
                RotatePointInImageCoord(
                    -_shape.Rotation,
                    _shape.Center,
                    ref xImagePosNew,
                    ref yImagePosNew);
            }
        }

        private double CalcInnerArcSizeFactor(
            RectangleF rBoxOuterArc,
            double angle,
            double xInnerArc,
            double yInnerArc)
        {
            // Stays 0 when the outer ellipse point coincides with the center, so no division by
            // zero occurs.
            double factor = 0;
            double cx, cy;
            UtilGraphic.CalcRectangleFCenter(
                rBoxOuterArc,
                out cx,
                out cy);

            // The mouse's distance from the outer box center is compared with the distance from
            // that center to the outer ellipse at the same angle.
            double dis = UtilGraphic.CalcDistance(xInnerArc, yInnerArc, cx, cy);

            PointF ptOnOuterArc = UtilGraphic.CalcPointOnEllipse(
                rBoxOuterArc,
                angle + 90);

            double maxDis = UtilGraphic.CalcDistance(
                ptOnOuterArc.X,
                ptOnOuterArc.Y,
                cx,
                cy);

            if (maxDis > 0)
            {
                factor = dis / maxDis;
                // For example, an outer point 100 units from the center and a mouse 40 units out
                // give 0.4; a mouse 130 units out gives 1.3, which is clamped to 1.
                UtilValueRange.ClampDouble(ref factor, 0, 1);
            }

            return factor;
        }
    }
}
