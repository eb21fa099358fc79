/*
 * Edits a chevron's HeadWidth through the single ArrowShoulder handle inherited from
 * BlockArrowEditor, leaving base width alone. For Left and Right chevrons the handle lies on the
 * box's top edge, and for Up and Down ones on its left edge, offset by HeadWidth as a fraction of
 * the box. A drag goes through GetHeadWidth and the single-output CalcArrowShoulder, which inverts
 * that placement and clamps the result to 0 to 1. The result is then written onto a given shape or
 * requested as an ArrowHead data item through _editNotifier.
 */
using System;
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	class ChevronEditor : BlockArrowEditor
	{
        public ChevronEditor()
            : base()
        {
            // Repeats the setting already made by the base constructor.
            _supportBoundary = true;
        }

        #region BlockArrowEditor 方法重写

        /// <summary>
        /// 构造箭头控制点，业务逻辑扩展的可重写此方法。
        /// </summary>
        protected override PointF ConstructShoulderControlPoint()
        {
            // Direction is read through a ShapeBlockArrow cast; Right and unknown values share the
            // right layout.
            PointF pt;
            ArrowDirection d = ((ShapeBlockArrow)(_shape as ShapeChevron)).Direction;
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

        /// <summary>
        /// Updates the given shape's HeadWidth directly for a shoulder drag; the Direction inside
        /// CalcArrowShoulder is still taken from _shape.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeChevron arrow = shape as ShapeChevron;
            if (ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float headWidth;
                GetHeadWidth(arrow, ptControl, x, y, out headWidth);
                arrow.HeadWidth = headWidth;
            }
        }

        /// <summary>
        /// Requests the change instead of applying it: the head width is widened to double and sent
        /// out as an ArrowHead item.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeChevron arrow = _shape as ShapeChevron;

            if (ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float headWidth;
                GetHeadWidth(arrow, ptControl, x, y, out headWidth);
                double dHeadWidth = headWidth;

                ShapeDataItem item = new ShapeDataItem(ShapePropertyType.ArrowHead, dHeadWidth);
                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
            }
        }

        #endregion

        #region 设置箭头控制点
        /// <summary>
        /// Right chevron: the handle sits on the top edge, HeadWidth of the width in from Right.
        /// Box left 0, width 200 and HeadWidth 0.3 give x = 140.
        /// </summary>
        private PointF ConstructShoulderControlPointRight()
        {
            ShapeChevron arrow = (ShapeChevron)_shape as ShapeChevron;
            RectangleF r = arrow.Box;
            float x = (float)(r.Left + r.Width * (1.0f - arrow.HeadWidth));
            float y = (float)r.Top;

            return new PointF(x, y);
        }

        /// <summary>
        /// Left chevron: the handle sits on the top edge at Left + Width * HeadWidth, which is 60
        /// in the same example.
        /// </summary>
        private PointF ConstructShoulderControlPointLeft()
        {
            ShapeChevron arrow = (ShapeChevron)_shape as ShapeChevron;
            RectangleF r = arrow.Box;
            float x = (float)(r.Right - r.Width * (1.0f - arrow.HeadWidth));
            float y = (float)r.Top;

            return new PointF(x, y);
        }

        /// <summary>
        /// Up chevron: the handle sits on the left edge, HeadWidth of the height below Top.
        /// </summary>
        private PointF ConstructShoulderControlPointUp()
        {
            ShapeChevron arrow = (ShapeChevron)_shape as ShapeChevron;
            RectangleF r = arrow.Box;
            double dYOffset = r.Height * arrow.HeadWidth;
            float x = (float)r.Left;
            float y = (float)(r.Top + dYOffset);
            return new PointF(x, y);
        }

        /// <summary>
        /// Down chevron: the handle sits on the left edge, HeadWidth of the height above Bottom.
        /// </summary>
        private PointF ConstructShoulderControlPointDown()
        {
            ShapeChevron arrow = (ShapeChevron)_shape as ShapeChevron;
            RectangleF r = arrow.Box;
            double dYOffset = r.Height * arrow.HeadWidth;
            float x = (float)r.Left;
            float y = (float)(r.Bottom - dYOffset);
            return new PointF(x, y);
        }

        /// <summary>
        /// Measures the pointer against objShape's Box with the single-output CalcArrowShoulder.
        /// </summary>
        private void GetHeadWidth(ShapeBlockArrow objShape, ControlPoint ptControl, float x, float y, out float headWidth)
        {
            RectangleF r = objShape.Box;
            PointF ptMouse = new PointF(x, y);

            CalcArrowShoulder(r, ptMouse, out headWidth);
        }

        /// <summary>
        /// An overload beside the inherited two-output one that produces only a head width; the
        /// pointer coordinate along the other axis plays no part.
        /// </summary>
        protected virtual void CalcArrowShoulder(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            ArrowDirection d = ((ShapeBlockArrow)(_shape as ShapeChevron)).Direction;
            switch (d)
            {
                case ArrowDirection.Left:
                    CalcArrowShoulderLeft(r, ptShoulder, out headWidth);
                    break;
                case ArrowDirection.Up:
                    CalcArrowShoulderUp(r, ptShoulder, out headWidth);
                    break;
                case ArrowDirection.Down:
                    CalcArrowShoulderDown(r, ptShoulder, out headWidth);
                    break;
                case ArrowDirection.Right:
                default:
                    CalcArrowShoulderRight(r, ptShoulder, out headWidth);
                    break;
            }
        }

        /// <summary>
        /// Inverse of the right placement: pointer x 140 in a box from 0 of width 200 gives 1 - 0.7
        /// = 0.3. The pointer's y is not used, and zero width yields 1.
        /// </summary>
        private void CalcArrowShoulderRight(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            headWidth = 0.0f;
            if (r.Width > 0)
            {
                // 水平足的位置: (1 - HeadWidth) * r.Width
                headWidth = 1.0f - ((ptShoulder.X - r.Left) / r.Width);
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);
        }

        /// <summary>
        /// Inverse of the left placement: x 60 in the same box gives 0.3.
        /// </summary>
        private void CalcArrowShoulderLeft(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            headWidth = 0.0f;
            if (r.Width > 0)
            {
                // 水平足的位置: (1 - HeadWidth) * r.Width
                headWidth = ((ptShoulder.X - r.Left) / r.Width);
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);
        }

        /// <summary>
        /// Fraction of the height from Top down to the pointer; the pointer's x is not used.
        /// </summary>
        private void CalcArrowShoulderUp(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            headWidth = 0.0f;
            if (r.Height > 0)
            {
                // 垂直足的位置: (1 - HeadWidth) * r.Height
                headWidth = (ptShoulder.Y - r.Top) / r.Height;
            }
            else
            {
                headWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth);
        }

        /// <summary>
        /// Fraction of the height from the pointer down to Bottom; headWidth is assigned in both
        /// branches.
        /// </summary>
        private void CalcArrowShoulderDown(RectangleF r, PointF ptShoulder, out float headWidth)
        {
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
        }
        #endregion
    }
}
