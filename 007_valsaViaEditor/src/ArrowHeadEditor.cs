/*
 * Edits the single head width of a ShapeArrowHead through one shoulder control point, reusing the
 * BlockArrowEditor machinery while leaving base width alone. ConstructShoulderControlPoint places
 * the handle from the shape's Box, HeadWidth and Direction. When the handle is dragged, either
 * MoveCustomControlPointTo overload turns the pointer position back into a width through
 * GetHeadWidth and the single-output CalcArrowShoulder, which then clamps it. The overload given a
 * shape writes HeadWidth onto it directly, while the one working on _shape sends the value as an
 * ArrowHead change through _editNotifier. Each placement formula and its matching calculation are
 * inverses, so a handle drawn at the current width maps back to that same width.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class ArrowHeadEditor : BlockArrowEditor
    {
        public ArrowHeadEditor()
            : base()
        {
            // Repeats the setting already made by the BlockArrowEditor constructor, which runs
            // first through base().
            _supportBoundary = true;
        }

        /// <summary>
        /// Chooses the placement formula from the arrow's Direction; Right shares its branch with
        /// default, so any value other than Left, Up or Down gets the right-pointing layout.
        /// </summary>
        protected override PointF ConstructShoulderControlPoint()
        {
            PointF pt;
            ArrowDirection d = ((ShapeArrowHead)(_shape as ShapeArrowHead)).Direction;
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
        /// Applies a shoulder drag straight onto the given shape's HeadWidth, and ignores other
        /// control point types. The box comes from the shape passed in, but the Direction used
        /// inside CalcArrowShoulder is read from _shape.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeArrowHead arrow = shape as ShapeArrowHead;
            if(ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float headWidth;
                GetHeadWidth(arrow, ptControl, x, y, out headWidth);
                arrow.HeadWidth = headWidth;
            }
        }

        /// <summary>
        /// Requests the change instead of making it: the new head width is widened to double and
        /// sent as an ArrowHead data item through _editNotifier, so _shape is not altered here.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeArrowHead arrow = _shape as ShapeArrowHead;

            if (ptControl.Type == ControlPointType.ArrowShoulder)
            {
                float headWidth;
                GetHeadWidth(arrow, ptControl, x, y, out headWidth);
                double dHeadWidth = headWidth;

                ShapeDataItem item = new ShapeDataItem(ShapePropertyType.ArrowHead, dHeadWidth);
                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
            }
        }

        /// <summary>
        /// Right-pointing head: the handle sits HeadWidth of the box width in from the right edge,
        /// halfway between Top and Bottom. Example: Box left 100, width 200, HeadWidth 0.25 gives x
        /// = 100 + 200 * 0.75 = 250.
        /// </summary>
        private PointF ConstructShoulderControlPointRight()
        {
            ShapeArrowHead arrow = (ShapeArrowHead)_shape as ShapeArrowHead;
            RectangleF r = arrow.Box;
            double _x = r.Left;
            float x;
            double y;
            double yCenter = r.Top;
            double DBottom = r.Bottom;
            double headWidth = arrow.HeadWidth;
            x = (float)(_x + r.Width * (1.0f - headWidth));
            y = (float)((yCenter + DBottom) / 2);

            return new PointF(x, (float)y);
        }

        /// <summary>
        /// Left-pointing head: the handle sits HeadWidth of the box width in from the left edge, at
        /// the same vertical middle; with left 100, width 200 and HeadWidth 0.25, x is 150.
        /// </summary>
        private PointF ConstructShoulderControlPointLeft()
        {
            ShapeArrowHead arrow = (ShapeArrowHead)_shape as ShapeArrowHead;
            RectangleF r = arrow.Box;
            double _x = r.Left;
            float x;
            double y;
            double yCenter = r.Top;
            double DBottom = r.Bottom;
            double headWidth = arrow.HeadWidth;
            x = (float)(_x + r.Width * headWidth);
            y = (float)((yCenter + DBottom) / 2);

            return new PointF(x, (float)y);
        }

        /// <summary>
        /// Packs the pointer coordinates into a point and measures it against objShape's Box.
        /// </summary>
        private void GetHeadWidth(ShapeBlockArrow objShape, ControlPoint ptControl, float x, float y, out float headWidth)
        {
            RectangleF r = objShape.Box;
            PointF ptMouse = new PointF(x, y);

            CalcArrowShoulder(r, ptMouse, out headWidth);
        }

        /// <summary>
        /// Upward head: the handle is centred between Left and Right and placed HeadWidth of the
        /// box height below Top.
        /// </summary>
        private PointF ConstructShoulderControlPointUp()
        {
            ShapeArrowHead arrow = (ShapeArrowHead)_shape as ShapeArrowHead;
            RectangleF r = arrow.Box;
            double _x = r.Left;
            double y;
            double x;
            double yCenter = r.Right;
            double DBottom = r.Bottom;
            double headWidth = arrow.HeadWidth;
            x = (_x + yCenter) / 2;
            y = (float)(r.Top + r.Height * headWidth);

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Downward head: centred like the upward case, but measured HeadWidth of the height up
        /// from Bottom.
        /// </summary>
        private PointF ConstructShoulderControlPointDown()
        {
            ShapeArrowHead arrow = (ShapeArrowHead)_shape as ShapeArrowHead;
            RectangleF r = arrow.Box;
            double _x = r.Left;
            double y;
            double x;
            double yCenter = r.Right;
            double DBottom = r.Bottom;
            double headWidth = arrow.HeadWidth;
            x = (_x + yCenter) / 2;
            y = (float)(DBottom - r.Height * headWidth);

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// A separate overload beside the inherited two-output CalcArrowShoulder; GetHeadWidth
        /// calls this one. It dispatches on Direction, with Right as the fallback.
        /// </summary>
        protected virtual void CalcArrowShoulder(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            ArrowDirection d = ((ShapeArrowHead)(_shape as ShapeArrowHead)).Direction;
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
        /// Inverse of the right placement: the fraction of the box width right of the pointer.
        /// Pointer x 250 in a box from 100 of width 200 gives 1 - 150/200 = 0.25. A pointer left of
        /// the box gives more than 1, and one right of it gives less than 0, before ConstrainValue
        /// passes the value to ClampFloat with bounds 0 and 1. Zero or negative width yields 1.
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
        /// Inverse of the left placement: the fraction of the width left of the pointer, so x 150
        /// in the same box gives 0.25.
        /// </summary>
        private void CalcArrowShoulderLeft(RectangleF r, PointF ptShoulder, out float headWidth)
        {
            headWidth = 0.0f;
            if (r.Width > 0)
            {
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
        /// Fraction of the box height from Top down to the pointer; zero height yields 1 before
        /// clamping.
        /// </summary>
        private void CalcArrowShoulderUp(RectangleF r, PointF ptShoulder, out float headWidth)
        {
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
        }

        /// <summary>
        /// Fraction of the height from the pointer down to Bottom; both branches assign headWidth,
        /// so it needs no value before the test.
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
    }
}
