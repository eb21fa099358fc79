/*
 * Combines a grid controller and a guide-line controller that share one picture box, and exposes
 * them through a single object for drawing, snapping, hit testing and visibility. For snapping a
 * shape's position or move delta, the guide lines are asked first, and the grid only adjusts the
 * values when the guide lines are hidden or report no suggestion. Horizontal-only and
 * vertical-only suggestions go straight to the grid. Clearing resets both controllers together.
 */
using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    //This class is mainly implementing the IGridGuideController interface
    internal class GridGuideController: IGridGuideController
    {
        GridLineController _gridController = null;
        GuideLineController _guideController = null;

        /// <summary>
        /// Both controllers are built on the same picture box, so they work in the same image
        /// coordinates.
        /// </summary>
        public GridGuideController(IPicBox picBox)
        {
            _gridController = new GridLineController(picBox);
            _guideController = new GuideLineController(picBox);
        }

        /// <summary>
        /// The grid is drawn before the guide lines, so where they overlap the guide lines are
        /// painted over the grid.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (_gridController.Visible)
            {
                _gridController.Draw(g);
            }
            if (_guideController.Visible)
            {
                _guideController.Draw(g);
            }
        }

        /// <summary>
        /// The coordinates are adjusted in place through ref. A true result from the guide lines
        /// keeps the grid from changing a position the guide lines already chose.
        /// </summary>
        public void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage)
        {
            bool hasSuggestGuide = false;
            if (_guideController.Visible)
            {
                hasSuggestGuide = _guideController.GetSuggestedPosition(shape, ref xImage, ref yImage);
            }

            if (!hasSuggestGuide && _gridController.Visible)
            {
                _gridController.GetSuggestedPosition(shape, ref xImage, ref yImage);
            }
        }

        /// <summary>
        /// This delegates to the grid without checking GridVisible, unlike the shape-based
        /// suggestions.
        /// </summary>
        public void GetSuggestedHorizontalPosition(ref float xImage)
        {
            _gridController.GetSuggestedHorizontalPosition(ref xImage);
        }

        public void GetSuggestedVerticalPosition(ref float yImage)
        {
            _gridController.GetSuggestedVerticalPosition(ref yImage);
        }

        /// <summary>
        /// The priority is the same as for positions: the guide lines adjust xDelta and yDelta
        /// first, and the grid is used only if they report nothing.
        /// </summary>
        public void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta)
        {
            bool hasSuggestGuide = false;
            if (_guideController.Visible)
            {
                hasSuggestGuide = _guideController.GetSuggestedDeltaToMoveShape(shape, ref xDelta, ref yDelta);
            }

            if (!hasSuggestGuide && _gridController.Visible)
            {
                _gridController.GetSuggestedDeltaToMoveShape(shape, ref xDelta, ref yDelta);
            }
        }

        public bool HitTestGuideLines(float xImage, float yImage, out LineOrientation lineOrientation)
        {
            // The out value is set before the early return, so callers get NONE whenever the guide
            // lines are hidden.
            lineOrientation = LineOrientation.NONE;
            if (!_guideController.Visible)
            {
                return false;
            }

            return _guideController.HitTestGuideLine(xImage, yImage, out lineOrientation);
        }


        public int GridSpacing
        {
            get { return _gridController.Spacing; }
        }

        public double HorizontalGuideLinePosition
        {
            get
            {
                return _guideController.HorizontalLinePosition;
            }
            set
            {
                _guideController.HorizontalLinePosition = value;
            }
        }

        public double VerticalGuideLinePosition
        {
            get
            {
                return _guideController.VerticalLinePosition;
            }
            set
            {
                _guideController.VerticalLinePosition = value;
            }
        }

        public bool GridVisible
        {
            get
            {
                return _gridController.Visible;
            }
            set
            {
                _gridController.Visible = value;
            }
        }

        public bool GuideLineVisible
        {
            get
            {
                return _guideController.Visible;
            }
            set
            {
                _guideController.Visible = value;
            }
        }

        /// <summary>
        /// Both controllers are reset in one call, so the grid and the guide lines stay in step.
        /// </summary>
        public void Clear()
        {
            _gridController.Reset();
            _guideController.Reset();
        }

    }
}
