using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// The class to split a shape.
    /// </summary>
    internal class ShapeSplitter
    {
    #region Members

        IShapeEditNotifier _shapeEditNotifier;
        JaggedLineData _jaggedLine;
        IImageSpaceConverter _imageSpaceConverter;
        SelectedShapes _selectedShapes;
        IShape _currentShape;

        // status
        SplitStatus _status;
        LineOrientation _splitDirection;
        SplitResult _splitResult;

        // spliting line
        double _originalStartPos;       // do swap if it is greater than _endPos
        /// <summary>
        /// Positions are fractions of the shape body height or width, from 0 to 1, not image
        /// coordinates.
        /// </summary>
        double _startPos;       
        double _endPos;

        // below members are point position in current image coordinate
        PointF _ptStartLineFrom;
        PointF _ptStartLineTo;
        PointF _ptEndLineFrom;
        PointF _ptEndLineTo;
        PointF _ptOrgFrom;
        PointF _ptOrgTo;

        // jagged line
        JaggedLineManager _jaggedLineManager;

    #endregion

    #region Constructor and public functions

        public ShapeSplitter(IShapeEditNotifier shapeEditNotifier, IImageSpaceConverter imageSpaceConverter, SelectedShapes selectedShapes)
        {
            _shapeEditNotifier = shapeEditNotifier;
            _imageSpaceConverter = imageSpaceConverter;
            _selectedShapes = selectedShapes;
            _status = SplitStatus.Inactive;
            InitSplitPosition();
            _splitDirection = LineOrientation.Horizontal;
            _splitResult = SplitResult.BothSides;
            _jaggedLine = new JaggedLineData();
            _jaggedLineManager = new JaggedLineManager();
        }

        /// <summary>
        /// Start to horizontally split the current selected shape with jagged line, then we can click to specify the split position in the canvas.
        /// </summary>
        /// <param name="jaggedLine">The jagged line data.</param>
        /// <returns>true if start splitting.</returns>
        public bool HorizontalSplitShape(JaggedLineData jaggedLine)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            // Only the jagged line and the shape type are checked; the split does not begin and no
            // state changes when this fails.
            if (!ValidateData(shape, jaggedLine)) return false; // the shape can not be split
            _currentShape = shape;

            // The data is copied, so later changes to the caller's object do not affect the split
            // in progress.
            _jaggedLine.CopyFrom(jaggedLine);       // set data
            _splitDirection = LineOrientation.Horizontal;
            StartSplitting();
            return true;
        }

        /// <summary>
        /// Start to vertically split the current selected shape with jagged line, then we can click to specify the split position in the canvas.
        /// </summary>
        /// <param name="jaggedLine">The jagged line data.</param>
        /// <returns>true if start splitting.</returns>
        public bool VerticalSplitShape(JaggedLineData jaggedLine)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            if (!ValidateData(shape, jaggedLine)) return false; // the shape can not be split
            _currentShape = shape;

            _jaggedLine.CopyFrom(jaggedLine);       // set data
            _splitDirection = LineOrientation.Vertical;
            StartSplitting();
            return true;
        }

        /// <summary>
        /// Start to split the current selected shape with jagged line, then we can click to specify the split position in the canvas.
        /// </summary>
        /// <param name="splitDirection">The split direction.</param>
        /// <param name="jaggedLine">The jagged line data.</param>
        /// <returns>true if start splitting.</returns>
        public bool StartSplitShape(LineOrientation splitDirection, JaggedLineData jaggedLine)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            if (!ValidateData(shape, jaggedLine)) return false; // the shape can not be split
            _currentShape = shape;

            _jaggedLine.CopyFrom(jaggedLine);       // set data
            _splitDirection = splitDirection;
            StartSplitting();
            return true;
        }

        /// <summary>
        /// Update split information during spliting. 
        /// </summary>
        /// <param name="splitDirection">The split direction.</param>
        /// <param name="splitResult">The split result.</param>
        /// <param name="jaggedLine">The jagged line data.</param>
        /// <returns>true if success.</returns>
        public bool UpdateSplitInfo(LineOrientation splitDirection, SplitResult splitResult, JaggedLineData jaggedLine)
        {
            // Uses the shape captured when splitting started instead of reading the selection
            // again.
            if (!ValidateData(_currentShape, jaggedLine)) return false;

            _jaggedLine.CopyFrom(jaggedLine);       // set data
            _splitDirection = splitDirection;
            _splitResult = splitResult;

            // Restarts from the starting position, so any position already chosen is discarded.
            StartSplitting();
            return true;
        }

        /// <summary>
        /// Draws the splitting visual.
        /// </summary>
        /// <param name="g">The graphics to draw.</param>
        public void Draw(Graphics g)
        {
            switch (_status)
            {
                case SplitStatus.WillSetStartingPosition:
                    // One-stage splits need only one position, so the cut-off area is previewed at
                    // once; two-stage splits first show just the starting line.
                    if (IsOneStageSplit)    // if it is one-stage operation, then show the cutting area
                        DrawCutOffArea(g);
                    else    // two-stage operation (segment split)
                        DrawStartingLine(g);
                    break;

                case SplitStatus.WillSetEndingPosition:
                    DrawCutOffArea(g);
                    break;

                default:
                    break;

            }
        }

        /// <summary>
        /// Clears all.
        /// </summary>
        public void Clear()
        {
            _status = SplitStatus.Inactive;
            // _splitResult and the jagged line data are kept, so the next split reuses the last
            // result choice.
            InitSplitPosition();
            _splitDirection = LineOrientation.Horizontal;
            _ptStartLineFrom = new PointF();
            _ptStartLineTo = new PointF();
            _ptEndLineFrom = new PointF();
            _ptEndLineTo = new PointF();
            _ptOrgFrom = new PointF();
            _ptOrgTo = new PointF();
        }

        /// <summary>
        /// Processes mouse move message.
        /// </summary>
        /// <param name="xImage">The x position in image coordinate.</param>
        /// <param name="yImage">The y position in image coordinate.</param>
        /// <returns>true if need to redraw.</returns>
        public bool MouseMove(double xImage, double yImage)
        {
            bool bRet = false;
            switch (_status)
            {
                case SplitStatus.WillSetStartingPosition:
                    bRet = UpdateStartSplitLinePosition(xImage, yImage);
                    break;

                case SplitStatus.WillSetEndingPosition:
                    bRet = UpdateEndSplitLinePosition(xImage, yImage);
                    break;

                default:
                    break;
            }

            // Drawing points are recomputed only when the fractional position really changed,
            // which keeps redraws rare.
            if (bRet)
                UpdateActualSplitPosition();

            return bRet;
        }

        /// <summary>
        /// Processes mouse down message.
        /// </summary>
        /// <param name="xImage">The x position in image coordinate.</param>
        /// <param name="yImage">The y position in image coordinate.</param>
        public void MouseDown(double xImage, double yImage)
        {
            bool bRet = false;
            SplitStatus newStatus = _status;
            switch (_status)
            {
                case SplitStatus.WillSetStartingPosition:
                    bRet = UpdateStartSplitLinePosition(xImage, yImage);    // update split position
                    // For one-stage splits the second stage is skipped, so the end position keeps
                    // the 0 set by InitSplitPosition.
                    newStatus = this.IsOneStageSplit ? SplitStatus.Done : SplitStatus.WillSetEndingPosition;   // one-stage split, it is done; two-stage split (segment split), next status is setting the end position
                    break;

                case SplitStatus.WillSetEndingPosition:
                    bRet = UpdateEndSplitLinePosition(xImage, yImage);      // update split position
                    newStatus = SplitStatus.Done;
                    break;

                default:
                    break;
            }
            if (bRet)
                UpdateActualSplitPosition();    // update split position in current image space for drawing 

            // The status has to be set before the check below, since the request is sent only
            // after reaching Done.
            _status = newStatus;    // update the status
            
            if (_status == SplitStatus.Done)
                AskToFinishSplitShape();    // ask to finish the operation
        }

        /// <summary>
        /// Gets whether this class is active.
        /// </summary>
        public bool IsActive
        {
            get { return ((_status == SplitStatus.WillSetStartingPosition) || (_status == SplitStatus.WillSetEndingPosition)); }
        }

        public PointF StartLineCenter
        {
            get { return UtilGraphic.CalcLineCenter(_ptStartLineFrom, _ptStartLineTo); }
        }

    #endregion

    #region Drawing functions

        private bool IsOneStageSplit
        {
            get { return SplitShapeHelper.IsOneStageSplit(this._splitResult); }
        }

        private void DrawStartingLine(Graphics g)
        {
            switch (_splitDirection)
            {
                case LineOrientation.Horizontal:
                    DrawHorizontalStartingLine(g);
                    break;

                case LineOrientation.Vertical:
                    DrawVerticalStartingLine(g);
                    break;

                default:
                    break;
            }
        }

        private void DrawHorizontalStartingLine(Graphics g)
        {
            double offsetX = 0;
            // The jagged line is built at the top edge of the body, so the starting line is that
            // line shifted by the distance from the edge.
            double offsetY = ((float)_ptStartLineFrom.Y - _ptOrgFrom.Y); 
            List<PointF> ptsInViewCoord = GetPointsInViewCoord(offsetX, offsetY);
            UtilDrawing.DrawLines(g, ptsInViewCoord.ToArray(), Constants.DefaultHighLightDrawing, 1);
        }

        private void DrawVerticalStartingLine(Graphics g)
        {
            double offsetX = ((float)_ptStartLineFrom.X - _ptOrgFrom.X);
            double offsetY = 0;
            List<PointF> ptsInViewCoord = GetPointsInViewCoord(offsetX, offsetY);
            UtilDrawing.DrawLines(g, ptsInViewCoord.ToArray(), Constants.DefaultHighLightDrawing, 1);
        }

        private void DrawCutOffArea(Graphics g)
        {
            switch (_splitDirection)
            {
                case LineOrientation.Horizontal:
                    DrawHorizontalCutOffArea(g);
                    break;

                case LineOrientation.Vertical:
                    DrawVerticalCutOffArea(g);
                    break;

                default:
                    break;
            }
        }

        private void DrawHorizontalCutOffArea(Graphics g)
        {
            switch (_splitResult)
            {
                case SplitResult.BottomSide:
                    DrawHorizontalCutOffBottomArea(g);
                    break;              
                
                case SplitResult.TopSide:
                    DrawHorizontalCutOffTopArea(g);
                    break;

                default:
                    DrawHorizontalCutOffMidArea(g);
                    break;
            }
        }

        private void DrawHorizontalCutOffMidArea(Graphics g)
        {
            double offsetX = 0;
            double offsetY1 = ((float)_ptStartLineFrom.Y - _ptOrgFrom.Y);
            double offsetY2 = ((float)_ptEndLineFrom.Y - _ptOrgFrom.Y);
            List<PointF> pts1 = GetPointsInViewCoord(offsetX, offsetY1);
            List<PointF> pts2 = GetPointsInViewCoord(offsetX, offsetY2);
            DrawCutOffPolygon(g, pts1, pts2);
        }

        private void DrawHorizontalCutOffTopArea(Graphics g)
        {
            double offsetX = 0;
            double offsetY = ((float)_ptStartLineFrom.Y - _ptOrgFrom.Y);
            List<PointF> ptsIntermediate = GetPointsInViewCoord(offsetX, offsetY);
            PointF ptStart = GetCornerPointInViewCoord(RectCorner.UpLeft);
            PointF ptEnd = this.GetCornerPointInViewCoord(RectCorner.UpRight);
            List<PointF> pts = ConstructPolygonFromPoints(ptStart, ptsIntermediate, ptEnd);
            FillCutOffPolygon(g, pts);
            DrawSplittingLine(g, ptsIntermediate);
        }

        private void DrawHorizontalCutOffBottomArea(Graphics g)
        {
            double offsetX = 0;
            double offsetY = ((float)_ptStartLineFrom.Y - _ptOrgFrom.Y);
            List<PointF> ptsIntermediate = GetPointsInViewCoord(offsetX, offsetY);
            PointF ptStart = GetCornerPointInViewCoord(RectCorner.BottomLeft);
            PointF ptEnd = GetCornerPointInViewCoord(RectCorner.BottomRight);
            List<PointF> pts = ConstructPolygonFromPoints(ptStart, ptsIntermediate, ptEnd);
            FillCutOffPolygon(g, pts);
            DrawSplittingLine(g, ptsIntermediate);
        }

        private void DrawVerticalCutOffArea(Graphics g)
        {
            switch (_splitResult)
            {
                case SplitResult.RightSide:
                    DrawVerticalCutOffRightArea(g);
                    break;

                case SplitResult.LeftSide:
                    DrawVerticalCutOffLeftArea(g);
                    break;

                default:
                    DrawVerticalCutOffMidArea(g);
                    break;
            }
        }

        private void DrawVerticalCutOffMidArea(Graphics g)
        {
            double offsetX1 = ((float)_ptStartLineFrom.X - _ptOrgFrom.X);
            double offsetY = 0;
            double offsetX2 = ((float)_ptEndLineFrom.X - _ptOrgFrom.X);
            List<PointF> pts1 = GetPointsInViewCoord(offsetX1, offsetY);
            List<PointF> pts2 = GetPointsInViewCoord(offsetX2, offsetY);
            DrawCutOffPolygon(g, pts1, pts2);
        }

        private void DrawVerticalCutOffLeftArea(Graphics g)
        {
            double offsetX = 0;
            // The offset here is along x even though it is named offsetY; it is passed first, as
            // the x offset.
            double offsetY = ((float)_ptStartLineFrom.X - _ptOrgFrom.X);
            List<PointF> ptsIntermediate = GetPointsInViewCoord(offsetY, offsetX);
            PointF ptStart = GetCornerPointInViewCoord(RectCorner.UpLeft);
            PointF ptEnd = GetCornerPointInViewCoord(RectCorner.BottomLeft);
            // The points are listed from the lower corner, through the line, to the upper corner;
            // the line runs from the bottom edge up, matching _ptOrgFrom and _ptOrgTo for vertical
            // splits.
            List<PointF> pts = ConstructPolygonFromPoints(ptEnd, ptsIntermediate, ptStart);
            FillCutOffPolygon(g, pts);
            DrawSplittingLine(g, ptsIntermediate);
        }

        private void DrawVerticalCutOffRightArea(Graphics g)
        {
            double offsetX = 0;
            double offsetY = ((float)_ptStartLineFrom.X - _ptOrgFrom.X); 
            List<PointF> ptsIntermediate = GetPointsInViewCoord(offsetY, offsetX);
            PointF ptStart = GetCornerPointInViewCoord(RectCorner.UpRight);
            PointF ptEnd = GetCornerPointInViewCoord(RectCorner.BottomRight);
            List<PointF> pts = ConstructPolygonFromPoints(ptEnd, ptsIntermediate, ptStart);
            FillCutOffPolygon(g, pts);
            DrawSplittingLine(g, ptsIntermediate);
        }

        private void DrawCutOffPolygon(Graphics g, List<PointF> pts1, List<PointF> pts2)
        {
            List<PointF> ptsPolygon = UtilGraphic.ConstructPolygonsFrom2Lines(pts1, pts2);
            DrawCutOffPolygon(g, ptsPolygon);
        }

        private void DrawCutOffPolygon(Graphics g, List<PointF> ptsPolygon)
        {
            if (ptsPolygon != null)
            {
                PointF[] pts = ptsPolygon.ToArray();
                UtilDrawing.FillPolygon(g, pts, Constants.DefaultHighLightCutOffColor);
                UtilDrawing.DrawPolygon(g, pts, Constants.DefaultHighLightDrawing, 1);
            }
        }

        private void FillCutOffPolygon(Graphics g, List<PointF> ptsPolygon)
        {
            if (ptsPolygon != null)
            {
                PointF[] pts = ptsPolygon.ToArray();
                UtilDrawing.FillPolygon(g, pts, Constants.DefaultHighLightCutOffColor);
            }
        }

        private void DrawSplittingLine(Graphics g, List<PointF> pts)
        {
            if (pts != null)
            {
                UtilDrawing.DrawLines(g, pts.ToArray(), Constants.DefaultHighLightDrawing, 1);
            }
        }
        
    #endregion

    #region Private functions

        /// <summary>
        /// Validates the specified shape.
        /// </summary>
        /// <param name="shape">The shape to validate.</param>
        /// <param name="jaggedLine">The jagged line data.</param>
        /// <returns>true if the shape can be split.</returns>
        private bool ValidateData(IShape shape, JaggedLineData jaggedLine)
        {
            if (jaggedLine == null) return false;
            if (!ShapeTypeInfo.SupportSplit(shape)) return false;
            return true;
        }

        /// <summary>
        /// Starts the splitting.
        /// </summary>
        private void StartSplitting()
        {
            // The order matters: the positions must be reset and turned into points before the
            // jagged line manager is given _ptOrgFrom and _ptOrgTo.
            _status = SplitStatus.WillSetStartingPosition;      // to set starting position
            InitSplitPosition();
            UpdateActualSplitPosition();
            _jaggedLineManager.SetData(_jaggedLine);
            _jaggedLineManager.UpdateLine(_ptOrgFrom, _ptOrgTo);
        }

        /// <summary>
        /// Updates the actual split position in current image space for drawing.
        /// </summary>
        private void UpdateActualSplitPosition()
        {
            RectangleF rcBox = _currentShape.BodyBox;
            double x = (double)rcBox.X;
            double y = (double)rcBox.Y;
            double x1 = (double)rcBox.Right;
            double y1 = (double)rcBox.Bottom;
            double startPos;
            double endPos;

            switch (_splitDirection)
            {
                case LineOrientation.Horizontal:
                    // A horizontal split line starts on the top edge of the body box and runs left
                    // to right; for a box at (10, 20) of height 100 with _startPos 0.5, the line
                    // sits at y = 70.
                    _ptOrgFrom = new PointF((float)x, (float)y);
                    _ptOrgTo = new PointF((float)x1, (float)y);
                    startPos = _startPos * rcBox.Height;
                    endPos = _endPos * rcBox.Height;
                    _ptStartLineFrom = new PointF((float)x, (float)(y + startPos));
                    _ptStartLineTo = new PointF((float)x1, (float)(y + startPos));
                    _ptEndLineFrom = new PointF((float)x, (float)(y + endPos));
                    _ptEndLineTo = new PointF((float)x1, (float)(y + endPos));
                    break;

                case LineOrientation.Vertical:
                    startPos = _startPos * rcBox.Width;
                    endPos = _endPos * rcBox.Width;
                    // A vertical split line starts on the bottom edge and runs up to the top.
                    _ptOrgFrom = new PointF((float)x, (float)y1);
                    _ptOrgTo = new PointF((float)x, (float)y); 
                    _ptStartLineFrom = new PointF((float)(x + startPos), (float)y1);
                    _ptStartLineTo = new PointF((float)(x + startPos), (float)y);
                    _ptEndLineFrom = new PointF((float)(x + endPos), (float)y1);
                    _ptEndLineTo = new PointF((float)(x + endPos), (float)y);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Gets points of split line in view coordinate.
        /// </summary>
        /// <param name="offsetX">The offset x relative to the origin position.</param>
        /// <param name="offsetY">The offset y relative to the origin position.</param>
        /// <returns>The list of points.</returns>
        private List<PointF> GetPointsInViewCoord(double offsetX, double offsetY)
        {
            ResolutionLevel level = ResolutionResolver.DetermineResolution(_imageSpaceConverter);
            // Points are made in unrotated image space, then rotated about the shape center to
            // follow a rotated shape, and only then converted to the view.
            List<PointF> ptsInImageCoord = _jaggedLineManager.GetLinePoints(level, false, offsetX, offsetY);
            if (_currentShape.InRotation)
            {
                UtilGraphic.RotatePointsInDegree(_currentShape.Center, ptsInImageCoord, _currentShape.Rotation);
            }
            List<PointF> ptsInViewCoord;
            CoordHelper.ConvertPoints2ViewCoord(_imageSpaceConverter, ptsInImageCoord, out ptsInViewCoord);
            return ptsInViewCoord;
        }

        /// <summary>
        /// Updates the status when the mouse moved over the first time.
        /// </summary>
        /// <param name="x">The position hover in the image coordinate.</param>
        /// <param name="y">The position hover in the image coordinate.</param>
        /// <returns></returns>
        private bool UpdateStartSplitLinePosition(double x, double y)
        {
            double pos = CalcLinePosition(x, y);
            // Returns false when the position has not changed, so callers can skip the redraw.
            bool bRet = !UtilValue.DoubleValueIdentical(pos, _startPos);
            if (bRet)
            {
                // During the first stage both values follow the cursor, so the start position does
                // not depend on the order of clicks.
                _originalStartPos = pos;       
                _startPos = pos;
            }
            return bRet;
        }

        /// <summary>
        /// Updates the status when the mouse moved over the second time.
        /// </summary>
        /// <param name="x">The position hover in the image coordinate.</param>
        /// <param name="y">The position hover in the image coordinate.</param>
        /// <returns></returns>
        private bool UpdateEndSplitLinePosition(double x, double y)
        {
            double pos = CalcLinePosition(x, y);
            bool bRet = !UtilValue.DoubleValueIdentical(pos, _endPos);
            if (bRet)
            {
                _endPos = pos;
                // Keeps _startPos no greater than _endPos whichever side the second click is on,
                // while _originalStartPos stays as the first clicked position for later moves.
                if (_endPos > _originalStartPos)
                {
                    _startPos = _originalStartPos;
                }
                else
                {
                    _startPos = _endPos;
                    _endPos = _originalStartPos;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Gets the line position.
        /// </summary>
        /// <param name="x">The position x to pick the line in the image coordinate.</param>
        /// <param name="y">The position y to pick the line in the image coordinate.</param>
        /// <returns>The position for current spliting line.</returns>
        private double CalcLinePosition(double x, double y)
        {
            double pos = 0;
            switch (_splitDirection)
            {
                case LineOrientation.Horizontal:
                    pos = CalcHorizontalLinePosition(x, y);
                    break;

                case LineOrientation.Vertical:
                    pos = CalcVerticalLinePosition(x, y);
                    break;

                default:
                    break;
            }

            return pos;
        }

        /// <summary>
        /// Calculates the horizontal line position.
        /// </summary>
        /// <param name="x">The x position in image coordinate.</param>
        /// <param name="y">The y position in image coordinate.</param>
        /// <returns>The horizontal line position.</returns>
        private double CalcHorizontalLinePosition(double x, double y)
        {
            double dRet = 0;

            RectangleF rcBox = _currentShape.BodyBox;
            double height = rcBox.Height;
            // A body with no height would divide by zero; the position falls back to 0.
            if (height <= 0)
                return 0;

            if (_currentShape.InRotation)
            {
                // The cursor is rotated into the shape's unrotated frame, so the fraction is
                // measured along the shape's own axis.
                UtilTransform.RotatePoint(_currentShape.Rotation, _currentShape.Center, ref x, ref y);
            }
            dRet = (y - rcBox.Y) / height;
            // The position is clamped to 0..1, so clicks outside the body snap to its edge.
            UtilValueRange.ClampDouble(ref dRet, 0, 1);

            return dRet;
        }

        /// <summary>
        /// Calculates the vertical line position.
        /// </summary>
        /// <param name="x">The x position in image coordinate.</param>
        /// <param name="y">The y position in image coordinate.</param>
        /// <returns>The vertical line position.</returns>
        private double CalcVerticalLinePosition(double x, double y)
        {
            double dRet = 0;

            RectangleF rcBox = _currentShape.BodyBox;
            double width = rcBox.Width;
            if (width <= 0)
                return 0;

            if (_currentShape.InRotation)
            {
                UtilTransform.RotatePoint(_currentShape.Rotation, _currentShape.Center, ref x, ref y);
            }
            dRet = (x - rcBox.X) / width;
            UtilValueRange.ClampDouble(ref dRet, 0, 1);
            return dRet;
        }

        /// <summary>
        /// Asks the shape edit notifier to start to split the shape.
        /// </summary>
        private void AskToFinishSplitShape()
        {
            SplitShapeOperation data = new SplitShapeOperation();
            data.JaggedLine.CopyFrom(_jaggedLine);
            // _splitDirection is the orientation of the split line; SplitShapeHelper takes the
            // direction the pieces are cut apart, so a horizontal line is a vertical split.
            data.SplitDirection = (_splitDirection == LineOrientation.Horizontal) ? LineOrientation.Vertical : LineOrientation.Horizontal;
            // Positions are sent as fractions of the body, not as image coordinates.
            data.StartPosition = _startPos;
            data.EndPosition = _endPos;
            data.SplitResult = _splitResult;
            _shapeEditNotifier.FireEvent_AskToSplitShape(_currentShape, data);
        }

        /// <summary>
        /// Inits the pair of spliting line position.
        /// </summary>
        private void InitSplitPosition()
        {
            // A new split starts with the line in the middle of the body.
            _originalStartPos = 0.5;
            _startPos = _originalStartPos;
            _endPos = 0;
        }

        /// <summary>
        /// Gets the corner point of the shape body in view coordinate.
        /// </summary>
        /// <param name="corner">The corner.</param>
        /// <returns></returns>
        private PointF GetCornerPointInViewCoord(RectCorner corner)
        {
            PointF pt = UtilGraphic.GetCorner(_currentShape.BodyBox, corner);
            if (_currentShape.InRotation)
            {
                UtilGraphic.RotatePointInDegree(_currentShape.Center, ref pt, _currentShape.Rotation);
            }
            CoordHelper.ConvertPoint2ViewCoord(_imageSpaceConverter, ref pt);
            return pt;
        }

        private List<PointF> ConstructPolygonFromPoints(PointF ptStart, List<PointF> ptsIntermediate, PointF ptEnd)
        {
            List<PointF> pts = new List<PointF>();
            pts.Add(ptStart);
            pts.AddRange(ptsIntermediate);
            pts.Add(ptEnd);
            return pts;
        }

    #endregion
    }
}
