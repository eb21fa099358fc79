using System;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Grid, guide lines and the boundary that the editor positions shapes by: the grid and guide
    /// line controller, with the boundary rectangle whose edges and corners can be dragged.
    /// </summary>
    internal class PositioningController : GridGuideController, IPositioningController
    {
        /// <summary>
        /// How near (view pixels) to an edge of the boundary a point hits it.
        /// </summary>
        private const float BoundaryHitTolerance = 4f;

        private readonly IPicBox _picBox;
        private RectangleF _boundary = RectangleF.Empty;

        public PositioningController(IPicBox picBox)
            : base(picBox)
        {
            _picBox = picBox;
        }

        public RectangleF Boundary
        {
            get { return _boundary; }
            set { _boundary = value; }
        }

        /// <summary>
        /// Which edge or corner of the boundary the point is on, within the tolerance.
        /// </summary>
        public bool HitTestBoundary(float xImage, float yImage, out EightWayDirection direction)
        {
            direction = EightWayDirection.None;
            if (_boundary.IsEmpty)
            {
                return false;
            }
            float zoom = _picBox.ImageSpaceConverter.ZoomFactor;
            float d = zoom > 0 ? BoundaryHitTolerance / zoom : BoundaryHitTolerance;
            RectangleF outer = RectangleF.Inflate(_boundary, d, d);
            if (!outer.Contains(xImage, yImage))
            {
                return false;
            }
            bool left = Math.Abs(xImage - _boundary.Left) <= d;
            bool right = Math.Abs(xImage - _boundary.Right) <= d;
            bool top = Math.Abs(yImage - _boundary.Top) <= d;
            bool bottom = Math.Abs(yImage - _boundary.Bottom) <= d;
            if (left && top) direction = EightWayDirection.LeftTop;
            else if (right && top) direction = EightWayDirection.RightTop;
            else if (right && bottom) direction = EightWayDirection.RightBottom;
            else if (left && bottom) direction = EightWayDirection.LeftBottom;
            else if (left) direction = EightWayDirection.Left;
            else if (right) direction = EightWayDirection.Right;
            else if (top) direction = EightWayDirection.Top;
            else if (bottom) direction = EightWayDirection.Bottom;
            return direction != EightWayDirection.None;
        }

        public new void Clear()
        {
            base.Clear();
            _boundary = RectangleF.Empty;
        }
    }
}
