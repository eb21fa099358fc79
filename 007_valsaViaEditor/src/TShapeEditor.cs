/*
 * Edits a T shape's frame plus two handles, one for the stem thickness and one for the stem
 * position across the box. Handle positions come from the shape's box, PhysicalTPosition,
 * thickness and PrimaryBasePosition. Dragging a handle computes a new thickness or a new
 * fractional position, which is either written straight onto a given shape or sent as a TShapeData
 * request carrying both values. Frame resizes also apply the flip that DetermineFlipForBoxResize
 * derives from the old box and the drag, and only frame corners are constrained.
 */
using System;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class TShapeEditor : ShapeEditor
    {
        #region 构造

        public TShapeEditor()
        {
            _supportBoundary = true;
        }

        #endregion

        protected override RectangleF GetBodyBox()
        {
            return ((ShapeT)_shape).BodyBox;
        }

        public override void DrawControlPoints(Graphics g)
        {
            // The thickness and position handles are drawn one type at a time, thickness first.
            EditorHelper.DrawControlPoints(g,
                _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                MiscHelper.CP_T_THICKNESS);
            EditorHelper.DrawControlPoints(g,
                _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                MiscHelper.CP_T_POSITION);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g,
                _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                _shape.Center, MiscHelper.CP_T_THICKNESS);
            EditorHelper.DrawControlPointsWithTransformation(g,
                _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
                _shape.Center, MiscHelper.CP_T_POSITION);
        }

        protected override void SetCustomControlPoints()
        {
            PointF pt = ConstructThicknessControlPoint();
            _controlPointManager.AddControlPoint(MiscHelper.CP_T_THICKNESS, pt);
            pt = ConstructBaseControlPoint();
            _controlPointManager.AddControlPoint(MiscHelper.CP_T_POSITION, pt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl,
            float x, float y)
        {
            ShapeT shapeT = shape as ShapeT;

            switch (ptControl.Type)
            {
                case MiscHelper.CP_T_THICKNESS:
                    MoveThicknessPointTo(shapeT, x, y);
                    break;

                case MiscHelper.CP_T_POSITION:
                    MoveTPointTo(shapeT, x, y);
                    break;
            }
        }

        /// <summary>
        /// Each case changes one value and reuses the shape's current value for the other, so a
        /// request always carries both the thickness and the position.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeT shape = _shape as ShapeT;
            TShapeData tData = null;

            if (shape == null)
            {
                return;
            }

            switch (ptControl.Type)
            {
                case MiscHelper.CP_T_THICKNESS:
                    {
                        double thicknessNew = CalcThickness(shape, x, y);
                        double tPos = shape.TPosition;
                        tData = new TShapeData(thicknessNew, tPos);
                    }
                    break;

                case MiscHelper.CP_T_POSITION:
                    {
                        double thickness = shape.Thickness;
                        double tPos = CalcTPosition(shape, x, y);
                        tData = new TShapeData(thickness, tPos);
                    }
                    break;
            }

            if (tData != null)
            {
                ShapeDataItem item
                    = new ShapeDataItem(ShapePropertyType.TShape, tData);

                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
            }
        }

        /// <summary>
        /// Only frame corners are normalizable, and ConstrainCurrentControlPoint always delegates
        /// to the corner constraint.
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos,
                                                          out float xImagePosNew, out float yImagePosNew)
        {
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        protected override void MoveFrameControlPointTo(IShape shape,
            ControlPointType type, float x, float y)
        {
            ShapeT shapeT = shape as ShapeT;
            // The body box is read before the base resize, so the flip is judged against the box
            // as it was before this drag.
            RectangleF box0 = ((Shape)(shape as ShapeT)).BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(box0, type, x, y);
            ((Shape)shapeT).FlipShape(flip);
        }

        /// <summary>
        /// Places the handle half a thickness left of the stem offset and one thickness in from the
        /// base edge, then clamps it into the box. Example: box Left 10 and Top 20,
        /// PhysicalTPosition 50 and ActualThickness 20 with a Low base give x = 50 + 10 - 10 = 50
        /// and y = 20 + 20 = 40.
        /// </summary>
        private PointF ConstructThicknessControlPoint()
        {
            ShapeT shape = _shape as ShapeT;
            RectangleF box = shape.Box;
            double thickness = shape.ActualThickness;
            double halfThickness = thickness / 2;
            double x = shape.PhysicalTPosition + box.Left - halfThickness;
            double y;

            
            PrimaryBasePosition pos = shape.PrimaryBasePosition;

            if (pos == PrimaryBasePosition.Low)
            {
                y = box.Top + thickness;
            }
            else
            {
                y = box.Bottom - thickness;
            }
            
            UtilValueRange.ClampDouble(ref x, box.Left, box.Right);
            UtilValueRange.ClampDouble(ref y, box.Top, box.Bottom);

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// The position handle sits on the base edge at the stem offset, and only x is clamped
        /// because y is already an edge of the box; with Left 10 and PhysicalTPosition 50 it lands
        /// at x = 60.
        /// </summary>
        private PointF ConstructBaseControlPoint()
        {
            ShapeT shape = _shape as ShapeT;
            RectangleF box = shape.Box;
            double tPos = shape.PhysicalTPosition;
            double x = box.X + tPos;
            double y;

            PrimaryBasePosition pos = shape.PrimaryBasePosition;

            if (pos == PrimaryBasePosition.Low)
            {
                y = box.Top;
            }
            else
            {
                y = box.Bottom;
            }
            UtilValueRange.ClampDouble(ref x, box.Left, box.Right);

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Skipped for a null shape or a body box without positive width, the same cases in which
        /// CalcThickness returns 0.
        /// </summary>
        private void MoveThicknessPointTo(ShapeT shape, float x, float y)
        {
            if (shape == null)
            {
                return;
            }

            if (shape.BodyBox.Width <= 0)
            {
                return;
            }

            shape.Thickness = CalcThickness(shape, x, y);
        }

        /// <summary>
        /// Doubles the horizontal distance from the drag to the stem offset line, because the
        /// handle is placed half a thickness left of it, then clamps the result to 0..min(width,
        /// height). Example: Left 10, PhysicalTPosition 50 and x 45 give (60 - 45) * 2 = 30; a drag
        /// right of x 60 gives a negative value that is clamped to 0.
        /// </summary>
        double CalcThickness(ShapeT shape, float x, float y)
        {
            if (shape == null)
            {
                return 0;
            }

            RectangleF box = shape.BodyBox;

            if (box.Width <= 0)
            {
                return 0;
            }

            double tPhy = shape.PhysicalTPosition;
            double thickness = (box.Left + tPhy - x) * 2;
            double minLength = 0;
            double maxLength = Math.Min(box.Width, box.Height);
            UtilValueRange.ClampDouble(ref thickness, minLength, maxLength);

            return thickness;
        }

        void MoveTPointTo(ShapeT shape, float x, float y)
        {
            if (shape == null)
            {
                return;
            }

            if (shape.BodyBox.Width <= 0)
            {
                return;
            }

            shape.TPosition = CalcTPosition(shape, x, y);
        }

        /// <summary>
        /// Turns the drag into a fraction of the body width while keeping half the current
        /// thickness clear of each side; it returns 0.5 for a null shape or a width that is not
        /// positive, which also avoids dividing by zero. Example: Left 10, width 100, Thickness 20
        /// and x 15 give pos 5, which is clamped to 10, so the result is 0.1.
        /// </summary>
        double CalcTPosition(ShapeT shape, float x, float y)
        {
            if (shape == null)
            {
                return 0.5f;
            }

            RectangleF box = shape.BodyBox;

            if (box.Width <= 0)
            {
                return 0.5f;
            }
            
            double pos = x - box.Left;
            double halfThickness = shape.Thickness / 2;
            double minPos = halfThickness;
            double maxPos = box.Width - halfThickness;
            UtilValueRange.ClampDouble(ref pos, minPos, maxPos);
            
            return pos / box.Width;
        }
    }
}
