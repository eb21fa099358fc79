/*
 * Edits a two-headed block arrow with the shoulder handle from BlockArrowEditor, using only two
 * layouts: LeftRight and UpDown. Any other direction falls back to LeftRight. The editor overrides
 * handle placement and the two-output CalcArrowShoulder, so the inherited move methods send a drag
 * through GetBaseAndHeadWidth into the calculations here and pass both widths on as before. Head
 * width is capped at half the box length, while base width may use the whole range from 0 to 1.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class BlockArrowDoubleEditor : BlockArrowEditor
    {
        public BlockArrowDoubleEditor()
            : base()
        {
            // Repeats the setting already made by the base constructor.
            _supportBoundary = true;
        }

        #region BlockArrowEditor 方法重写

        /// <summary>
        /// The body box is the shape's Box, read through a ShapeBlockArrowDouble cast.
        /// </summary>
        protected override RectangleF GetBodyBox()
        {
            return ((ShapeBlockArrowDouble)((ShapeBlockArrowDouble)_shape)).Box;
        }

        protected override PointF ConstructShoulderControlPoint()
        {
            PointF pt;
            ArrowDirection d = ((ShapeBlockArrowDouble)(_shape as ShapeBlockArrowDouble)).Direction;
            switch (d)
            {
                case ArrowDirection.LeftRight:
                    pt = ConstructShoulderControlPointLeftRight();
                    break;
                case ArrowDirection.UpDown:
                    pt = ConstructShoulderControlPointUpDown();
                    break;
                default:
                    pt = ConstructShoulderControlPointLeftRight();
                    break;
            }

            return pt;
        }

        protected override void CalcArrowShoulder(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            ArrowDirection d = ((ShapeBlockArrowDouble)(_shape as ShapeBlockArrowDouble)).Direction;
            switch (d)
            {
                case ArrowDirection.LeftRight:
                    CalcArrowShoulderLeftRight(r, ptShoulder, out baseWidth, out headWidth);
                    break;
                case ArrowDirection.UpDown:
                    CalcArrowShoulderUpDown(r, ptShoulder, out baseWidth, out headWidth);
                    break;
                default:
                    CalcArrowShoulderLeftRight(r, ptShoulder, out baseWidth, out headWidth);
                    break;
            }
        }

        #endregion

        #region 移动圆点的方法


        /// <summary>
        /// 设置右侧横向双向箭头的箭头位置
        /// </summary>
        private PointF ConstructShoulderControlPointLeftRight()
        {
            // The handle sits at the inner end of the right head, HeadWidth of the width in from
            // Right. It lies below Top by half the height the body leaves free. Example: Box
            // 0,0,200,100 with HeadWidth 0.2 and BaseWidth 0.6 gives (160, 20).
            ShapeBlockArrowDouble arrow = (ShapeBlockArrowDouble)(_shape as ShapeBlockArrowDouble);
            RectangleF r = arrow.Box;

            float ptX = (float)(r.Left + r.Width * (1.0f - arrow.HeadWidth));
            float ptY = (float)(r.Top + r.Height * (1.0 - arrow.BaseWidth) / 2);

            return new PointF(ptX, ptY);
        }

        /// <summary>
        /// 设置上下双向箭头的箭头位置
        /// </summary>
        private PointF ConstructShoulderControlPointUpDown()
        {
            // Vertical counterpart: x is half the unused width in from Left, at the body's left
            // edge, and y lies HeadWidth of the height below Top, at the inner end of the upper
            // head.
            ShapeBlockArrowDouble arrow = (ShapeBlockArrowDouble)(_shape as ShapeBlockArrowDouble);
            RectangleF r = arrow.Box;

            float ptX = (float)(r.Left + r.Width * (1.0 - arrow.BaseWidth) / 2.0);
            float ptY = (float)(r.Top + r.Height * (arrow.HeadWidth));

            return new PointF(ptX, ptY);
        }

        #endregion

        #region 计算宽度
        /// <summary>
        /// Inverse of the LeftRight placement. Pointer (160, 20) in Box 0,0,200,100 gives headWidth
        /// 1 - 0.8 = 0.2 and baseWidth 1 - 0.2 * 2 = 0.6. Dragging to x 50 gives 0.75, which is cut
        /// to 0.5. Zero width gives a head width of 0.5 and zero height a base width of 1.
        /// </summary>
        private void CalcArrowShoulderLeftRight(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Width > 0)
            {
                // 水平足的位置: (1 - headWidth) * r.Width
                headWidth = 1.0f - (ptShoulder.X - r.Left) / r.Width;
            }
            else
            {
                headWidth = 0.5f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth, 0.0f, 0.5f);

            if (r.Height > 0)
            {
                baseWidth = 1.0f - (ptShoulder.Y - r.Top) / r.Height * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth, 0.0f, 1.0f);
        }

        /// <summary>
        /// Inverse of the UpDown placement: head width comes from the pointer's distance below Top,
        /// and base width from twice its distance right of Left. The same 0.5 cap on the head and
        /// the same fallbacks for an empty box apply.
        /// </summary>
        private void CalcArrowShoulderUpDown(RectangleF r, PointF ptShoulder, out float baseWidth, out float headWidth)
        {
            baseWidth = 0.0f;
            headWidth = 0.0f;
            if (r.Height > 0)
            {
                headWidth = (ptShoulder.Y - r.Top) / r.Height;
            }
            else
            {
                headWidth = 0.5f;
            }

            // 限制取值范围
            ConstrainValue(ref headWidth, 0.0f, 0.5f);
            if (r.Width > 0)
            {
                baseWidth = 1.0f - (ptShoulder.X - r.Left) / r.Width * 2.0f;
            }
            else
            {
                baseWidth = 1.0f;
            }

            // 限制取值范围
            ConstrainValue(ref baseWidth, 0.0f, 1.0f);
        }
        #endregion
    }
}
