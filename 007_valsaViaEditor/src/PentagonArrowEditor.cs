/*
 * Edits a ShapePentagonArrow through the single shoulder control point of BlockArrowEditor, which
 * here encodes HeadWidth as a fraction of the box along the arrow's direction.
 * ConstructShoulderControlPoint places the point from HeadWidth. CalcArrowShoulder maps a dragged
 * point back and clamps the result to 0..1. Both branch on Direction, with Right as the fallback.
 * A drag either sets HeadWidth on a given shape or sends the new value as an ArrowHead item
 * through the edit notifier. No outline check is made; clamping is the only limit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class PentagonArrowEditor : BlockArrowEditor
    {
        public PentagonArrowEditor()
            : base()
        {
            _supportBoundary = true;
        }

        #region 增加自定义的控制点

        protected override PointF ConstructShoulderControlPoint()
        {
            PointF ptControl;
            // Overrides the base shoulder placement; any direction other than Left, Up or Down is
            // placed as Right.
            switch (((ShapePentagonArrow)_shape).Direction)
            {
                case ArrowDirection.Left:
                    ptControl = ConstructShoulderControlPointLeft();
                    break;
                case ArrowDirection.Up:
                    ptControl = ConstructShoulderControlPointUp();
                    break;
                case ArrowDirection.Down:
                    ptControl = ConstructShoulderControlPointDown();
                    break;
                case ArrowDirection.Right:
                default:
                    ptControl = ConstructShoulderControlPointRight();
                    break;
            }

            return ptControl;
        }

        #endregion

        #region 修改自定义控制点

        /// <summary>
        /// 移动箭头控制点到新位置
        /// </summary>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">新的X坐标</param>
        /// <param name="y">新的Y坐标</param>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Sets HeadWidth on the passed shape directly; other point types are ignored.
            ShapePentagonArrow pentagon = shape as ShapePentagonArrow;
            if (ptControl.Type == ControlPointType.ControlPointTypeShoulder)
            {
                float headWidth;
                GetHeadWidth(pentagon, ptControl, x, y, out headWidth);

                pentagon.HeadWidth = headWidth;
            }
        }

        /// <summary>
        /// 移动箭头控制点到新位置
        /// </summary>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">新的X坐标</param>
        /// <param name="y">新的Y坐标</param>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapePentagonArrow pShape = _shape as ShapePentagonArrow;
            ControlPointType nType = ptControl.Type;
            if (nType == ControlPointType.ControlPointTypeShoulder)
            {
                float headWidth;
                GetHeadWidth(pShape, ptControl, x, y, out headWidth);
                // The float is widened to double before going into the ArrowHead item, which is
                // handed to the edit notifier instead of setting _shape.
                double dHeadWidth = headWidth;
                ShapeDataItem pDataItem = new ShapeDataItem(ShapePropertyType.ArrowHead, dHeadWidth);

                _editNotifier.FireEvent_AskToModifyShape(_shape, pDataItem);
            }
        }

        #endregion

        #region 保存和复原自定义控制点

        private PointF ConstructShoulderControlPointRight()
        {
            ShapePentagonArrow pShape = _shape as ShapePentagonArrow;
            RectangleF r = pShape.Box;

            // Top edge, HeadWidth of the width in from the right. Example: left 0, width 100,
            // HeadWidth 0.3 gives x 70, and CalcArrowShoulderRight maps it back to 1 - 70/100 =
            // 0.3.
            float fx = (float)(r.Left + r.Width * (1 - pShape.HeadWidth));
            float fy = (float)(r.Top);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointLeft()
        {
            ShapePentagonArrow pShape = _shape as ShapePentagonArrow;
            RectangleF r = pShape.Box;

            // Right - W*(1-HeadWidth) equals Left + W*HeadWidth, so the point sits HeadWidth of
            // the width in from the left, matching CalcArrowShoulderLeft.
            float fx = (float)(r.Right - r.Width * (1 - pShape.HeadWidth));
            float fy = (float)(r.Top);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointUp()
        {
            ShapePentagonArrow pShape = _shape as ShapePentagonArrow;
            RectangleF r = pShape.Box;

            double fHeightArrowWidth = r.Height * pShape.HeadWidth;

            float fx = (float)(r.Left);
            // Left edge, HeadWidth of the height below the top.
            float fy = (float)(r.Top + fHeightArrowWidth);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointDown()
        {
            ShapePentagonArrow pShape = _shape as ShapePentagonArrow;
            RectangleF r = pShape.Box;

            double fHeightArrowWidth = r.Height * pShape.HeadWidth;

            float fx = (float)(r.Left);
            // Left edge, HeadWidth of the height above the bottom.
            float fy = (float)(r.Bottom - fHeightArrowWidth);

            return new PointF(fx, fy);
        }

        #endregion

        /// <summary>
        /// 计算HeadWidth， 以便根据拖动的控制点产生新的HeadWidth
        /// </summary>
        /// <param name="objShape">当前形状</param>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        /// <param name="headWidth">新的HeadWidth</param>
        private void GetHeadWidth(ShapeBlockArrow objShape, ControlPoint ptControl, float x, float y, out float headWidth)
        {
            // ptControl is not used; the box comes from objShape, but CalcArrowShoulder takes the
            // direction from the editor's _shape.
            RectangleF r = objShape.Box;
            PointF ptShoulder = new PointF(x, y);
            CalcArrowShoulder(r, ptShoulder, out headWidth);
        }

        #region 辅助函数

        protected virtual void CalcArrowShoulder(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth)
        {
            // The cast expects _shape to be a ShapePentagonArrow; unknown directions fall back to
            // Right.
            switch (((ShapePentagonArrow)_shape).Direction)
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

        private void CalcArrowShoulderRight(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth)
        {
            headWidth = 0;
            // Only X counts. A point left of the box gives more than 1 and clamps to 1, and a
            // point right of it clamps to 0. Zero width gives 1.
            if (r.Width > 0)
                headWidth = 1 - (ptShoulder.X - r.Left) / r.Width;
            else
                headWidth = 1;

            ConstrainValue(ref headWidth);
        }

        private void CalcArrowShoulderLeft(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth)
        {
            headWidth = 0;
            // Measured from the left edge, the reverse sense of the Right case.
            if (r.Width > 0)
                headWidth = (ptShoulder.X - r.Left) / r.Width;
            else
                headWidth = 1;

            ConstrainValue(ref headWidth);
        }

        private void CalcArrowShoulderUp(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth)
        {
            headWidth = 0;
            // Only Y counts, measured down from the top; zero height gives 1.
            if (r.Height > 0)
                headWidth = (ptShoulder.Y - r.Top) / r.Height;
            else
                headWidth = 1;

            ConstrainValue(ref headWidth);
        }

        private void CalcArrowShoulderDown(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth)
        {
            // Measured up from the bottom edge; zero height gives 1, and the result is clamped
            // like the others.
            if (r.Height > 0)
                headWidth = (r.Bottom - ptShoulder.Y) / r.Height;
            else
                headWidth = 1;

            ConstrainValue(ref headWidth);
        }

        #endregion
    }
}
