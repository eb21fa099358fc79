/*
 * Lets a user drag a single shoulder handle on a ShapeArrowHead2 shape.
 * ConstructShoulderControlPoint places the handle on the centre line of Box, at a
 * BaseCurvePointPosition fraction of the box length. That fraction is counted from the edge
 * opposite the named direction: the left edge for Right, the bottom edge for Up, and so on.
 * CalcBaseControlPointPosition inverts this for a dragged point and clamps the result to the
 * Min/Max constants. One MoveCustomControlPointTo overload sets the property directly. The other
 * wraps the value in a ShapeDataItem and sends it to the edit notifier. Right is the fallback for
 * unmatched directions.
 */
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Drawing;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    internal class ArrowHead2Editor : BlockArrowEditor
    {
        public ArrowHead2Editor()
            : base()
        {
            // Sets the base-class _supportBoundary flag to true; its effect lives in
            // BlockArrowEditor.
            _supportBoundary = true;
        }

        /// <summary>
        /// Overrides the base editor's shoulder-handle hook and picks the placement that matches
        /// Direction.
        /// </summary>
        protected override PointF ConstructShoulderControlPoint()
        {
            PointF result;
            var arrow = _shape as ShapeArrowHead2;
            switch (arrow.Direction)
            {
                case ArrowDirection.Left:
                    result = ConstructBaseCurveControlPointLeft();
                    break;
                case ArrowDirection.Up:
                    result = ConstructBaseCurveControlPointUp();
                    break;
                case ArrowDirection.Down:
                    result = ConstructBaseCurveControlPointDown();
                    break;
                case ArrowDirection.Right:
                default:
                    result = ConstructBaseCurveControlPointRight();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Only the shoulder handle type is handled; other types are ignored. The inverse is
        /// computed against BodyBox, while the handle itself is placed on Box.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            var arrow = shape as ShapeArrowHead2;
            if (ptControl.Type == ControlPointType.ArrowHead2ShoulderControlPoint)
            {
                arrow.BaseCurvePointPosition = CalcBaseControlPointPosition(arrow.BodyBox, arrow.Direction, new PointF(x, y));
            }
        }

        /// <summary>
        /// Leaves _shape untouched and sends the new position as a ShapeDataItem of type ArrowHead2
        /// to _editNotifier. Nothing is fired for other handle types.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            var arrowHead2 = _shape as ShapeArrowHead2;
            if (ptControl.Type == ControlPointType.ArrowHead2ShoulderControlPoint)
            {
                double newBaseCurvePos = CalcBaseControlPointPosition(arrowHead2.BodyBox, arrowHead2.Direction, new PointF(x, y));
                var baseCurvePosDataItem = new ShapeDataItem(ShapePropertyType.ArrowHead2, newBaseCurvePos);
                _editNotifier.FireEvent_AskToModifyShape(_shape, baseCurvePosDataItem);
            }
        }

        /// <summary>
        /// Left placement: x = right - w * pos, so right 100, width 100 and pos 0.3 give x = 70. y
        /// is the vertical centre of Box.
        /// </summary>
        private PointF ConstructBaseCurveControlPointLeft()
        {
            var arrow = _shape as ShapeArrowHead2;
            RectangleF rr = arrow.Box;

            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;
            double baseCurvePos = arrow.BaseCurvePointPosition;

            double w = right - left;
            double x = right - w * baseCurvePos;

            double y = (top + bottom) / 2;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Right placement: x = left + w * pos, so left 0, width 100 and pos 0.3 give x = 30, at
        /// the vertical centre.
        /// </summary>
        private PointF ConstructBaseCurveControlPointRight()
        {
            var arrow = _shape as ShapeArrowHead2;
            RectangleF rr = arrow.Box;

            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;
            double baseCurvePos = arrow.BaseCurvePointPosition;

            double w = right - left;
            double x = left + w * baseCurvePos;

            double y = (top + bottom) / 2;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Up placement is measured up from the bottom edge: bottom 100, height 100 and pos 0.25
        /// give y = 75, at the horizontal centre.
        /// </summary>
        private PointF ConstructBaseCurveControlPointUp()
        {
            var arrow = _shape as ShapeArrowHead2;
            RectangleF rr = arrow.Box;

            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;
            double baseCurvePos = arrow.BaseCurvePointPosition;

            double h = bottom - top;
            double y = bottom - h * baseCurvePos;

            double x = (left + right) / 2;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Down placement is measured down from the top edge: top 0, height 100 and pos 0.25 give y
        /// = 25.
        /// </summary>
        private PointF ConstructBaseCurveControlPointDown()
        {
            var arrow = _shape as ShapeArrowHead2;
            RectangleF rr = arrow.Box;

            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;
            double baseCurvePos = arrow.BaseCurvePointPosition;

            double h = bottom - top;
            double y = top + h * baseCurvePos;

            double x = (left + right) / 2;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Every branch overwrites pos; the initial 0 is never returned.
        /// </summary>
        private double CalcBaseControlPointPosition(RectangleF r, ArrowDirection direction, PointF controlPoint)
        {
            double pos = 0d;
            switch (direction)
            {
                case ArrowDirection.Left:
                    pos = CalcBaseControlPointPositionLeft(r, controlPoint);
                    break;
                case ArrowDirection.Up:
                    pos = CalcBaseControlPointPositionUp(r, controlPoint);
                    break;
                case ArrowDirection.Down:
                    pos = CalcBaseControlPointPositionDown(r, controlPoint);
                    break;
                case ArrowDirection.Right:
                default:
                    pos = CalcBaseControlPointPositionRight(r, controlPoint);
                    break;
            }
            return pos;
        }

        private double CalcBaseControlPointPositionLeft(RectangleF r, PointF controlPoint)
        {
            double left = r.X;
            double top = r.Y;
            double right = r.Right;
            double bottom = r.Bottom;
            double w = right - left;
            double pos = 0d;
            if (w > 0)
            {
                // Measures from the right edge, matching the Left placement. For example, left = 0,
                // w = 100 and X = 70 give 0.3, and placing 0.3 gives x = 70.
                pos = (right - controlPoint.X) / w;
            }
            // Clamps to the allowed range. When the width is zero or negative, pos stays 0 before
            // clamping, so the result is 0 brought into that range.
            UtilValueRange.ClampDouble(ref pos, Constants.MinArrowHeadBaseControlPointPosition, Constants.MaxArrowHeadBaseControlPointPosition);
            return pos;
        }

        private double CalcBaseControlPointPositionRight(RectangleF r, PointF controlPoint)
        {
            double left = r.X;
            double top = r.Y;
            double right = r.Right;
            double bottom = r.Bottom;
            double w = right - left;
            double pos = 0d;
            if (w > 0)
            {
                // Measures from the left edge, matching the Right placement. For example, X = 30 in
                // a box 0 to 100 gives 0.3.
                pos = (controlPoint.X - left) / w;
            }
            UtilValueRange.ClampDouble(ref pos, Constants.MinArrowHeadBaseControlPointPosition, Constants.MaxArrowHeadBaseControlPointPosition);
            return pos;
        }

        /// <summary>
        /// Inverts the Up placement: Y = 75 with bottom 100 and height 100 gives 0.25, which places
        /// back at y = 75.
        /// </summary>
        private double CalcBaseControlPointPositionUp(RectangleF r, PointF controlPoint)
        {
            double left = r.X;
            double top = r.Y;
            double right = r.Right;
            double bottom = r.Bottom;
            double h = bottom - top;
            double pos = 0d;
            if (h > 0)
            {
                pos = (bottom - controlPoint.Y) / h;
            }
            UtilValueRange.ClampDouble(ref pos, Constants.MinArrowHeadBaseControlPointPosition, Constants.MaxArrowHeadBaseControlPointPosition);
            return pos;
        }

        /// <summary>
        /// Inverts the Down placement: Y = 25 with top 0 and height 100 gives 0.25. A zero height
        /// leaves pos at 0 before the clamp.
        /// </summary>
        private double CalcBaseControlPointPositionDown(RectangleF r, PointF controlPoint)
        {
            double left = r.X;
            double top = r.Y;
            double right = r.Right;
            double bottom = r.Bottom;
            double h = bottom - top;
            double pos = 0d;
            if (h > 0)
            {
                pos = (controlPoint.Y - top) / h;
            }
            UtilValueRange.ClampDouble(ref pos, Constants.MinArrowHeadBaseControlPointPosition, Constants.MaxArrowHeadBaseControlPointPosition);
            return pos;
        }
    }
}
