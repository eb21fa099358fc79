/*
 * Edits an elliptical arc given by a bounding box plus start and sweep angles, adding two angle
 * handles to the oval editor. SetCustomControlPoints places the start and end handles on the
 * ellipse from those angles. The move overloads turn a dragged handle back into angles measured
 * from the box centre while keeping the opposite end fixed. Frame corners keep the oval editor's
 * behaviour, except that a resize may flip the arc, and angle handles are constrained about the
 * centre with the shape's rotation undone first.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// 圆弧图形的编辑器。
    /// </summary>
    internal class ArcEditor : OvalEditor
    {
        #region Construction
        public ArcEditor()
        {
            // 空操作。
        }
        #endregion  // Construction

        #region Public method

        /// <summary>
        /// 绘制自定义控制点。
        /// </summary>
        /// <param name="g">绘图设备。</param>
        public override void DrawControlPoints(Graphics g)
        {
            // Only the start and end handle types are drawn here, one call per type.
            EditorHelper.DrawControlPoints(g,
                                           _controlPointManager,
                                           _imageSpaceConverter,
                                           _selectedShapeDrawer,
                                           ControlPointType.ArcStart);
            EditorHelper.DrawControlPoints(g, _controlPointManager,
                                           _imageSpaceConverter,
                                           _selectedShapeDrawer,
                                           ControlPointType.ArcEnd);
        }

        /// <summary>
        /// 按照当前图形的变化来绘制控制点。
        /// </summary>
        /// <param name="g">绘图设备。</param>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // Same two handle types, with the shape centre passed so the handles follow the
            // current transformation.
            EditorHelper.DrawControlPointsWithTransformation(g,
                                                             _controlPointManager,
                                                             _imageSpaceConverter, 
                                                             _selectedShapeDrawer,
                                                             _shape.Center,
                                                             ControlPointType.ArcStart);
            EditorHelper.DrawControlPointsWithTransformation(g,
                                                             _controlPointManager,
                                                             _imageSpaceConverter, 
                                                             _selectedShapeDrawer,
                                                             _shape.Center,
                                                             ControlPointType.ArcEnd);
        }
        #endregion  // Public method

        #region Override Shape.Editor

        /// <summary>
        /// 设置自定义的控制点。
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            // Both handle positions are computed from the box and the angles rather than read from
            // stored points, so they are rebuilt each time the control points are set.
            PointF ptStart = ConstructStartArcControlPoint();
            PointF ptEnd = ConstructEndArcControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.ArcStart, ptStart);
            _controlPointManager.AddControlPoint(ControlPointType.ArcEnd, ptEnd);
        }

        /// <summary>
        /// 移动自定义的控制点到指定位置。
        /// </summary> 
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            PointF ptNew = new PointF(x, y);

            double dStart, dEnd, dSweep;

            // Writes the new angles into the passed shape directly; a shape that is not a ShapeArc
            // is ignored.
            ShapeArc arc = shape as ShapeArc;
            if (arc == null)
            {
                return;
            }

            // 获得当前椭圆的中心点。
            PointF ptOval = UtilGraphic.CalcRectangleFCenter(arc.BodyBox);

            // dEnd is the absolute end angle, kept so either handle can move while the other end
            // stays put. Example: start 30 and sweep 60 give dEnd 90; dragging the start handle to
            // angle 0 gives a sweep of NormalizeRotation(90 - 0), so the end stays at 90.
            dStart = arc.StartAngle;
            dEnd = dStart + arc.SweepAngle;

            switch (ptControl.Type)
            {
                case ControlPointType.ArcStart:
                    dStart = UtilGraphic.CalcLineAngleDegree(ptOval, ptNew);
                    dSweep = UtilValue.NormalizeRotation(dEnd - dStart);
                    arc.StartAngle = dStart;
                    arc.SweepAngle = dSweep;
                    break;

                // Moving the end keeps StartAngle and only changes the sweep, measured from the
                // unchanged start.
                case ControlPointType.ArcEnd:
                    dEnd = UtilGraphic.CalcLineAngleDegree(ptOval, ptNew);
                    dSweep = UtilValue.NormalizeRotation(dEnd - dStart);
                    arc.SweepAngle = dSweep;
                    break;
            }

            return;
        }

        /// <summary>
        /// 移动自定义的控制点到指定位置。
        /// </summary> 
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            // Same angle arithmetic as the other overload, but the result is packed into
            // ArcAngleData and sent through the notifier instead of being written to _shape.
            PointF ptNew = new PointF(x, y);

            double dStart, dEnd, dSweep;
            ShapeDataItem dataItem = null;

            ArcAngleData vArcAngle = null;

            ShapeArc arc = _shape as ShapeArc;
            if (arc == null)
            {
                return;
            }

            // 获得当前椭圆的中心点。
            PointF ptOval = UtilGraphic.CalcRectangleFCenter(arc.BodyBox);

            dStart = arc.StartAngle;
            dEnd = dStart + arc.SweepAngle;

            switch (ptControl.Type)
            {
                case ControlPointType.ArcStart:
                    dStart = UtilGraphic.CalcLineAngleDegree(ptOval, ptNew);
                    dSweep = UtilValue.NormalizeRotation(dEnd - dStart);
                    vArcAngle = new ArcAngleData(dStart, dSweep);
                    break;

                case ControlPointType.ArcEnd:
                    dEnd = UtilGraphic.CalcLineAngleDegree(ptOval, ptNew);
                    dSweep = UtilValue.NormalizeRotation(dEnd - dStart);
                    vArcAngle = new ArcAngleData(dStart, dSweep);
                    break;
            }

            // vArcAngle stays null for any handle other than start or end, and then no
            // modification request is sent.
            if (vArcAngle != null)
            {
                dataItem = new ShapeDataItem(ShapePropertyType.ArcAngle, vArcAngle);
                _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
            }
        }

        public override bool IsCurrentControlPointNormalizable()
        {
            if (_currentControlPoint == null)
                return false;

            // Frame corners and both angle handles can be constrained; other frame handles cannot.
            return UtilEditShape.IsFrameCorner(_currentControlPoint) || _currentControlPoint.Type == ControlPointType.ArcStart || _currentControlPoint.Type == ControlPointType.ArcEnd;
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
              // Defaults so that every early return leaves the point unchanged.
              xImagePosNew = xImagePos;
              yImagePosNew = yImagePos;

            if (_currentControlPoint == null)
                return;

            ShapeArc arcShape = _shape as ShapeArc;
            if (arcShape == null)
                return;

            // Corner handles get the box-corner constraint and return before the angle handling.
            if (UtilEditShape.IsFrameCorner(_currentControlPoint))
            {
                ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
                return;
            }

            switch (_currentControlPoint.Type)
            {
                case ControlPointType.ArcStart:
                case ControlPointType.ArcEnd:
                    NormalizeAnglePoint(arcShape.Center,ref xImagePosNew,ref yImagePosNew);
                    break;
            }

        }

        /// <summary>
        /// 移动框形控制点到指定位置。
        /// </summary>
        /// <param name="shape">图形。</param>
        /// <param name="type">控制点类型。</param>
        /// <param name="x">横坐标位置。</param>
        /// <param name="y">纵坐标位置。</param>
        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            // The box is saved before the base resize because the flip decision needs the old box
            // together with the dragged handle type and position; the flip is then applied to the
            // already resized arc.
            ShapeArc thisShape = shape as ShapeArc;
            RectangleF rcBackup = thisShape.BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(rcBackup, type, x, y);
            thisShape.FlipShape(flipResult);
        }

        #endregion
        #region implement Methods

        /// <summary>
        /// 构建起始点的控制点坐标。
        /// </summary>
        /// <returns>构造的控制点。</returns>
        private PointF ConstructStartArcControlPoint()
        {
            // The start handle sits on the ellipse at StartAngle plus 90 degrees as passed to
            // CalcPointOnEllipse; the end handle uses the same offset.
            ShapeArc shape = _shape as ShapeArc;
            RectangleF box = shape.BodyBox;
            double dAngle = shape.StartAngle;

            return UtilGraphic.CalcPointOnEllipse(box, (dAngle + 90 ));
        }

        /// <summary>
        /// 构建结束点的控制点坐标。
        /// </summary>
        /// <returns>构造的控制点。</returns>
        private PointF ConstructEndArcControlPoint()
        {
            ShapeArc shape = _shape as ShapeArc;
            RectangleF box = shape.BodyBox;
            // The end angle is StartAngle + SweepAngle; for start 30 and sweep 60 the point is
            // taken at 90 + 90 = 180 degrees as passed.
            double dAngle = shape.StartAngle + shape.SweepAngle;
            return UtilGraphic.CalcPointOnEllipse(box, (dAngle + 90));
        }

        /// <summary>
        /// Constrains an angle handle about the arc centre. For a rotated shape the point is first
        /// rotated by Rotation about the centre, normalized, then rotated back by -Rotation, so the
        /// constraint works in the shape's unrotated frame and the result comes back in image
        /// coordinates. Without the back rotation the handle would stay turned by the shape's
        /// rotation.
        /// </summary>
        private void NormalizeAnglePoint(PointF ptCenter, ref float xImagePosNew, ref float yImagePosNew)
        {
            if (_shape.InRotation)
            {
                RotatePointInImageCoord(_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
            }

            RotationNormalizer.GetInstance().NormalizeRotation(ptCenter.X, ptCenter.Y, ref xImagePosNew, ref yImagePosNew);

            if (_shape.InRotation)
            {
                RotatePointInImageCoord(-_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
            }
        }

        #endregion
    }
}
