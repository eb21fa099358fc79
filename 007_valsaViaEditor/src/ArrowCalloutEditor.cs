/*
 * Lets a user reshape an arrow callout by dragging three handles: a base handle, a width handle
 * and a tip-position handle. SetCustomControlPoints places the handles by taking the arrow's
 * physical measures from ShapeArrowCallout.CalcArrowPhysicalSize and laying them out on the
 * shape's Box for the current direction. When a handle is dragged, the GetDataFor helpers turn the
 * point back into the callout's ratio properties. One MoveCustomControlPointTo overload writes
 * those values straight onto a given shape. The other writes them into the callout's data item and
 * sends it to the edit notifier as a modify request. Right is the layout used for any direction
 * that is not Left, Up or Down.
 */
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Drawing;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    internal class ArrowCalloutEditor : BlockArrowEditor
    {
        public ArrowCalloutEditor()
            : base()
        {
            // Sets the base-class _supportBoundary flag to true for this editor; BlockArrowEditor
            // decides what that flag does.
            _supportBoundary = true;
        }

        /// <summary>
        /// Each handle type is drawn by its own EditorHelper call, so the tip-position handles are
        /// painted last, over the other two kinds.
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.ArrowCalloutBasePoint);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.ArrowCalloutWidthPoint);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.ArrowCalloutPositionOfTipPointPoint);
        }

        /// <summary>
        /// Draws the same three handle types as DrawControlPoints, but through the
        /// transformation-aware helper, passing _shape.Center with each call.
        /// </summary>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.ArrowCalloutBasePoint);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.ArrowCalloutWidthPoint);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.ArrowCalloutPositionOfTipPointPoint);
        }

        /// <summary>
        /// Registers the three computed handle positions under their types.
        /// MoveCustomControlPointTo later switches on the same types to decide which properties a
        /// drag changes.
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            PointF ptBase, ptWidth, ptPosition;
            ConstructArrowControlPoints(out ptBase, out ptWidth, out ptPosition);

            _controlPointManager.AddControlPoint(ControlPointType.ArrowCalloutPositionOfTipPointPoint, ptPosition);
            _controlPointManager.AddControlPoint(ControlPointType.ArrowCalloutWidthPoint, ptWidth);
            _controlPointManager.AddControlPoint(ControlPointType.ArrowCalloutBasePoint, ptBase);
        }

        /// <summary>
        /// Writes the values straight onto the given shape. Each helper starts from the shape's
        /// current values, so a zero-sized box or a zero tip width leaves the matching property
        /// unchanged. A handle type that matches no case changes nothing.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            var arrow = shape as ShapeArrowCallout;
            var pt = new PointF(x, y);
            switch (ptControl.Type)
            {
                case ControlPointType.ArrowCalloutBasePoint:
                    {
                        // A single point sets two properties: its offset along the arrow axis
                        // gives ArrowLength, and its offset across the axis gives BaseWidth.
                        GetDataForBasePoint(arrow, pt, out double arrowLength, out double baseWidth);
                        arrow.ArrowLength = arrowLength;
                        arrow.BaseWidth = baseWidth;
                    }
                    break;
                case ControlPointType.ArrowCalloutWidthPoint:
                    {
                        GetDataForArrowWidth(arrow, pt, out double arrowWidth, out double headWidth);
                        arrow.ArrowWidth = arrowWidth;
                        arrow.HeadWidth = headWidth;
                    }
                    break;
                case ControlPointType.ArrowCalloutPositionOfTipPointPoint:
                    {
                        GetDataForTipPosition(arrow, pt, out double tipPosition);
                        arrow.TipPosition = tipPosition;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fetches the callout's data item from ShapeDataUpdater and edits the ArrowCalloutData
        /// inside it, instead of the shape. The change is then handed to _editNotifier as a modify
        /// request. The measurements still come from the current _shape, not from the pending data.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            var arrowCallout = _shape as ShapeArrowCallout;
            var pt = new PointF(x, y);
            ShapeDataItem data = ShapeDataUpdater.GetArrowCalloutData(arrowCallout);
            ArrowCalloutData calloutData = data.Data as ArrowCalloutData;
            // If the data item does not hold ArrowCalloutData, the method returns before any
            // modify request is fired.
            if (calloutData == null)
            {
                return;
            }

            switch (ptControl.Type)
            {
                case ControlPointType.ArrowCalloutBasePoint:
                    {
                        GetDataForBasePoint(arrowCallout, pt, out double arrowLength, out double baseWidth);
                        calloutData.ArrowLength = arrowLength;
                        calloutData.BaseWidth = baseWidth;
                    }
                    break;
                case ControlPointType.ArrowCalloutWidthPoint:
                    {
                        GetDataForArrowWidth(arrowCallout, pt, out double arrowWidth, out double headWidth);
                        calloutData.ArrowWidth = arrowWidth;
                        calloutData.HeadWidth = headWidth;
                    }
                    break;
                case ControlPointType.ArrowCalloutPositionOfTipPointPoint:
                    {
                        GetDataForTipPosition(arrowCallout, pt, out double tipPosition);
                        calloutData.TipPosition = tipPosition;
                    }
                    break;
            }
            // Fires after the switch in every case, so a handle type that matches no case still
            // sends the data item, unchanged.
            _editNotifier.FireEvent_AskToModifyShape(_shape, data);
        }

        /// <summary>
        /// Picks the layout from Direction. Any value other than Left, Up or Down falls through to
        /// the Right layout.
        /// </summary>
        private void ConstructArrowControlPoints(out PointF ptBase, out PointF ptWidth, out PointF ptPosition)
        {
            var shape = _shape as ShapeArrowCallout;
            switch (shape.Direction)
            {
                case ArrowDirection.Left:
                    ConstructArrowControlPointsLeft(shape, out ptBase, out ptWidth, out ptPosition);
                    break;
                case ArrowDirection.Up:
                    ConstructArrowControlPointsUp(shape, out ptBase, out ptWidth, out ptPosition);
                    break;
                case ArrowDirection.Down:
                    ConstructArrowControlPointsDown(shape, out ptBase, out ptWidth, out ptPosition);
                    break;
                case ArrowDirection.Right:
                default:
                    ConstructArrowControlPointsRight(shape, out ptBase, out ptWidth, out ptPosition);
                    break;
            }
        }

        /// <summary>
        /// Right layout. The measures come from BodyBox, but positions are laid out on Box. The tip
        /// handle sits on the right edge at top + x1. The width handle sits neckX in from the right
        /// edge, half the tip width above the tip line. The base handle sits baseX in from the
        /// right edge, tipX above the tip line. Example: top 0, right 200, x1 50, tipWidth 40,
        /// neckX 30, baseX 60 and tipX 35 give tip (200,50), width (170,30) and base (140,15).
        /// </summary>
        private void ConstructArrowControlPointsRight(ShapeArrowCallout shape, out PointF ptBase, out PointF ptWidth, out PointF ptPosition)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);
            double halfTipWidth = tipWidth / 2;

            RectangleF rr = shape.Box;
            double top = rr.Top;
            double right = rr.Right;
            float x = (float)(right - baseX);
            float y = (float)(top + x1 - tipX);
            ptBase = new PointF(x, y);

            x = (float)(right - neckX);
            y = (float)(top + x1 - halfTipWidth);
            ptWidth = new PointF(x, y);

            x = (float)right;
            y = (float)(top + x1);
            ptPosition = new PointF(x, y);
        }

        /// <summary>
        /// Mirrors the Right layout: baseX and neckX are measured inward from the left edge, and
        /// the tip handle sits on the left edge. The vertical offsets x1, tipX and half the tip
        /// width are used exactly as in the Right layout.
        /// </summary>
        private void ConstructArrowControlPointsLeft(ShapeArrowCallout shape, out PointF ptBase, out PointF ptWidth, out PointF ptPosition)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);
            double halfTipWidth = tipWidth / 2;

            RectangleF rr = shape.Box;
            double left = rr.Left;
            double top = rr.Top;
            float x = (float)(rr.Left + baseX);
            float y = (float)(top + x1 - tipX);
            ptBase = new PointF(x, y);

            x = (float)(left + neckX);
            y = (float)(top + x1 - halfTipWidth);
            ptWidth = new PointF(x, y);

            x = (float)left;
            y = (float)(top + x1);
            ptPosition = new PointF(x, y);
        }

        /// <summary>
        /// Swaps the axes of the Right layout. x1, tipX and half the tip width become horizontal
        /// offsets from the left edge, baseX and neckX are measured down from the top, and the tip
        /// handle sits on the top edge at left + x1.
        /// </summary>
        private void ConstructArrowControlPointsUp(ShapeArrowCallout shape, out PointF ptBase, out PointF ptWidth, out PointF ptPosition)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);
            double halfTipWidth = tipWidth / 2;

            RectangleF rr = shape.Box;
            double left = rr.Left;
            double top = rr.Top;
            double yPos = top + baseX;
            float x = (float)(left + x1 - tipX);
            float y = (float)yPos;
            ptBase = new PointF(x, y);

            x = (float)(left + x1 - halfTipWidth);
            y = (float)(top + neckX);
            ptWidth = new PointF(x, y);

            x = (float)(left + x1);
            y = (float)top;
            ptPosition = new PointF(x, y);
        }

        /// <summary>
        /// Mirrors the Up layout vertically: baseX and neckX are measured up from the bottom edge,
        /// and the tip handle sits on the bottom edge.
        /// </summary>
        private void ConstructArrowControlPointsDown(ShapeArrowCallout shape, out PointF ptBase, out PointF ptWidth, out PointF ptPosition)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);
            double halfTipWidth = tipWidth / 2;

            RectangleF rr = shape.Box;
            double left = rr.Left;
            double bottom = rr.Bottom;
            double yPos = bottom - baseX;
            float x = (float)(left + x1 - tipX);
            float y = (float)yPos;
            ptBase = new PointF(x, y);

            x = (float)(left + x1 - halfTipWidth);
            y = (float)(bottom - neckX);
            ptWidth = new PointF(x, y);

            x = (float)(left + x1);
            y = (float)bottom;
            ptPosition = new PointF(x, y);
        }

        /// <summary>
        /// Inverts the base-handle placement. ArrowLength becomes the distance from the point to
        /// the tip edge, taken along the arrow axis, as a fraction of the box's length on that axis
        /// (height for Up/Down, width for Left/Right). BaseWidth becomes twice the cross-axis
        /// distance from the point to the tip line, divided by tipWidth. Example, Right: a box at
        /// 0,0 sized 200x100, x1 50, tipWidth 40 and point (140,15) give arrowLength (200-140)/200
        /// = 0.3 and baseWidth (50-15)*2/40 = 1.75. The results are not clamped here.
        /// </summary>
        private void GetDataForBasePoint(ShapeArrowCallout shape, PointF pt, out double arrowLength, out double baseWidth)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);

            RectangleF rr = shape.Box;
            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;

            // Starts from the current values, so any guard below that fails (zero box size or zero
            // tipWidth) keeps that property as it was instead of dividing by zero.
            arrowLength = shape.ArrowLength;
            baseWidth = shape.BaseWidth;
            switch (shape.Direction)
            {
                case ArrowDirection.Up:
                    if (rr.Height > 0)
                    {
                        arrowLength = (pt.Y - top) / rr.Height;
                    }
                    if (rr.Width > 0 && tipWidth > 0)
                    {
                        double halfBaseWidth = x1 - (pt.X - left);
                        baseWidth = halfBaseWidth * 2 / tipWidth;
                    }

                    break;
                case ArrowDirection.Down:
                    if (rr.Height > 0)
                    {
                        arrowLength = (bottom - pt.Y) / rr.Height;
                    }
                    if (rr.Width > 0 && tipWidth > 0)
                    {
                        double halfBaseWidth = x1 - (pt.X - left);
                        baseWidth = halfBaseWidth * 2 / tipWidth;
                    }
                    break;
                case ArrowDirection.Left:
                    if (rr.Width > 0)
                    {
                        arrowLength = (pt.X - left) / rr.Width;
                    }
                    if (rr.Height > 0 && tipWidth > 0)
                    {
                        baseWidth = (x1 - (pt.Y - top)) * 2 / tipWidth;
                    }
                    break;
                case ArrowDirection.Right:
                default:
                    if (rr.Width > 0)
                    {
                        arrowLength = (right - pt.X) / rr.Width;
                    }
                    if (rr.Height > 0 && tipWidth > 0)
                    {
                        baseWidth = (x1 - (pt.Y - top)) * 2 / tipWidth;
                    }
                    break;
            }
        }

        /// <summary>
        /// Inverts the width-handle placement. ArrowWidth becomes twice the cross-axis distance
        /// from the point to the tip line, divided by the box's cross size. HeadWidth becomes the
        /// along-axis distance from the tip edge, divided by baseX rather than by the box length.
        /// Example, Right: height 100, right 200, x1 50, baseX 60 and point (170,30) give
        /// arrowWidth (50-30)*2/100 = 0.4 and headWidth (200-170)/60 = 0.5.
        /// </summary>
        private void GetDataForArrowWidth(ShapeArrowCallout shape, PointF pt, out double arrowWidth, out double headWidth)
        {
            ShapeArrowCallout.CalcArrowPhysicalSize(shape.BodyBox, shape.Direction, shape.TipPosition, shape.ArrowWidth,
                                        shape.ArrowLength, shape.HeadWidth, shape.BaseWidth,
                                        out double x1, out double tipWidth, out double baseX,
                                        out double neckX, out double tipX);

            RectangleF rr = shape.Box;
            double left = rr.Left;
            double top = rr.Top;
            double right = rr.Right;
            double bottom = rr.Bottom;

            // These current values stand when the box has no size on an axis or baseX is not
            // positive.
            arrowWidth = shape.ArrowWidth;
            headWidth = shape.HeadWidth;
            switch (shape.Direction)
            {
                case ArrowDirection.Up:
                    if (rr.Width > 0)
                    {
                        double halfArrowWidth = x1 - (pt.X - left);
                        arrowWidth = halfArrowWidth * 2 / rr.Width;
                    }
                    if (rr.Height > 0 && baseX > 0)
                    {
                        headWidth = (pt.Y - top) / baseX;
                    }
                    break;
                case ArrowDirection.Down:
                    if (rr.Width > 0)
                    {
                        double halfArrowWidth = x1 - (pt.X - left);
                        arrowWidth = halfArrowWidth * 2 / rr.Width;
                    }
                    if (rr.Height > 0 && baseX > 0)
                    {
                        headWidth = (bottom - pt.Y) / baseX;
                    }
                    break;
                case ArrowDirection.Left:
                    if (rr.Height > 0)
                    {
                        double halfArrowWidth = x1 - (pt.Y - top);
                        arrowWidth = halfArrowWidth * 2 / rr.Height;
                    }
                    if (rr.Width > 0 && baseX > 0)
                    {
                        headWidth = (pt.X - left) / baseX;
                    }
                    break;
                case ArrowDirection.Right:
                default:
                    if (rr.Height > 0)
                    {
                        double halfArrowWidth = x1 - (pt.Y - top);
                        arrowWidth = halfArrowWidth * 2 / rr.Height;
                    }
                    if (rr.Width > 0 && baseX > 0)
                    {
                        headWidth = (right - pt.X) / baseX;
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns the point into a fraction of the box across the arrow axis: x for Up and Down, y
        /// for Left and Right. For example, y = 30 in a box starting at 0 and 100 high gives 0.3.
        /// That fraction is then passed through GetResonableTipPosition together with the shape's
        /// ArrowWidth and BaseWidth.
        /// </summary>
        private void GetDataForTipPosition(ShapeArrowCallout shape, PointF pt, out double tipPosition)
        {
            RectangleF rr = shape.Box;

            tipPosition = shape.TipPosition;
            ArrowDirection arrowDirection = shape.Direction;
            if (arrowDirection == ArrowDirection.Up || arrowDirection == ArrowDirection.Down)
            {
                if (rr.Width > 0)
                {
                    tipPosition = (pt.X - rr.X) / rr.Width;
                }
            }
            else
            {
                if (rr.Height > 0)
                {
                    tipPosition = (pt.Y - rr.Y) / rr.Height;
                }
            }

            tipPosition = ShapeArrowCallout.GetResonableTipPosition(tipPosition, shape.ArrowWidth, shape.BaseWidth);
        }
    }
}
