/*
 * Provides shared editing for block arrows: one ArrowShoulder control point whose position encodes
 * HeadWidth and BaseWidth as fractions of the arrow's Box. SetCustomControlPoints places that
 * point with ConstructShoulderControlPoint. A drag goes through GetBaseAndHeadWidth and
 * CalcArrowShoulder back to the two widths, which are either written onto a given shape or sent as
 * a BlockArrow data item through _editNotifier. Placement and calculation are virtual and dispatch
 * on Direction, which is where derived editors plug in their own geometry. Frame resizes are
 * constrained by the corner rule and followed by a flip decided from the box before the move.
 */
using System;
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	class BlockArrowEditor : ShapeEditor
	{
        public BlockArrowEditor()
            : base()
        {
            // Marks the editor as supporting a boundary; derived editors repeat the same setting.
            _supportBoundary = true;
        }

        /// <summary>
        /// The body box is taken to be the arrow's whole Box.
        /// </summary>
        protected override RectangleF GetBodyBox()
        {
            return ((ShapeBlockArrow)_shape).Box;
        }

        #region IShapeEditor 成员

        /// <summary>
        /// Delegates drawing to EditorHelper, naming ArrowShoulder as this editor's custom control
        /// point type.
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.ArrowShoulder);
        }

        /// <summary>
        /// Same drawing as DrawControlPoints, with the shape's Center also passed for the
        /// transformed case.
        /// </summary>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(
                g, _controlPointManager, _imageSpaceConverter,
                _selectedShapeDrawer, _shape.Center, ControlPointType.ArrowShoulder);
        }

        #endregion

        #region ShapeEditorBase 方法重写

        /// <summary>
        /// Adds one shoulder point whose position is computed once from the current widths, Box and
        /// Direction, so it only reflects the state at the time of the call.
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            PointF pt = ConstructShoulderControlPoint();
            _controlPointManager.AddControlPoint(ControlPointType.ArrowShoulder, pt);          
        }

        /// <summary>
        /// Writes both widths directly onto the shape passed in, and handles only ArrowShoulder
        /// points. The box comes from that shape, but the Direction chosen inside CalcArrowShoulder
        /// comes from _shape.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeBlockArrow arrow = shape as ShapeBlockArrow;
            if (ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float baseWidth = 0.0f;
                float headWidth = 0.0f;
                GetBaseAndHeadWidth(arrow, ptControl, x, y, out baseWidth, out headWidth);
                arrow.BaseWidth = baseWidth;
                arrow.HeadWidth = headWidth;
            }
        }

        /// <summary>
        /// Packs the new widths into a BlockArrowData and requests the change through _editNotifier
        /// rather than altering _shape here.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeBlockArrow arrow = _shape as ShapeBlockArrow;

            if (ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float baseWidth = 0.0f;
                float headWidth = 0.0f;
                GetBaseAndHeadWidth(arrow, ptControl, x, y, out baseWidth, out headWidth);

                BlockArrowData arrowData = new BlockArrowData();
                arrowData.BaseWidth = baseWidth;
                arrowData.HeadWidth = headWidth;

                ShapeDataItem item = new ShapeDataItem(ShapePropertyType.BlockArrow, arrowData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
            }
        }

        #endregion

        #region 设置箭头控制点

        /// <summary>
        /// 构造箭头控制点，业务逻辑扩展的可重写此方法。
        /// </summary>
        protected virtual PointF ConstructShoulderControlPoint()
        {
            // Right shares its branch with default, so unknown directions get the right-pointing
            // layout.
            PointF pt;
            ArrowDirection d = ((ShapeBlockArrow)(_shape as ShapeBlockArrow)).Direction;
            switch (d)
            {
                case ArrowDirection.Left:
                    pt = ConstructShoulderControlPointLeft();
                    break;
                case ArrowDirection.Up:
                    pt = ConstructShoulderControlPointUp();
                    break;
                case ArrowDirection.Down:
                    pt = ConstructShoulderControlPointDown();
                    break;
                case ArrowDirection.Right:
                default:
                    pt = ConstructShoulderControlPointRight();
                    break;
            }

            return pt;
        }

        #endregion

        #region 计算宽度

        /// <summary>
        /// Converts a pointer position into base and head widths as fractions of r, choosing the
        /// formula by Direction with Right as the fallback. Derived editors override this to change
        /// the geometry.
        /// </summary>
        protected virtual void CalcArrowShoulder(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            ArrowDirection d = ((ShapeBlockArrow)(_shape as ShapeBlockArrow)).Direction;
            switch (d)
            {
                case ArrowDirection.Left:
                    CalcArrowShoulderLeft(r, ptShoulder, out baseWidth, out headWidth);
                    break;
                case ArrowDirection.Up:
                    CalcArrowShoulderUp(r, ptShoulder, out baseWidth, out headWidth);
                    break;
                case ArrowDirection.Down:
                    CalcArrowShoulderDown(r, ptShoulder, out baseWidth, out headWidth);
                    break;
                case ArrowDirection.Right:
                default:
                    CalcArrowShoulderRight(r, ptShoulder, out baseWidth, out headWidth);
                    break;
            }
        }

        /// <summary>
        /// Inverse of ConstructShoulderControlPointRight. With Box 0,0,200,100 and pointer (150,
        /// 25), headWidth = 1 - 150/200 = 0.25 and baseWidth = 1 - 0.25 * 2 = 0.5. A pointer below
        /// the box's middle gives a negative baseWidth, which is clamped to 0. Zero width or height
        /// yields 1 for the value that depends on it.
        /// </summary>
        private void CalcArrowShoulderRight(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Width > 0)
            {
                // 水平足的位置: (1 - headWidth) * r.Width
                headWidth = 1.0f - ((ptShoulder.X - r.Left) / r.Width);
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);

            if (r.Height > 0)
            {
                baseWidth = 1.0f - ((ptShoulder.Y - r.Top) / r.Height) * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth);
        }

        /// <summary>
        /// Left-pointing version: headWidth is the fraction of the width left of the pointer, while
        /// baseWidth is computed exactly as for Right.
        /// </summary>
        private void CalcArrowShoulderLeft(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Width > 0)
            {
                // 水平足的位置: (1 - headWidth) * r.Width
                headWidth = ((ptShoulder.X - r.Left) / r.Width);
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);

            if (r.Height > 0)
            {
                baseWidth = 1.0f - ((ptShoulder.Y - r.Top) / r.Height) * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth);
        }

        /// <summary>
        /// Upward arrow with the axes swapped: headWidth comes from the distance below Top and
        /// baseWidth from twice the distance right of Left.
        /// </summary>
        private void CalcArrowShoulderUp(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Height > 0)
            {
                // 垂直足的位置: (1 - headWidth) * r.Height
                headWidth = (ptShoulder.Y - r.Top) / r.Height;
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);

            if (r.Width > 0)
            {
                baseWidth = 1.0f - ((ptShoulder.X - r.Left) / r.Width) * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth);
        }

        /// <summary>
        /// Downward arrow: headWidth is measured up from Bottom, and baseWidth is computed as for
        /// Up.
        /// </summary>
        private void CalcArrowShoulderDown(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Height > 0)
            {
                // 垂直足的位置: (1 - headWidth) * r.Height
                headWidth = (r.Bottom - ptShoulder.Y) / r.Height;
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);

            if (r.Width > 0)
            {
                baseWidth = 1.0f - ((ptShoulder.X - r.Left) / r.Width) * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth);
        }
        #endregion

        #region 限制矩形框宽高可调整

        /// <summary>
        /// Only frame corner points count as normalizable, as UtilEditShape.IsFrameCorner decides.
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            return (UtilEditShape.IsFrameCorner(_currentControlPoint));
        }

        /// <summary>
        /// Every current control point goes through the corner constraint, whatever its type.
        /// </summary>
        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        /// <summary>
        /// The old BodyBox is read before the base call moves the frame point, so the flip decision
        /// compares the drag target with the box as it was. Reading it afterwards would compare
        /// against whatever the base call left.
        /// </summary>
        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            ShapeBlockArrow arrow = (ShapeBlockArrow)shape as ShapeBlockArrow;
            RectangleF rectOld = ((Shape)shape as ShapeBlockArrow).BodyBox;
            base.MoveFrameControlPointTo(shape, type, x, y);

            // UtilEditShape derives the flip from the old box, the handle type and the target
            // point, and the shape applies it.
            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(rectOld, type, x, y);
            ((Shape)arrow).FlipShape(flipResult);
        }
        #endregion

        #region 辅助方法

        /// <summary>
        /// Clamps to the range 0 to 1 through UtilValueRange.ClampFloat; every single-headed width
        /// calculation here uses it.
        /// </summary>
        protected void ConstrainValue(ref float value)
        {
            UtilValueRange.ClampFloat(ref value, 0.0f, 1.0f);
        }

        /// <summary>
        /// Tests min first and max second, so if min exceeded max the result would be max. Example:
        /// 0.75 with range 0 to 0.5 becomes 0.5.
        /// </summary>
        protected void ConstrainValue(ref float value, float min, float max)
        {
            if (value < min)
            {
                value = min;
            }
            if (value > max)
            {
                value = max;
            }
        }

        /// <summary>
        /// Measures the pointer (x, y) against objShape's Box and passes it to the virtual
        /// CalcArrowShoulder, so overrides in derived editors apply here.
        /// </summary>
        protected void GetBaseAndHeadWidth(ShapeBlockArrow objShape, ControlPoint ptControl, float x, float y, out float baseWidth, out float headWidth)
        {
            RectangleF r = objShape.Box;
            PointF ptMouse = new PointF(x, y);

            CalcArrowShoulder(r, ptMouse, out baseWidth, out headWidth);
        }

        /// <summary>
        /// Places the handle at the inner end of the head, HeadWidth of the width in from Right,
        /// and below Top by half the height the body leaves free. Box 0,0,200,100 with HeadWidth
        /// 0.25 and BaseWidth 0.5 gives (150, 25).
        /// </summary>
        private PointF ConstructShoulderControlPointRight()
        {
            ShapeBlockArrow arrow = (ShapeBlockArrow)_shape as ShapeBlockArrow;
            RectangleF r = arrow.Box;
            double dYOffset = (r.Height * (1.0f - arrow.BaseWidth)) / 2.0f;
            float x = (float)(r.Left + r.Width * (1.0f - arrow.HeadWidth));
            float y = (float)(r.Top + dYOffset);
            return new PointF(x, y);
        }

        /// <summary>
        /// Mirror of the right case: Right - Width * (1 - HeadWidth) equals Left + Width *
        /// HeadWidth, so HeadWidth 0.25 in the same box puts x at 50.
        /// </summary>
        private PointF ConstructShoulderControlPointLeft()
        {
            ShapeBlockArrow arrow = (ShapeBlockArrow)_shape as ShapeBlockArrow;
            RectangleF r = arrow.Box;
            float x = (float)(r.Right - r.Width * (1.0f - arrow.HeadWidth));
            float y = (float)(r.Top + r.Height * (1.0f - arrow.BaseWidth) / 2);

            return new PointF(x, y);
        }

        /// <summary>
        /// Upward arrow: x is the body's left edge, half the unused width in from Left, and y lies
        /// HeadWidth of the height below Top.
        /// </summary>
        private PointF ConstructShoulderControlPointUp()
        {
            ShapeBlockArrow arrow = (ShapeBlockArrow)_shape as ShapeBlockArrow;
            RectangleF r = arrow.Box;
            double dXOffset = (r.Width * (1.0f - arrow.BaseWidth)) / 2.0f;
            double dYOffset = r.Height * arrow.HeadWidth;
            float x = (float)(r.Left + dXOffset);
            float y = (float)(r.Top + dYOffset);
            return new PointF(x, y);
        }

        /// <summary>
        /// Downward arrow: x is the same as for Up, and y is measured HeadWidth of the height up
        /// from Bottom.
        /// </summary>
        private PointF ConstructShoulderControlPointDown()
        {
            ShapeBlockArrow arrow = (ShapeBlockArrow)_shape as ShapeBlockArrow;
            RectangleF r = arrow.Box;
            double dXOffset = (r.Width * (1.0f - arrow.BaseWidth)) / 2.0f;
            double dYOffset = r.Height * arrow.HeadWidth;
            float x = (float)(r.Left + dXOffset);
            float y = (float)(r.Bottom - dYOffset);
            return new PointF(x, y);
        }

        #endregion
    }
}
