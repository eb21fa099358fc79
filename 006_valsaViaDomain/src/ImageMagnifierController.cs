using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Controls;

namespace valsaVia.Domain
{
    /// <summary>
    /// Draws a UCImageMagnifier beside the mouse pointer, clipped to a circle with a border, and
    /// remembers which side of the pointer it was last drawn on.
    /// </summary>
    internal class ImageMagnifierController
    {
        #region data members

        // the ucimagemagnifier
        private UCImageMagnifier _ucImageMagnifier;

        // the border color of magnifier
        private Color _crMagnifierBorder;
        /// <summary>
        /// Side used for the last draw; starts on the right. In stay mode this decides which side
        /// is tried first, so the magnifier flips only when the current side runs out of room.
        /// </summary>
        private ControlPanelPositionType _magnifierPosition = ControlPanelPositionType.Right;
        private ScreenOperationSettings _screenOperationSettings;
        private bool _magnifierStayAfterSwitchPosition = true;

        // the border width of magnifier
        private int _borderWidth = 3;

        // the offset in the mouse, used to decide the drawing position of magnifier
        private int _magnifierOffset = 40;
        #endregion Data Members

        public ImageMagnifierController(UCImageMagnifier magnifier, ScreenOperationSettings screenOperationSettings, bool magnifierStayAfterSwitchPosition = true)
        {
            _ucImageMagnifier = magnifier;
            // Starts at a fixed 150x150; MagnifierSize can change it later.
            _ucImageMagnifier.Width = 150;
            _ucImageMagnifier.Height = 150;
            // Zoom is read from the shared settings so it carries over from earlier wheel changes.
            _ucImageMagnifier.PixelSize = screenOperationSettings.PixelZoomSize;
            _magnifierStayAfterSwitchPosition = magnifierStayAfterSwitchPosition;

            // iPhtoShow also use the code, so we cannot use resource 
            _crMagnifierBorder = Color.FromArgb(208, 208, 208);
            _screenOperationSettings = screenOperationSettings;
        }

        public void DrawContent(Graphics g, int screenWidth, int screenHeight, int xMouse, int yMouse)
        {
            // Computing the position can also change _magnifierPosition as a side effect.
            Point position = CalcDrawingPosition(screenWidth, screenHeight, xMouse, yMouse);

            // Save/Restore keeps the clip and the quality settings below from leaking into the
            // caller's later drawing, even if drawing throws.
            System.Drawing.Drawing2D.GraphicsState gs = g.Save();

            try
            {
                // Inset 2 px on each side: a 150x150 magnifier at (100, 50) gives a 146x146 circle
                // at (102, 52). The clip and the border use the same rectangle, so the border sits
                // on the clip edge.
                Rectangle rcBorder = new Rectangle(position.X + 2, position.Y + 2, _ucImageMagnifier.Width - 4, _ucImageMagnifier.Height - 4);
                System.Drawing.Drawing2D.GraphicsPath clipPath = new System.Drawing.Drawing2D.GraphicsPath();
                clipPath.AddEllipse(rcBorder);
                // The clip turns the square content round. The border is drawn after this block
                // closes.
                using (new AutoClipRegionSetter(g, clipPath))
                {
                    // The cursor position must be set before DrawOn so the magnified area follows
                    // the pointer.
                    _ucImageMagnifier.SetCurrentCursorPosition(xMouse, yMouse);
                    _ucImageMagnifier.DrawOn(g, position.X, position.Y);
                }

                //draw border
                UtilDrawing.SetHighQualityForGraphics(g);
                UtilDrawing.DrawCircle(g, _crMagnifierBorder, _borderWidth, rcBorder);
            }
            finally
            {
                g.Restore(gs);
            }
        }

        #region Properties for magnifier

        /// <summary>
        /// Gets or sets the border color
        /// </summary>
        public Color BorderColor
        {
            get { return _crMagnifierBorder; }
            set { _crMagnifierBorder = value; }
        }

        /// <summary>
        /// Gets or sets border width
        /// </summary>
        public int BorderThickness
        {
            get { return _borderWidth; }
            set
            {
                _borderWidth = value;
                // Values below 1 are stored as 1.
                if (_borderWidth < 1)
                {
                    _borderWidth = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset of the magnifier
        /// </summary>
        public int MagnifierOffset
        {
            get { return _magnifierOffset; }
            set
            {
                _magnifierOffset = value;
                // Negative values are stored as 0, which puts the magnifier right against the
                // pointer.
                if (_magnifierOffset <= 0)
                {
                    _magnifierOffset = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets  the size of the magnifier
        /// </summary>
        public Size MagnifierSize
        {
            get { return _ucImageMagnifier.Size; }
            set
            {
                _ucImageMagnifier.Size = value;
                // Keep this call right after the resize so the control's data matches the new
                // size.
                _ucImageMagnifier.UpdateDataForCurrentSize();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the magnifier stays  after switched to other image box
        /// </summary>
        public bool MagnifierStayAfterSwitchPosition
        {
            get { return _magnifierStayAfterSwitchPosition; }
            set { _magnifierStayAfterSwitchPosition = value; }
        }
        #endregion Properties

        #region calculation

        /// <summary>
        /// Calcualte the drawing position given the mouse's position (mouse position include the two test case)
        ///       
        /// test case 1:
        ///     ---------      one time from box A to B      -------
        ///     |         |            --------->>>         |      |
        ///     |    A    |                                 |   B  |
        ///     |         |          <<<---------           |      |
        ///     ---------              one time from B to A   -------
        ///     
        /// test case 2:          two loop: (but we just update one time, no need to change loop)
        ///     -----------           ------>>>       -----------
        ///     |         |           ------>>>       |         |
        ///     |    A    |           ------>>>       |    B    |
        ///     |         |           ------>>>       |         |
        ///     |         |           ------>>>       |         |
        ///     |         |           ------>>>       |         |
        ///     -----------           ------>>>       -----------
        /// 
        /// </summary>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <param name="xMouse"></param>
        /// <param name="yMouse"></param>
        /// <returns></returns>
        private Point CalcDrawingPositionWithStayOn(int screenWidth, int screenHeight, int xMouse, int yMouse)
        {
            // Example with width 150, offset 40 and screen width 1000: mouse x 850 needs 1040 >
            // 1000, so the magnifier goes left at x 660. It then stays left until mouse x drops
            // below 190, so it does not flip back and forth near an edge.
            int xCorner;
            int yCorner = yMouse - _ucImageMagnifier.Height / 2;

            // calculate the x position
            ControlPanelPositionType originalPos = _magnifierPosition;
            if (ControlPanelPositionType.Left == originalPos)
            {
                // check if don't have space to show the magnifier in the left. 
                // if don't have space, will switch to the right side. so the drawing position will change.
                if ((xMouse - _magnifierOffset - _ucImageMagnifier.Width) >= 0) // we have enough space to show
                {
                    xCorner = xMouse - _magnifierOffset - _ucImageMagnifier.Width;
                }
                else // don't have enough space. switch to the right side
                {
                    xCorner = xMouse + _magnifierOffset;
                    _magnifierPosition = ControlPanelPositionType.Right;
                }
            }
            else
            {
                if ((xMouse + _magnifierOffset + _ucImageMagnifier.Width) <= screenWidth) // we have enough space to show
                {
                    xCorner = xMouse + _magnifierOffset;
                }
                else  // don't have enough space. switch to the left side
                {
                    xCorner = xMouse - _magnifierOffset - _ucImageMagnifier.Width;
                    _magnifierPosition = ControlPanelPositionType.Left;
                }
            }

            // check the y position
            if (yCorner < 0)
            {
                yCorner = 0;
            }
            else if ((yCorner + _ucImageMagnifier.Height) > screenHeight)
            {
                yCorner = screenHeight - _ucImageMagnifier.Height;
            }

            return new Point(xCorner, yCorner);
        }

        /// <summary>
        /// The right side is always preferred when it fits; the recorded side only keeps state
        /// current if stay mode is switched on later.
        /// </summary>
        private Point CalcDrawingPositionWithoutStayOn(int screenWidth, int screenHeight, int xMouse, int yMouse)
        {
            int xCorner;
            // calculate the x position
            if ((xMouse + _magnifierOffset + _ucImageMagnifier.Width) <= screenWidth) // we have enough space to show
            {
                xCorner = xMouse + _magnifierOffset;
                _magnifierPosition = ControlPanelPositionType.Right;
            }
            else  // don't have enough space. switch to the left side
            {
                xCorner = xMouse - _magnifierOffset - _ucImageMagnifier.Width;
                _magnifierPosition = ControlPanelPositionType.Left;
            }

            // check the y position
            int yCorner = yMouse - _ucImageMagnifier.Height / 2;
            if (yCorner < 0)
            {
                yCorner = 0;
            }
            else if ((yCorner + _ucImageMagnifier.Height) > screenHeight)
            {
                yCorner = screenHeight - _ucImageMagnifier.Height;
            }

            return new Point(xCorner, yCorner);
        }

        /// <summary>
        /// Calcualte the drawing position given the mouse's position
        /// </summary>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <param name="xMouse"></param>
        /// <param name="yMouse"></param>
        /// <returns></returns>
        private Point CalcDrawingPosition(int screenWidth, int screenHeight, int xMouse, int yMouse)
        {
            // Stay mode flips only when the current side has no room; the other mode goes back to
            // the right whenever it fits.
            if (_magnifierStayAfterSwitchPosition)
            {
                return CalcDrawingPositionWithStayOn(screenWidth, screenHeight, xMouse, yMouse);
            }
            else
            {
                return CalcDrawingPositionWithoutStayOn(screenWidth, screenHeight, xMouse, yMouse);
            }
        }

        #endregion calculation

        /// <summary>
        /// Each wheel event changes the zoom by 2, whatever the size of Delta; a Delta of 0 counts
        /// as zooming out.
        /// </summary>
        public virtual void OnMouseWheel(object sender, MouseEventArgs e)
        {
            int pixelSize = _screenOperationSettings.PixelZoomSize;
            if (e.Delta > 0)
            {
                pixelSize += 2;
            }
            else
            {
                pixelSize -= 2;
            }

            // Both the shared settings and the control are updated so they agree, and a controller
            // built later from the same settings starts at this zoom.
            _screenOperationSettings.PixelZoomSize = pixelSize;
            _ucImageMagnifier.PixelSize = pixelSize;
        }
    }
}
