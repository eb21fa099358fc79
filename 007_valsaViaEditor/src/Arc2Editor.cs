/*
 * Edits a three-point arc whose start, end and middle handles are all free control points.
 * SetCustomControlPoints registers the three handles from the shape, and the Draw methods render
 * each handle type in turn. The two MoveCustomControlPointTo overloads turn a dragged handle into
 * new arc geometry: one writes it straight into a given shape, the other sends it as Arc2Data
 * through the edit notifier. ConstrainCurrentControlPoint, gated by
 * IsCurrentControlPointNormalizable, adjusts only the start and end handles, each relative to the
 * opposite end.
 */
using System;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class Arc2Editor : ShapeEditor
    {
        #region Construction
        public Arc2Editor()
        {
            // 圆弧不需要绘制边框
            _supportBoundary = false;
        }
        #endregion  // Construction

        #region Public method

        /// <summary>
        /// Each call picks only handles of one type from _controlPointManager, so all three types
        /// registered in SetCustomControlPoints are drawn with separate calls.
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g,
                                           _controlPointManager,
                                           _imageSpaceConverter,
                                           _selectedShapeDrawer,
                                           ControlPointType.ArcStart);
            EditorHelper.DrawControlPoints(g, _controlPointManager,
                                           _imageSpaceConverter,
                                           _selectedShapeDrawer,
                                           ControlPointType.ArcEnd);
            EditorHelper.DrawControlPoints(g,
                                           _controlPointManager,
                                           _imageSpaceConverter,
                                           _selectedShapeDrawer,
                                           ControlPointType.ArcMid);
        }

        /// <summary>
        /// 按照当前图形的变化来绘制控制点。
        /// </summary>
        /// <param name="g">绘图设备。</param>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // Draws the same three handle types as DrawControlPoints, but each call also gets the
            // shape centre, so the handles follow the shape's current transformation.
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
            EditorHelper.DrawControlPointsWithTransformation(g,
                                                             _controlPointManager,
                                                             _imageSpaceConverter,
                                                             _selectedShapeDrawer,
                                                             _shape.Center,
                                                             ControlPointType.ArcMid);
        }
        #endregion  // Public method

        #region Override Shape.Editor

        /// <summary>
        /// 设置自定义的控制点
        /// </summary>        
        protected override void SetCustomControlPoints()
        {
            // This method expects _shape to be a ShapeArc2; the handles are read from its
            // StartingPoint, EndingPoint and MidPoint in that order.
            ShapeArc2 shape = _shape as ShapeArc2;
            _controlPointManager.AddControlPoint(ControlPointType.ArcStart, shape.StartingPoint);
            _controlPointManager.AddControlPoint(ControlPointType.ArcEnd, shape.EndingPoint);
            _controlPointManager.AddControlPoint(ControlPointType.ArcMid, shape.MidPoint);
        }

        // 移动自定义的控制点到指定位置。
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Writes the new position directly into the passed shape rather than into _shape;
            // anything that is not a ShapeArc2 is ignored.
            ShapeArc2 arc = shape as ShapeArc2;
            if (arc == null)
            {
                return;
            }

            PointF vNewControlPos = new PointF(x, y);

            switch (ptControl.Type)
            {
                case ControlPointType.ArcStart:
                    arc.StartingPoint = vNewControlPos;
                    break;
                case ControlPointType.ArcEnd:
                    arc.EndingPoint = vNewControlPos;
                    break;
                case ControlPointType.ArcMid:
                    // The mid handle goes through SetMidPoint, while start and end are plain
                    // property assignments.
                    arc.SetMidPoint(vNewControlPos);
                    break;
            }

            return;
        }

        // 移动自定义的控制点到指定位置。
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            // This overload does not change _shape itself; it copies the arc's current data into a
            // fresh Arc2Data, changes one field and asks the notifier to apply the change.
            ShapeDataItem dataItem = null;
            Arc2Data newArc2Data = new Arc2Data();

            ShapeArc2 shape = _shape as ShapeArc2;
            if (shape == null)
            {
                return;
            }
             
            // Starting from a full copy of the current data means the fields the dragged handle
            // does not own keep their values in the request.
            ShapeArc2.GetShapeData(shape, newArc2Data);
            
            PointF vNewControlPos = new PointF(x, y);

            switch (ptControl.Type)
            {
                case ControlPointType.ArcStart:
                    newArc2Data.StartingPoint = vNewControlPos;
                    break;
                case ControlPointType.ArcEnd:
                    newArc2Data.EndingPoint = vNewControlPos;
                    break;
                case ControlPointType.ArcMid:
                    // The mid handle is stored as MidPointDistance rather than as a point,
                    // computed from the arc's current start and end and the new position; dragging
                    // start or end leaves the stored distance as it was.
                    newArc2Data.MidPointDistance =
                        ShapeArc2.CalcMidPointDistance(shape.StartingPoint, shape.EndingPoint,
                                                       vNewControlPos);

                    break;
            }

            // When ptControl has none of the three arc types, the switch changes nothing and an
            // unchanged copy of the data is still sent.
            dataItem = new ShapeDataItem(ShapePropertyType.Arc2Data, newArc2Data);
            _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
        }

        public override bool IsCurrentControlPointNormalizable()
        {
            if (_currentControlPoint == null)
                return false;

            // Only start and end can be constrained; the mid handle and a missing current handle
            // give false.
            return _currentControlPoint.Type == ControlPointType.ArcStart || _currentControlPoint.Type == ControlPointType.ArcEnd;
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            // Outputs default to the raw position, so every early return and the mid handle leave
            // the point unchanged.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;

            if (_currentControlPoint == null)
                return;

            ShapeArc2 arcShape = _shape as ShapeArc2;
            if (arcShape == null)
                return;

            switch (_currentControlPoint.Type)
            {
                case ControlPointType.ArcStart:
                    NormalizeStartingPoint(arcShape, xImagePos, yImagePos,out xImagePosNew,out yImagePosNew);
                    return;
               
                case ControlPointType.ArcEnd:
                    NormalizeEndingPoint(arcShape, xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
                    return;
            }

        }

        /// <summary>
        /// Normalizes the dragged start position about the current ending point, so the constraint
        /// acts on the direction from the fixed end; a null shape leaves the position unchanged.
        /// </summary>
        private void NormalizeStartingPoint(ShapeArc2 shape, float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;
            if (shape != null)
            {
                PointF ptOtherEnd = shape.EndingPoint;
                RotationNormalizer.GetInstance().NormalizeRotation(ptOtherEnd.X, ptOtherEnd.Y, ref xImagePosNew, ref yImagePosNew);
            }
        }

        /// <summary>
        /// Mirror of NormalizeStartingPoint: the ending handle is normalized about the current
        /// starting point.
        /// </summary>
        private void NormalizeEndingPoint(ShapeArc2 shape, float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            xImagePosNew =xImagePos;
            yImagePosNew = yImagePos;
            if (shape != null)
            {
                PointF ptOtherEnd = shape.StartingPoint;
                RotationNormalizer.GetInstance().NormalizeRotation(ptOtherEnd.X, ptOtherEnd.Y, ref xImagePosNew, ref yImagePosNew);
            }
        }
        #endregion
    }
}
