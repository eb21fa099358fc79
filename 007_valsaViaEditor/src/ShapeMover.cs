/*
 * Turns keyboard nudges of one shape or a selection into move requests sent through the edit
 * notifier; no shape is moved here directly. A smooth nudge moves by one view pixel converted to
 * image distance. A non-smooth nudge snaps the leading edge of the body box to the position the
 * grid and guide controller suggests. When that suggestion would not move the edge in the
 * requested direction, it steps one grid spacing further first. Collections of two or more shapes
 * move as one by their combined body box, and a single-item collection is handled as a lone shape.
 */
namespace valsaVia.Editor
{
    using System.Drawing;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class ShapeMover
    {
        /// <summary>
        /// Target of every move request built here.
        /// </summary>
        private IShapeEditNotifier _editNotifier;
        /// <summary>
        /// Supplies the snap suggestions and the grid spacing used for non-smooth nudges.
        /// </summary>
        private IPositioningController _gridGuideController;
        /// <summary>
        /// Only its image-space converter is used, for the one-pixel smooth step.
        /// </summary>
        private IPicBox _picBox;

        public ShapeMover(IShapeEditNotifier editNotifer, IPicBox picBox, IPositioningController gridGuideController)
        {
            _editNotifier = editNotifer;
            _picBox = picBox;
            _gridGuideController = gridGuideController;
        }

        /// <summary>
        /// Moves up by a negative y delta; a null shape does nothing.
        /// </summary>
        public void MoveShapeUp(IShape shape, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shape == null)
            {
                return;
            }

            if (bSmooth)
            {
                // One view pixel upward, expressed in image units, so the step has the same
                // on-screen size at any zoom.
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(-1);
            }
            else
            {
                // Snapping works on the top edge, the side that leads when moving up.
                float yOld = shape.BodyBox.Top;
                float yNew = yOld;
                _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                // If the suggestion is not above the current top, the search restarts one grid
                // spacing higher. Example: top 23, spacing 10 and suggestion 20 give a move of -3;
                // a suggestion of 23 instead retries from 13.
                if (yNew >= yOld)
                {
                    yNew -= _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                }

                // The delta is measured on the top edge, but the request moves the whole shape by
                // it.
                moveLength = yNew - yOld;
            }

            _editNotifier.FireEvent_AskToMoveShape(shape, 0.0, moveLength);
        }

        /// <summary>
        /// Mirror of MoveShapeUp, using the bottom edge and a positive delta.
        /// </summary>
        public void MoveShapeDown(IShape shape, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shape == null)
            {
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(1);
            }
            else
            {
                float yOld = shape.BodyBox.Bottom;
                float yNew = yOld;
                _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                // The suggestion must be strictly greater than the old bottom; otherwise one grid
                // spacing is added before snapping again.
                if (yNew <= yOld)
                {
                    yNew += _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                }

                moveLength = yNew - yOld;
            }

            _editNotifier.FireEvent_AskToMoveShape(shape, 0.0, moveLength);
        }

        /// <summary>
        /// Horizontal counterpart of MoveShapeUp: the left edge is snapped and the delta goes to x.
        /// </summary>
        public void MoveShapeLeft(IShape shape, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shape == null)
            {
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(-1);
            }
            else
            {
                float xOld = shape.BodyBox.Left;
                float xNew = xOld;
                _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                if (xNew >= xOld)
                {
                    xNew -= _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                }

                moveLength = xNew - xOld;
            }

            // Horizontal moves pass the delta as the first offset and 0 for y.
            _editNotifier.FireEvent_AskToMoveShape(shape, moveLength, 0.0);
        }

        /// <summary>
        /// Horizontal counterpart of MoveShapeDown, snapping the right edge.
        /// </summary>
        public void MoveShapeRight(IShape shape, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shape == null)
            {
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(1);
            }
            else
            {
                float xOld = shape.BodyBox.Right;
                float xNew = xOld;
                _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                if (xNew <= xOld)
                {
                    xNew += _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                }

                moveLength = xNew - xOld;
            }

            _editNotifier.FireEvent_AskToMoveShape(shape, moveLength, 0.0);
        }

        /// <summary>
        /// Moves a selection up as one block, so the shapes keep their relative positions.
        /// </summary>
        public void MoveShapeUp(ShapesCollection shapes, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            if (shapes.Count == 1)
            {
                // A single-item selection takes the single-shape path and its AskToMoveShape
                // event.
                MoveShapeUp(shapes[0], bSmooth);
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(-1);
            }
            else
            {
                // The suggestion is computed for the combined box's top, the topmost edge of the
                // selection, not for each shape.
                RectangleF rcShapesBox = shapes.CalcBodyBox();
                float yOld = rcShapesBox.Top;
                float yNew = yOld;
                _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                if (yNew >= yOld)
                {
                    yNew -= _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                }

                moveLength = yNew - yOld;
            }

            // One request covers the whole collection with a single shared delta.
            _editNotifier.FireEvent_AskToMoveShapes(shapes, 0.0, moveLength);
        }

        /// <summary>
        /// Same as the collection MoveShapeUp, using the bottom of the combined box.
        /// </summary>
        public void MoveShapeDown(ShapesCollection shapes, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            if (shapes.Count == 1)
            {
                MoveShapeDown(shapes[0], bSmooth);
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(1);
            }
            else
            {
                RectangleF rcShapesBox = shapes.CalcBodyBox();
                float yOld = rcShapesBox.Bottom;
                float yNew = yOld;
                _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                if (yNew <= yOld)
                {
                    yNew += _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedVerticalPosition(ref yNew);
                }

                moveLength = yNew - yOld;
            }

            _editNotifier.FireEvent_AskToMoveShapes(shapes, 0.0, moveLength);
        }

        /// <summary>
        /// Collection counterpart of MoveShapeLeft, snapping the leftmost edge of the combined box.
        /// </summary>
        public void MoveShapeLeft(ShapesCollection shapes, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            if (shapes.Count == 1)
            {
                MoveShapeLeft(shapes[0], bSmooth);
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(-1);
            }
            else
            {
                RectangleF rcShapesBox = shapes.CalcBodyBox();
                float xOld = rcShapesBox.Left;
                float xNew = xOld;
                _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                if (xNew >= xOld)
                {
                    xNew -= _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                }

                moveLength = xNew - xOld;
            }

            _editNotifier.FireEvent_AskToMoveShapes(shapes, moveLength, 0.0);
        }

        /// <summary>
        /// Collection counterpart of MoveShapeRight, snapping the rightmost edge of the combined
        /// box.
        /// </summary>
        public void MoveShapeRight(ShapesCollection shapes, bool bSmooth)
        {
            double moveLength = 0.0;
            if (shapes == null || shapes.Count == 0)
            {
                return;
            }

            if (shapes.Count == 1)
            {
                MoveShapeRight(shapes[0], bSmooth);
                return;
            }

            if (bSmooth)
            {
                moveLength = _picBox.ImageSpaceConverter.DistanceViewToImage(1);
            }
            else
            {
                RectangleF rcShapesBox = shapes.CalcBodyBox();
                float xOld = rcShapesBox.Right;
                float xNew = xOld;
                _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                if (xNew <= xOld)
                {
                    xNew += _gridGuideController.GridSpacing;
                    _gridGuideController.GetSuggestedHorizontalPosition(ref xNew);
                }

                moveLength = xNew - xOld;
            }

            _editNotifier.FireEvent_AskToMoveShapes(shapes, moveLength, 0.0);
        }
    }
}
