/*
 * Lets the user drag either a horizontal or vertical guide line, or an edge or corner of the
 * boundary rectangle, all held by the positioning controller. HitTestGuideLines picks the target,
 * trying guide lines before the boundary, and GetCurrentCursor picks a cursor for it.
 * StartDragging snapshots the start point, the line position and the boundary. DragMove and
 * FinishDragging apply the offset from that start point to the snapshots, and CancelDragging
 * restores them. Guide line positions are kept as fractions of the canvas size while drags are in
 * image coordinates, so a move converts fraction to image, adds the offset, and converts back.
 */
using valsaVia.Utility;

using System.Drawing;

using System.Windows.Forms;

using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class GuideLineEditor
    {
        private IImageSpaceConverter _imageSpaceConverter;
        private IPositioningController _gridGuideController;
        private BoundaryEditor _boundaryEditor;

        /// <summary>
        /// Guide line found by the last hit test; None means the hit, if any, was on the boundary.
        /// </summary>
        private LineOrientation _currentLine = LineOrientation.None;
        private EightWayDirection _currentBoundaryDirection = EightWayDirection.None;
        /// <summary>
        /// Boundary as it was when the drag started; every move and cancel starts from this copy.
        /// </summary>
        private RectangleF _orgBoundary;

        private bool _isDragging;
        /// <summary>
        /// Set by CancelDragging so a following FinishDragging changes nothing; cleared again by
        /// StartDragging.
        /// </summary>
        private bool _isCanceled;
        private float _xStart, _yStart;
        private float _xOld, _yOld;
        private float _xCur, _yCur;
        /// <summary>
        /// Guide line position at drag start, as a fraction of canvas width or height.
        /// </summary>
        private double _orgPosition;

        public GuideLineEditor(IImageSpaceConverter imageSpaceConverter, IPositioningController gridGuideController)
        {
            this._imageSpaceConverter = imageSpaceConverter;
            this._gridGuideController = gridGuideController;

            this._boundaryEditor = new BoundaryEditor();
        }

        /// <summary>
        /// Clears both targets first so a miss leaves both None. When a guide line is hit the
        /// boundary is not tested, so at most one target is set.
        /// </summary>
        public bool HitTestGuideLines(float xImage, float yImage)
        {
            _currentLine = LineOrientation.None;
            _currentBoundaryDirection = EightWayDirection.None;

            if (this._gridGuideController.HitTestGuideLines(xImage, yImage, out _currentLine))
            {
                return true;
            }


            if (_gridGuideController.HitTestBoundary(xImage, yImage, out this._currentBoundaryDirection))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// When no guide line is selected, the boundary cursor is used, and it falls back to
        /// Default when no boundary direction is set either.
        /// </summary>
        public EditCursorType GetCurrentCursor()
        {
            EditCursorType crsType = EditCursorType.Default;

            if (_currentLine != LineOrientation.None)
            {
                crsType = GetCursorForGuideLine(_currentLine);
            }
            else
            {
                crsType = GetCursorForBoundary(_currentBoundaryDirection);
            }

            return crsType;
        }

        /// <summary>
        /// The start point is clamped to the visible area in image coordinates before it is stored,
        /// so offsets are measured from a point inside the view.
        /// </summary>
        public void StartDragging(float xImage, float yImage)
        {
            ConstrainXY(ref xImage, ref yImage);

            _xStart = xImage;
            _yStart = yImage;

            _xOld = xImage;
            _yOld = yImage;

            _xCur = xImage;
            _yCur = yImage;

            _isDragging = true;
            _isCanceled = false;

            _orgPosition = GetCurrentGuideLinePosition();
            _orgBoundary = _gridGuideController.Boundary;
        }

        /// <summary>
        /// Returns false and changes nothing unless a drag is active and the left button is held.
        /// The offset is the total distance from the drag start, not from the previous move.
        /// </summary>
        public bool DragMove(MouseButtons btn, float xImage, float yImage)
        {
            if (!_isDragging)
            {
                return false;
            }

            if (btn != MouseButtons.Left)
            {
                return false;
            }

            bool isShift = UtilKeyboard.IsShiftKeyPressed();

            _xOld = _xCur;
            _yOld = _yCur;

            _xCur = xImage;
            _yCur = yImage;
 
            float xDelta = xImage - _xStart;
            float yDelta = yImage - _yStart;
           
            if (_currentLine != LineOrientation.None)
            {
                UpdateCurrentLinePosWithDelta(xDelta, yDelta);
            }
            else if (_currentBoundaryDirection != EightWayDirection.None)
            {
                // RectangleF is a struct, so this copy lets the boundary editor start from the
                // drag-start rectangle on each move.
                RectangleF rtBoundary = _orgBoundary;

                _boundaryEditor.UpdateBoundaryWithDelta(_currentBoundaryDirection, xDelta, yDelta, isShift, ref rtBoundary);

                _gridGuideController.Boundary = rtBoundary;
            }


            return true;
        }

        /// <summary>
        /// Restores the guide line position, or the boundary saved at drag start.
        /// </summary>
        public void CancelDragging()
        {
            // For a boundary drag _currentLine is None, so this call does nothing and only the
            // branch below restores state.
            SetCurrentGuideLinePosition(_orgPosition);
            // The boundary is restored only when a boundary edge or corner, not a guide line, was
            // being dragged.
            if (_currentLine == LineOrientation.None && _currentBoundaryDirection != EightWayDirection.None)
            {
                _gridGuideController.Boundary = _orgBoundary;
            }
            _currentLine = LineOrientation.None;
            _isDragging = false;
            _isCanceled = true;
        }

        /// <summary>
        /// Applies the final offset the same way DragMove does, but from a clamped end point and
        /// without checking the mouse button; it does nothing after a cancel.
        /// </summary>
        public void FinishDragging(float xImage, float yImage)
        {
            float xDelta, yDelta;
            bool isShift = UtilKeyboard.IsShiftKeyPressed();

            if (_isCanceled)
            {
                return;
            }

            EndDrag(xImage, yImage, out xDelta, out yDelta);

            if (_currentLine != LineOrientation.None)
            {
                UpdateCurrentLinePosWithDelta(xDelta, yDelta);
            }
            else if (_currentBoundaryDirection != EightWayDirection.None)
            {
                RectangleF rtBoundary = _orgBoundary;

                _boundaryEditor.UpdateBoundaryWithDelta(_currentBoundaryDirection, xDelta, yDelta, isShift, ref rtBoundary);

                _gridGuideController.Boundary = rtBoundary;
            }
        }

        public bool IsDragging
        {
            get
            {
                return _isDragging;
            }
        }

        /// <summary>
        /// Clamps the end point to the visible area, returns its offset from the start point, and
        /// ends the drag.
        /// </summary>
        private void EndDrag(float xImage, float yImage, out float xDelta, out float yDelta)
        {
            ConstrainXY(ref xImage, ref yImage);

            _xCur = xImage;
            _yCur = yImage;

            xDelta = xImage - _xStart;
            yDelta = yImage - _yStart;

            _isDragging = false;
        }

        /// <summary>
        /// Returns 0 when no guide line is selected.
        /// </summary>
        private double GetCurrentGuideLinePosition()
        {
            double pos = 0;
            switch (_currentLine)
            {
                case LineOrientation.Horizon:
                    pos = _gridGuideController.HorizontalGuideLinePosition;
                    break;

                case LineOrientation.Vertical:
                    pos = _gridGuideController.VerticalGuideLinePosition;
                    break;
            }

            return pos;
        }

        private void SetCurrentGuideLinePosition(double pos)
        {
            switch (_currentLine)
            {
                case LineOrientation.Horizon:
                    _gridGuideController.HorizontalGuideLinePosition = pos;
                    break;

                case LineOrientation.Vertical:
                    _gridGuideController.VerticalGuideLinePosition = pos;
                    break;
            }
        }

        /// <summary>
        /// Clamps the point to the visible area's image-space bounds. If the view spans image x 0
        /// to 800, x = -5 becomes 0 and x = 900 becomes 800.
        /// </summary>
        private void ConstrainXY(ref float x, ref float y)
        {
            RectangleF rtArea = ConstructConstraintArea();
            if (x <= rtArea.Left)
            {
                x = rtArea.Left;
            }
            if (x >= rtArea.Right)
            {
                x = rtArea.Right;
            }
            if (y <= rtArea.Top)
            {
                y = rtArea.Top;
            }
            if (y >= rtArea.Bottom)
            {
                y = rtArea.Bottom;
            }
        }

        /// <summary>
        /// Maps the view's top-left corner (0,0) and its far corner (ViewWidth, ViewHeight) into
        /// image space to form the clamping rectangle.
        /// </summary>
        private RectangleF ConstructConstraintArea()
        {
            float left, top, right, bottom;
            _imageSpaceConverter.ViewToImage(0, 0, out left, out top);
            _imageSpaceConverter.ViewToImage(_imageSpaceConverter.ViewWidth, _imageSpaceConverter.ViewHeight, out right, out bottom);

            return new RectangleF(left, top, right - left, bottom - top);
        }

        private void UpdateCurrentLinePosWithDelta(float xDelta, float yDelta)
        {
            switch (_currentLine)
            {
                case LineOrientation.Horizon:
                    UpdateCurrentHLinePosWithDelta(yDelta);
                    break;

                case LineOrientation.Vertical:
                    UpdateCurrentVLinePosWithDelta(xDelta);
                    break;
            }
        }

        /// <summary>
        /// With CanvasHeight 1000 and an original position of 0.25, the line sits at canvas y 250,
        /// which is mapped to image space and moved by yDelta. The result is mapped back to canvas
        /// space and divided by the height. If image and canvas coincide and yDelta is 50, the new
        /// position is 300/1000 = 0.3.
        /// </summary>
        private void UpdateCurrentHLinePosWithDelta(float yDelta)
        {
            float xCanvas, yCanvas;

            float org = CalcHLinePositionInImageSpace(_orgPosition);
            float newVal = org + yDelta;
            _imageSpaceConverter.ImageToCanvas(0, newVal, out xCanvas, out yCanvas);
            double newPos = yCanvas / _imageSpaceConverter.CanvasHeight;

            _gridGuideController.HorizontalGuideLinePosition = (float)newPos;
        }

        /// <summary>
        /// Horizontal counterpart of the method above: the original position and xDelta go through
        /// the same round trip, using canvas width and the x coordinate.
        /// </summary>
        private void UpdateCurrentVLinePosWithDelta(float xDelta)
        {
            float xCanvas, yCanvas;

            float org = CalcVLinePositionInImageSpace(_orgPosition);
            float newVal = org + xDelta;
            _imageSpaceConverter.ImageToCanvas(newVal, 0, out xCanvas, out yCanvas);
            double newPos = xCanvas / _imageSpaceConverter.CanvasWidth;

            _gridGuideController.VerticalGuideLinePosition = (float)newPos;
        }

        /// <summary>
        /// Turns a canvas-height fraction into an image-space y; the x of 0 passed to the converter
        /// does not affect the y that is returned.
        /// </summary>
        private float CalcHLinePositionInImageSpace(double pos)
        {
            float y = (float)(_imageSpaceConverter.CanvasHeight * pos);

            float xImage, yImage;
            _imageSpaceConverter.CanvasToImage(0, y, out xImage, out yImage);

            return yImage;
        }

        private float CalcVLinePositionInImageSpace(double pos)
        {
            float x = (float)(_imageSpaceConverter.CanvasWidth * pos);

            float xImage, yImage;
            _imageSpaceConverter.CanvasToImage(x, 0, out xImage, out yImage);

            return xImage;
        }

        /// <summary>
        /// A horizontal line moves up and down, so it gets the north-south cursor, and a vertical
        /// line gets the west-east cursor.
        /// </summary>
        private EditCursorType GetCursorForGuideLine(LineOrientation line)
        {
            EditCursorType edCursor = EditCursorType.Default;

            switch (line)
            {
                case LineOrientation.Horizon:
                    edCursor = EditCursorType.SizeNS;
                    break;

                case LineOrientation.Vertical:
                    edCursor = EditCursorType.SizeWE;
                    break;
            }

            return edCursor;
        }
    
        /// <summary>
        /// Opposite corners share a diagonal cursor, and opposite sides share a straight one.
        /// </summary>
        private EditCursorType GetCursorForBoundary(EightWayDirection direction)
        {
            EditCursorType crsType = EditCursorType.Default;

            switch (direction)
            {
                case EightWayDirection.East:
                case EightWayDirection.West:
                    crsType = EditCursorType.SizeWE;
                    break;

                case EightWayDirection.North:
                case EightWayDirection.South:
                    crsType = EditCursorType.SizeNS;
                    break;

                case EightWayDirection.NorthWest:
                case EightWayDirection.SouthEast:
                    crsType = EditCursorType.SizeNWSE;
                    break;

                case EightWayDirection.NorthEast:
                case EightWayDirection.SouthWest:
                    crsType = EditCursorType.SizeNESW;
                    break;
            }

            return crsType;
        }
    }
}
