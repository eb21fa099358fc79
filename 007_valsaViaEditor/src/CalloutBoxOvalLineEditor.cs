/*
 * Adds a tip handle to the oval callout box editor it derives from, and handles dragging that tip.
 * The tip is registered from the shape's Tip and is the only handle these drawing methods draw;
 * the transformed variant also passes the shape center. A drag either sets Tip on a given shape or
 * asks the edit notifier to apply a TipPoint item to the current shape. Frame corners and the tip
 * are normalizable, and the tip is normalized around the shape center with the shape's rotation
 * taken into account.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class CalloutBoxOvalLineEditor : CalloutBoxOvalEditor
    {
        #region 构造

        public CalloutBoxOvalLineEditor()
        {
        }

        #endregion

        public override void DrawControlPoints(System.Drawing.Graphics g)
        {
            // If no tip is registered, the list passed on to the helper is null.
            List<PointF> pts = GetCustomControlPoints();
            EditorHelper.DrawControlPoints(g,
                _imageSpaceConverter, _selectedShapeDrawer, pts);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            List<PointF> pts = GetCustomControlPoints();
            EditorHelper.DrawControlPointsWithTransformation(g,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, pts);
        }

        protected override void SetCustomControlPoints()
        {
            ShapeCalloutBoxOvalLine shape = _shape as ShapeCalloutBoxOvalLine;
            PointF pt = shape.Tip;
            _controlPointManager.AddControlPoint(MiscHelper.CP_PATH_LINE_TIP, pt);
        }

        /// <summary>
        /// Direct path: the dragged position is written straight into Tip; other control point
        /// types are ignored.
        /// </summary>
        protected override void MoveCustomControlPointTo(
            IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeCalloutBoxOvalLine shapeConcrete = shape as ShapeCalloutBoxOvalLine;
            PointF pt = new PointF(x, y);

            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_TIP:
                    shapeConcrete.Tip = pt;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Request path: only the tip case builds an item, so any other type leaves it null and
        /// nothing is fired.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeDataItem item = null;
            ShapeCalloutBoxOvalLine shape = _shape as ShapeCalloutBoxOvalLine;
            PointF pt = new PointF(x, y);

            switch (ptControl.Type)
            {
                case MiscHelper.CP_PATH_LINE_TIP:
                    item = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
                    break;
                default:
                    break;
            }

            if (item != null)
            {
                _editNotifier.FireEvent_AskToModifyShape(shape, item);
            }
        }

        public override bool IsCurrentControlPointNormalizable()
        {
            if (_currentControlPoint == null)
            {
                return false;
            }

            // Corner handles and the tip are the only normalizable points, and
            // ConstrainCurrentControlPoint handles these same two cases.
            bool normalize = UtilEditShape.IsFrameCorner(_currentControlPoint) ||
                             (_currentControlPoint.Type == MiscHelper.CP_PATH_LINE_TIP);

            return normalize;
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos,
                                                          out float xImagePosNew, out float yImagePosNew)
        {
            // The outputs default to the input, so the early returns and unmatched types leave the
            // position unchanged.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;

            if (_currentControlPoint == null)
            {
                return;
            }

            ShapeCalloutBoxOvalLine shape = _shape as ShapeCalloutBoxOvalLine;

            if (shape == null)
            {
                return;
            }

            if (UtilEditShape.IsFrameCorner(_currentControlPoint))
            {
                ConstrainCornerControlPoint(xImagePos, yImagePos,
                    out xImagePosNew, out yImagePosNew);
            }
            else if (_currentControlPoint.Type == MiscHelper.CP_PATH_LINE_TIP)
            {
                PointF ptCenter = shape.Center;

                // The tip is normalized around the shape center, which is also the pivot
                // NormalizeTipLineVertex rotates about, so that pivot does not move through the
                // rotations.
                NormalizeTipLineVertex(ptCenter, ref xImagePosNew, ref yImagePosNew);
            }
        }

        /// <summary>
        /// Returns a one-element list holding the tip, or null when the manager has no tip point.
        /// </summary>
        protected List<PointF> GetCustomControlPoints()
        {
            PointF pt;

            if (!_controlPointManager.GetControlPoint(MiscHelper.CP_PATH_LINE_TIP, out pt))
            {
                return null;
            }
            return new List<PointF>(new PointF[] { pt });
        }
   
        /// <summary>
        /// When the shape is rotated, the position is turned by the shape's rotation about its
        /// center before normalizing and by the negative rotation afterwards, so the normalization
        /// acts on the rotated position and the result is rotated back.
        /// </summary>
        protected void NormalizeTipLineVertex(PointF pt, ref float xImagePosNew, ref float yImagePosNew)
        {
            if (_shape.InRotation)
            {
                RotatePointInImageCoord(_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
            }

            RotationNormalizer.GetInstance().NormalizeRotation(pt.X, pt.Y, ref xImagePosNew, ref yImagePosNew);

            if (_shape.InRotation)
            {
                RotatePointInImageCoord(-_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
            }
        }
    }
}
