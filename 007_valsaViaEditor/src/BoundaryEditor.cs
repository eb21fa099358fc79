/*
 * Resizes a rectangle in place by moving one or two of its edges, chosen by a compass direction,
 * by a drag offset, and keeps width and height at least the 20-unit minimum. The public method
 * truncates the offsets to whole units and dispatches to a per-direction method. Each
 * per-direction method combines per-edge helpers: left or right for the horizontal axis, top or
 * bottom for the vertical axis. Moving the left or top edge shifts the origin and shrinks the size
 * so the opposite edge stays put, while moving the right or bottom edge changes only the size. The
 * minimum size is the only state, so each call depends only on its arguments.
 */
using valsaVia.Utility;
using System.Drawing;
using valsaVia.Interface;


namespace valsaVia.Editor
{
    class BoundaryEditor
    {
        /// <summary>
        /// Smallest width and height a resize may produce, in the rectangle's own units; every edge
        /// helper clamps to it.
        /// </summary>
        private float _minBoundarySize = 20;

        #region Public Interface

        /// <summary>
        /// Modifies the caller's rectangle through ref; a direction without a case here, such as
        /// None, leaves it untouched. GuideLineEditor passes a fresh copy of the drag-start
        /// rectangle with the total offset since the drag began, so results do not build on earlier
        /// calls.
        /// </summary>
        public void UpdateBoundaryWithDelta(EightWayDirection direction, float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            // The int cast truncates toward zero, so edges move in whole units: 3.7 becomes 3 and
            // -3.7 becomes -3.
            xDelta = (int)xDelta;
            yDelta = (int)yDelta;

            switch (direction)
            {
                case EightWayDirection.West:
                    UpdateBoundaryLeft(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.NorthWest:
                    UpdateBoundaryLeftTop(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.North:
                    UpdateBoundaryTop(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.NorthEast:
                    UpdateBoundaryRightTop(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.East:
                    UpdateBoundaryRight(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.SouthEast:
                    UpdateBoundaryRightBottom(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.South:
                    UpdateBoundaryBottom(xDelta, yDelta, isShift, ref rBoundary);
                    break;
                case EightWayDirection.SouthWest:
                    UpdateBoundaryLeftBottom(xDelta, yDelta, isShift, ref rBoundary);
                    break;
            }
        }

        #endregion

        #region UpdateBoundaryLeft

        private void UpdateBoundaryLeft(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryLeftSide(xDelta, isShift, ref rBoundary);
        }

        /// <summary>
        /// Corner methods apply the horizontal edge and then the vertical edge; the two helpers
        /// touch separate fields, so their order does not change the result.
        /// </summary>
        private void UpdateBoundaryLeftTop(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryLeftSide(xDelta, isShift, ref rBoundary);
            UpdateBoundaryTopSide(yDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryTop(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryTopSide(yDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryRightTop(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryRightSide(xDelta, isShift, ref rBoundary);
            UpdateBoundaryTopSide(yDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryRight(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryRightSide(xDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryRightBottom(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryRightSide(xDelta, isShift, ref rBoundary);
            UpdateBoundaryBottomSide(yDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryBottom(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryBottomSide(yDelta, isShift, ref rBoundary);
        }

        private void UpdateBoundaryLeftBottom(float xDelta, float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            UpdateBoundaryLeftSide(xDelta, isShift, ref rBoundary);
            UpdateBoundaryBottomSide(yDelta, isShift, ref rBoundary);
        }

        #endregion

        #region UpdateBoundarySide

        /// <summary>
        /// Moves the left edge and keeps the right edge fixed. With X=100 and Width=50 (Right=150),
        /// an xDelta of 10 gives X=110 and Width=40. An xDelta of 40 would put X at 140, so it is
        /// clamped to X=130 and Width=20.
        /// </summary>
        private void UpdateBoundaryLeftSide(float xDelta, bool isShift, ref RectangleF rBoundary)
        {
            float newX = rBoundary.X + xDelta;
            // Stops the left edge once it comes within the minimum size of the right edge; without
            // this check the width could shrink to zero or go negative.
            if (newX >= (rBoundary.Right - this._minBoundarySize))
            {
                newX = rBoundary.Right - this._minBoundarySize;

                rBoundary.X = newX;
                rBoundary.Width = this._minBoundarySize;
            }
            else
            {
                rBoundary.X = newX;
                // Shrinking the width by the same amount X grew keeps Right unchanged.
                rBoundary.Width = rBoundary.Width - xDelta;
            }
        }

        /// <summary>
        /// Moves only the right edge by changing Width while X stays put. Width 50 with xDelta -40
        /// gives 10, which is clamped to 20.
        /// </summary>
        private void UpdateBoundaryRightSide(float xDelta, bool isShift, ref RectangleF rBoundary)
        {
            float newWidth = rBoundary.Width + xDelta;
            if (newWidth <= this._minBoundarySize)
            {
                newWidth = this._minBoundarySize;
            }
            rBoundary.Width = newWidth;
        }

        /// <summary>
        /// Vertical counterpart of the left-edge helper: moves Y and changes Height so Bottom stays
        /// fixed, clamping when the top edge would come within the minimum of Bottom.
        /// </summary>
        private void UpdateBoundaryTopSide(float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            float newY = rBoundary.Y + yDelta;
            if (newY >= (rBoundary.Bottom - this._minBoundarySize))
            {
                newY = rBoundary.Bottom - this._minBoundarySize;

                rBoundary.Y = newY;
                rBoundary.Height = this._minBoundarySize;
            }
            else
            {
                rBoundary.Y = newY;
                rBoundary.Height = rBoundary.Height - yDelta;
            }
        }

        /// <summary>
        /// Vertical counterpart of the right-edge helper: only Height changes, and it is clamped at
        /// the minimum.
        /// </summary>
        private void UpdateBoundaryBottomSide(float yDelta, bool isShift, ref RectangleF rBoundary)
        {
            float newHeight = rBoundary.Height + yDelta;
            if (newHeight <= this._minBoundarySize)
            {
                newHeight = this._minBoundarySize;
            }
            rBoundary.Height = newHeight;
        }

        #endregion
    }
}
