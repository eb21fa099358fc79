/*
 * Lets the user edit a leader line through three circle handles (start, midpoint, target) and,
 * when the line has an associated shape, frame handles around that shape's extents. Handle
 * positions come from the shape in image coordinates and are converted to view coordinates only
 * for drawing. Each move has two forms: one writes straight into a given ShapeLeaderLine, the
 * other writes into the LeaderLineData from ShapeDataUpdater and requests the change through
 * _editNotifier. Start and midpoint drags become a direction plus a midpoint distance, and frame
 * drags go through CalcNewSizeForAssociatedShape, which picks a resize routine for the current
 * direction.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editor for ShapeLeaderLine; every override casts _shape or the passed shape to that type
    /// before using leader line members.
    /// </summary>
    class LeaderLineEditor : ShapeEditor
    {
        public LeaderLineEditor()
        {
            // Boundary support starts off and is recomputed by CheckSupportBoundary from whether
            // the line has an associated shape; dragging the whole line is enabled.
            _supportBoundary = false;
            _canMoveMainBody = true;
        }

        public override void SetShape(IShape shape)
        {
            _shape = shape;
            // Control points are refreshed right after the new shape is stored, so handles match
            // this shape rather than the previous one.
            UpdateControlPoints();
        }

        protected override void DrawFrame(Graphics g)
        {
            ShapeLeaderLine leaderLine = _shape as ShapeLeaderLine;
            // Without an associated shape there is no box to frame, so no frame handles are drawn.
            if (leaderLine == null || !leaderLine.HasAssociatedShape)
            {
                return;
            }

            RectangleF rc = leaderLine.AssociatedShapeExtents;
            // The extents are kept in image space, while handles are drawn in view space.
            rc = CoordConverterHelper.Image2View(_imageSpaceConverter, rc);
            _selectedShapeDrawer.DrawFrameControlPoints(g, rc);
        }

        public override void DrawControlPoints(Graphics g)
        {
            if (!(_shape is ShapeLeaderLine))
            {
                return;
            }

            // Handles are gathered in start, mid, target order; any type the manager does not
            // return is skipped rather than drawn.
            List<PointF> points = new List<PointF>();
            PointF pt;
            if (_controlPointManager.GetControlPoint(ControlPointType.LeaderLineStartPoint, out pt))
            {
                points.Add(pt);
            }
            if (_controlPointManager.GetControlPoint(ControlPointType.LeaderLineMidPoint, out pt))
            {
                points.Add(pt);
            }
            if (_controlPointManager.GetControlPoint(ControlPointType.LeaderLinePointTo, out pt))
            {
                points.Add(pt);
            }

            // One conversion call turns the whole list into view coordinates before drawing.
            points = CoordConverterHelper.Image2View(_imageSpaceConverter, points);
            _selectedShapeDrawer.DrawCirclePoints(g, points);
        }

        /// <summary>
        /// Only the three point handles are registered here, each at the line's current image-space
        /// position.
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            ShapeLeaderLine leaderLine = _shape as ShapeLeaderLine;
            if (leaderLine == null)
            {
                return;
            }

            _controlPointManager.AddControlPoint(ControlPointType.LeaderLineStartPoint, leaderLine.StartPoint);
            _controlPointManager.AddControlPoint(ControlPointType.LeaderLineMidPoint, leaderLine.MidPoint);
            _controlPointManager.AddControlPoint(ControlPointType.LeaderLinePointTo, leaderLine.PointTo);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Applies a handle drag straight to the given shape. The start point and midpoint are
            // not free points: the shape keeps a direction and a midpoint distance, so both cases
            // turn the drag into those two values, while a target drag is stored as given.
            ShapeLeaderLine leaderLine = shape as ShapeLeaderLine;
            PointF pt = new PointF(x, y);
            PointingDirection direction = leaderLine.Direction;
            double distance = leaderLine.MidPointDistance;

            switch (ptControl.Type)
            {
                case ControlPointType.LeaderLineStartPoint:
                    // CalcStartPoint may snap pt onto the axis through the current midpoint and
                    // change direction and distance, so all three results are written back.
                    CalcStartPoint(leaderLine.StartPoint, ref pt, leaderLine.PointTo, ref direction, ref distance);
                    leaderLine.StartPoint = pt;
                    leaderLine.Direction = direction;
                    leaderLine.MidPointDistance = distance;
                    break;
                case ControlPointType.LeaderLineMidPoint:
                    // A midpoint drag changes only direction and distance; the midpoint itself is
                    // not stored, and the coordinate across the axis is ignored.
                    CalcMidPoint(leaderLine.StartPoint, pt, leaderLine.PointTo, ref direction, out distance);
                    leaderLine.Direction = direction;
                    leaderLine.MidPointDistance = distance;
                    break;
                case ControlPointType.LeaderLinePointTo:
                    leaderLine.PointTo = pt;
                    break;
            }
        }

        /// <summary>
        /// Same edits as the shape overload, but made on the LeaderLineData item and then sent as a
        /// change request, so the shape is updated by whoever handles that event. With no data item
        /// nothing changes and no event fires.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            LeaderLineData data = null;
            ShapeDataItem item = ShapeDataUpdater.GetLeaderLineData(_shape as ShapeLeaderLine);
            if (item != null)
            {
                data = item.Data as LeaderLineData;
            }
            if (data == null)
            {
                return;
            }

            PointF pt = new PointF(x, y);
            PointingDirection direction = data.Direction;
            double distance = data.MidPointDistance;

            switch (ptControl.Type)
            {
                case ControlPointType.LeaderLineStartPoint:
                    CalcStartPoint(data.StartPoint, ref pt, data.PointTo, ref direction, ref distance);
                    data.StartPoint = pt;
                    data.Direction = direction;
                    data.MidPointDistance = distance;
                    break;
                case ControlPointType.LeaderLineMidPoint:
                    CalcMidPoint(data.StartPoint, pt, data.PointTo, ref direction, out distance);
                    data.Direction = direction;
                    data.MidPointDistance = distance;
                    break;
                case ControlPointType.LeaderLinePointTo:
                    data.PointTo = pt;
                    break;
            }

            _editNotifier.FireEvent_AskToModifyShape(_shape, item);
        }

        /// <summary>
        /// Resizes the associated shape from a frame handle drag. The new start point, size and
        /// midpoint distance all come from CalcNewSizeForAssociatedShape, because a drag on the
        /// side touching the start point also moves the start point and changes the distance.
        /// </summary>
        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            double width, height, midPointDistance;
            ShapeLeaderLine leaderLine = shape as ShapeLeaderLine;
            if (leaderLine != null)
            {
                _gridGuideController.GetSuggestedPosition(shape, ref x, ref y);
                double xStart = leaderLine.StartPoint.X;
                double yStart = leaderLine.StartPoint.Y;
                // The start coordinates read just above are replaced by the out values this call
                // returns.
                CalcNewSizeForAssociatedShape(leaderLine, type, x, y, out xStart, out yStart, out width, out height, out midPointDistance);
                leaderLine.StartPoint = new PointF((float)xStart, (float)yStart);
                leaderLine.SetAssociatedShapeSize(width, height);
                leaderLine.MidPointDistance = midPointDistance;
            }
        }

        /// <summary>
        /// Data-item counterpart: the same calculation, but the results go into LeaderLineData and
        /// are requested through _editNotifier instead of being set on the shape.
        /// </summary>
        protected override void MoveFrameControlPointTo(ControlPointType type, float x, float y)
        {
            double width, height, midPointDistance;
            ShapeLeaderLine leaderLine = _shape as ShapeLeaderLine;
            if (leaderLine != null)
            {
                ShapeDataItem item = ShapeDataUpdater.GetLeaderLineData(leaderLine);
                LeaderLineData data = item.Data as LeaderLineData;
                _gridGuideController.GetSuggestedPosition(leaderLine, ref x, ref y);
                double xStart = leaderLine.StartPoint.X;
                double yStart = leaderLine.StartPoint.Y;
                CalcNewSizeForAssociatedShape(leaderLine, type, x, y, out xStart, out yStart, out width, out height, out midPointDistance);
                data.AssociatedShapeSize = new SizeF((float)width, (float)height);
                data.StartPoint = new PointF((float)xStart, (float)yStart);
                data.MidPointDistance = midPointDistance;
                _editNotifier.FireEvent_AskToModifyShape(leaderLine, item);
            }
        }

        /// <summary>
        /// True for the target handle and for frame corners; false when no handle is being dragged.
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            bool normalizable = false;
            if (_currentControlPoint == null)
            {
                return false;
            }

            ControlPointType type = _currentControlPoint.Type;
            if (type == ControlPointType.LeaderLinePointTo)
            {
                normalizable = true;
            }
            if (!normalizable)
            {
                normalizable = UtilEditShape.IsFrameCorner(_currentControlPoint);
            }
            return normalizable;
        }

        /// <summary>
        /// Only target handle drags are adjusted: RotationNormalizer reworks the pointer position
        /// using the midpoint as pivot. Every other handle passes through unchanged.
        /// </summary>
        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;
            if (_currentControlPoint == null)
            {
                return;
            }

            ControlPointType type = _currentControlPoint.Type;
            if (type == ControlPointType.LeaderLinePointTo)
            {
                PointF ptMid = ((ShapeLeaderLine)_shape).MidPoint;
                RotationNormalizer.GetInstance().NormalizeRotation(ptMid.X, ptMid.Y, ref xImagePosNew, ref yImagePosNew);
            }
        }

        public override bool IsPointOnBodyFrame(float xImage, float yImage)
        {
            // SupportBoundary is checked first, so the associated extents are hit-tested only when
            // a frame exists.
            return SupportBoundary && _shapePartChooser.HitTestBodyFrame(((ShapeLeaderLine)_shape).AssociatedShapeExtents, xImage, yImage);
        }

        protected override void CheckSupportBoundary()
        {
            ShapeLeaderLine leaderLine = _shape as ShapeLeaderLine;
            // Frame drawing and frame hit testing both depend on this flag, which tracks whether
            // an associated shape is present.
            _supportBoundary = leaderLine != null && leaderLine.HasAssociatedShape;
        }

        /// <summary>
        /// Turns a midpoint drag into a non-negative distance along the direction's axis, measured
        /// from the start point. If the drag crosses the start point the difference is negative, so
        /// its sign is dropped and the direction flips. Example: direction Up, start Y 200, dragged
        /// mid Y 230 gives 200 - 230 = -30, so the distance becomes 30 and the direction Down.
        /// </summary>
        private void CalcMidPoint(PointF ptStart, PointF ptMid, PointF ptPointTo, ref PointingDirection direction, out double midPointDistance)
        {
            switch (direction)
            {
                case PointingDirection.Up:
                    midPointDistance = ptStart.Y - ptMid.Y;
                    if (midPointDistance < 0)
                    {
                        midPointDistance = -midPointDistance;
                        direction = PointingDirection.Down;
                    }
                    break;
                case PointingDirection.Down:
                    midPointDistance = ptMid.Y - ptStart.Y;
                    if (midPointDistance < 0)
                    {
                        midPointDistance = -midPointDistance;
                        direction = PointingDirection.Up;
                    }
                    break;
                case PointingDirection.Left:
                    midPointDistance = ptStart.X - ptMid.X;
                    if (midPointDistance < 0)
                    {
                        midPointDistance = -midPointDistance;
                        direction = PointingDirection.Right;
                    }
                    break;
                // Right and any other direction value use the horizontal case measured to the
                // right.
                default:
                    midPointDistance = ptMid.X - ptStart.X;
                    if (midPointDistance < 0)
                    {
                        midPointDistance = -midPointDistance;
                        direction = PointingDirection.Left;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the current midpoint from the old start, direction and distance, then uses the
        /// angle from that midpoint to the dragged start to pick one of four 90-degree sectors. The
        /// start is snapped onto the horizontal or vertical line through the midpoint, so the
        /// midpoint stays fixed while the start swings around it. Example: midpoint (100,50) and a
        /// drag to (160,55) whose angle falls in the first sector give direction Left, start
        /// (160,50) and distance 160 - 100 = 60.
        /// </summary>
        private void CalcStartPoint(PointF ptStartOriginal, ref PointF ptStartNew, PointF ptPointTo, ref PointingDirection direction, ref double distance)
        {
            PointF ptMid = ShapeLeaderLine.CalcMidPointPosition(ptStartOriginal, direction, distance);
            double angle = UtilGraphic.CalcLineAngleDegree(ptMid, ptStartNew);

            // The first sector wraps around zero, so it is tested as two ranges.
            if ((angle >= 0 && angle < 45) || angle >= 315)
            {
                direction = PointingDirection.Left;
                ptStartNew.Y = ptMid.Y;
                distance = ptStartNew.X - ptMid.X;
            }
            else if (angle >= 45 && angle < 135)
            {
                direction = PointingDirection.Up;
                ptStartNew.X = ptMid.X;
                distance = ptStartNew.Y - ptMid.Y;
            }
            else if (angle >= 135 && angle < 225)
            {
                direction = PointingDirection.Right;
                ptStartNew.Y = ptMid.Y;
                distance = ptMid.X - ptStartNew.X;
            }
            else
            {
                // Angles from 225 up to 315, and any value the ranges above miss, end up Down.
                direction = PointingDirection.Down;
                ptStartNew.X = ptMid.X;
                distance = ptMid.Y - ptStartNew.Y;
            }
        }

        /// <summary>
        /// Resize routine for direction Left: the midpoint lies at xStart - distance, and the shape
        /// runs right from the start point by width, centred vertically on it. Handles on the start
        /// side move the start point between the midpoint and the far edge, which stays fixed at
        /// xMid + total. MiddleLeft is not handled, so that drag leaves every value as it was.
        /// </summary>
        private void CalcAssociatedShapeBoxLeft(ControlPointType controlPointType, float xMouse, float yMouse, ref double xStart, ref double yStart, ref double width, ref double height, ref double midPointDistance)
        {
            double xMid = xStart - midPointDistance;
            double total = midPointDistance + width;

            switch (controlPointType)
            {
                case ControlPointType.TopLeft:
                    // Example: xStart 100, distance 40, width 60 give xMid 60 and total 100; a
                    // drag to x 80 gives distance 20, xStart 80 and width 80, right edge still
                    // 160. A drag past 160 clamps the distance to 100 and the width to 0.
                    midPointDistance = xMouse - xMid;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    xStart = xMid + midPointDistance;
                    width = total - midPointDistance;
                    // The shape is centred on the start Y, so the height is twice the pointer
                    // offset: yStart 50 and pointer Y 30 give 40.
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.TopMiddle:
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.TopRight:
                    width = xMouse - xStart;
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.MiddleRight:
                    width = xMouse - xStart;
                    break;
                case ControlPointType.BottomRight:
                    width = xMouse - xStart;
                    height = (yMouse - yStart) * 2;
                    break;
                case ControlPointType.BottomMiddle:
                    height = (yMouse - yStart) * 2;
                    break;
                case ControlPointType.BottomLeft:
                    midPointDistance = xMouse - xMid;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    xStart = xMid + midPointDistance;
                    width = total - midPointDistance;
                    height = (yMouse - yStart) * 2;
                    break;
            }

            ConstrainSize(ref width, ref height);
        }

        /// <summary>
        /// Mirror of the Left routine: the midpoint lies right of the start and the shape ends at
        /// the start point, extending left by width. TopRight and BottomRight move the start point,
        /// clamped between the midpoint and the shape's left edge; MiddleRight is not handled.
        /// </summary>
        private void CalcAssociatedShapeBoxRight(ControlPointType controlPointType, float xMouse, float yMouse, ref double xStart, ref double yStart, ref double width, ref double height, ref double midPointDistance)
        {
            double xMid = xStart + midPointDistance;
            double total = midPointDistance + width;

            switch (controlPointType)
            {
                case ControlPointType.MiddleLeft:
                    width = xStart - xMouse;
                    break;
                case ControlPointType.TopLeft:
                    width = xStart - xMouse;
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.TopMiddle:
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.TopRight:
                    midPointDistance = xMid - xMouse;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    xStart = xMid - midPointDistance;
                    width = total - midPointDistance;
                    height = (yStart - yMouse) * 2;
                    break;
                case ControlPointType.BottomRight:
                    midPointDistance = xMid - xMouse;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    xStart = xMid - midPointDistance;
                    width = total - midPointDistance;
                    height = (yMouse - yStart) * 2;
                    break;
                case ControlPointType.BottomMiddle:
                    height = (yMouse - yStart) * 2;
                    break;
                case ControlPointType.BottomLeft:
                    width = xStart - xMouse;
                    height = (yMouse - yStart) * 2;
                    break;
            }

            ConstrainSize(ref width, ref height);
        }

        /// <summary>
        /// Vertical form of the Left routine: the midpoint is at yStart - distance and the shape
        /// extends from the start point toward larger Y, centred horizontally on it, so width is
        /// twice the horizontal offset. The top corners move the start point along Y; TopMiddle is
        /// not handled.
        /// </summary>
        private void CalcAssociatedShapeBoxUp(ControlPointType controlPointType, float xMouse, float yMouse, ref double xStart, ref double yStart, ref double width, ref double height, ref double midPointDistance)
        {
            double yMid = yStart - midPointDistance;
            double total = midPointDistance + height;

            switch (controlPointType)
            {
                case ControlPointType.MiddleLeft:
                    width = (xStart - xMouse) * 2;
                    break;
                case ControlPointType.TopLeft:
                    width = (xStart - xMouse) * 2;
                    midPointDistance = yMouse - yMid;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    yStart = yMid + midPointDistance;
                    height = total - midPointDistance;
                    break;
                case ControlPointType.TopRight:
                    width = (xMouse - xStart) * 2;
                    midPointDistance = yMouse - yMid;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    yStart = yMid + midPointDistance;
                    height = total - midPointDistance;
                    break;
                case ControlPointType.MiddleRight:
                    width = (xMouse - xStart) * 2;
                    break;
                case ControlPointType.BottomRight:
                    width = (xMouse - xStart) * 2;
                    height = yMouse - yStart;
                    break;
                case ControlPointType.BottomMiddle:
                    height = yMouse - yStart;
                    break;
                case ControlPointType.BottomLeft:
                    width = (xStart - xMouse) * 2;
                    height = yMouse - yStart;
                    break;
            }

            ConstrainSize(ref width, ref height);
        }

        /// <summary>
        /// The shape lies toward smaller Y from the start point and the midpoint toward larger Y,
        /// so the bottom corners move the start point; BottomMiddle is not handled.
        /// </summary>
        private void CalcAssociatedShapeBoxDown(ControlPointType controlPointType, float xMouse, float yMouse, ref double xStart, ref double yStart, ref double width, ref double height, ref double midPointDistance)
        {
            double yMid = yStart + midPointDistance;
            double total = midPointDistance + height;

            switch (controlPointType)
            {
                case ControlPointType.MiddleLeft:
                    width = (xStart - xMouse) * 2;
                    break;
                case ControlPointType.TopLeft:
                    width = (xStart - xMouse) * 2;
                    height = yStart - yMouse;
                    break;
                case ControlPointType.TopMiddle:
                    height = yStart - yMouse;
                    break;
                case ControlPointType.TopRight:
                    width = (xMouse - xStart) * 2;
                    height = yStart - yMouse;
                    break;
                case ControlPointType.MiddleRight:
                    width = (xMouse - xStart) * 2;
                    break;
                case ControlPointType.BottomRight:
                    width = (xMouse - xStart) * 2;
                    // Example: yStart 100, distance 30, height 50 give yMid 130 and total 80; a
                    // drag to y 110 gives distance 20, yStart 110 and height 60, with the far edge
                    // staying at 50.
                    midPointDistance = yMid - yMouse;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    yStart = yMid - midPointDistance;
                    height = total - midPointDistance;
                    break;
                case ControlPointType.BottomLeft:
                    width = (xStart - xMouse) * 2;
                    midPointDistance = yMid - yMouse;
                    UtilValueRange.ClampDouble(ref midPointDistance, 0, total);
                    yStart = yMid - midPointDistance;
                    height = total - midPointDistance;
                    break;
            }

            ConstrainSize(ref width, ref height);
        }

        /// <summary>
        /// Seeds every output with the current size, start point and distance, so any value a
        /// resize routine leaves alone keeps its present value. It then dispatches on direction,
        /// with Right and any other value going to the Right routine.
        /// </summary>
        private void CalcNewSizeForAssociatedShape(ShapeLeaderLine shape, ControlPointType type, float x, float y, out double xStartPoint, out double yStartPoint, out double width, out double height, out double midPointDistance)
        {
            _gridGuideController.GetSuggestedPosition(shape, ref x, ref y);

            width = shape.AssociatedShape.Size.Width;
            height = shape.AssociatedShape.Size.Height;
            xStartPoint = shape.StartPoint.X;
            yStartPoint = shape.StartPoint.Y;
            midPointDistance = shape.MidPointDistance;

            switch (shape.Direction)
            {
                case PointingDirection.Left:
                    CalcAssociatedShapeBoxLeft(type, x, y, ref xStartPoint, ref yStartPoint, ref width, ref height, ref midPointDistance);
                    break;
                case PointingDirection.Up:
                    CalcAssociatedShapeBoxUp(type, x, y, ref xStartPoint, ref yStartPoint, ref width, ref height, ref midPointDistance);
                    break;
                case PointingDirection.Down:
                    CalcAssociatedShapeBoxDown(type, x, y, ref xStartPoint, ref yStartPoint, ref width, ref height, ref midPointDistance);
                    break;
                default:
                    CalcAssociatedShapeBoxRight(type, x, y, ref xStartPoint, ref yStartPoint, ref width, ref height, ref midPointDistance);
                    break;
            }
        }

        /// <summary>
        /// Clamps each dimension at zero, so dragging a handle across the start point collapses the
        /// box instead of flipping it.
        /// </summary>
        private void ConstrainSize(ref double width, ref double height)
        {
            if (width < 0)
            {
                width = 0;
            }
            if (height < 0)
            {
                height = 0;
            }
        }
    }
}
