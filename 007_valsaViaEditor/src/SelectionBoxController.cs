/*
 * Tracks a rubber-band selection drag in both view and image coordinates, draws the band while
 * dragging, and reports the finished box. StartDragging sets the origin and current corners, and
 * DragMove updates the current corner on left-button moves. FinishDragging ends the drag and
 * raises AfterCreateSelectionBox with the image-space rectangle if the view point moved. Draw uses
 * the view-space corners and can label the box with its image-space size in pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class SelectionBoxController
    {
        #region events
        /// <summary>
        /// Raised only from FinishDragging, with a rectangle built from the image-space corners.
        /// </summary>
        public AfterCreateSectionBoxEventHandler AfterCreateSelectionBox;
        #endregion

        #region constructor

        public SelectionBoxController(IImageSpaceConverter imageSpaceConverter)
        {
            _imageSpaceConverter = imageSpaceConverter;
            _crSelectionRectFrame1 = Constants.DefaultSelectionRectFrameColor;
            _crSelectionRectFrame2 = Color.Yellow;
            _crSelectionRect = Constants.DefaultSelectionRectColor;
            _frameDrawer = new DashBoxDrawer();
            _infoBoxDrawer = new InfoBoxDrawer();
            // Sets up the info box for placement at the box bottom, where ShowBoxSize anchors its
            // label.
            InfoBoxDrawer.ConfigDrawerAtBoxBottom(_infoBoxDrawer);
        }

        #endregion

        #region public function
        public void Draw(Graphics g, bool showBoxSize = false)
        {
            // Nothing is drawn unless a drag is in progress.
            if (_isDragging)
            {
                RectangleF _rOriginal = UtilGraphic.ConstructRectangle(
                    _xViewOrg,
                    _yViewOrg,
                    _xViewCur,
                    _yViewCur);

                //use whole area within rectange including the area just at edge
                UtilDrawing.FillRectangle(g, _rOriginal, _crSelectionRect);
                // When true, the DashBoxDrawer draws the frame; otherwise a one-pixel frame is
                // drawn in the first frame color.
                if (_isSolidLine)
                {
                    _frameDrawer.DrawBox(g, _rOriginal);
                }
                else
                {
                    UtilDrawing.DrawRectangleFrame(g, _rOriginal, _crSelectionRectFrame1, 1);
                }

                if (showBoxSize)
                {
                    ShowBoxSize(g, _rOriginal);
                }
            }
        }

        public void StartDragging(float xImage, float yImage, float xView, float yView)
        {
            _isDragging = true;

            _xViewOrg = xView;
            _yViewOrg = yView;
            _xViewCur = xView;
            _yViewCur = yView;

            _xImageOrg = xImage;
            _yImageOrg = yImage;
            _xImageCur = xImage;
            _yImageCur = yImage;
        }

        public bool DragMove(Keys keysPressed, MouseButtons btn, float xImage, float yImage, float xView, float yView)
        {
            // Moves are ignored when no drag is active or the button is not exactly Left; true
            // means the corner was updated.
            if (!_isDragging)
            {
                return false;
            }
            if (btn != MouseButtons.Left)
            {
                return false;
            }

            _xViewCur = xView;
            _yViewCur = yView;

            _xImageCur = xImage;
            _yImageCur = yImage;

            return true;
        }

        public void CancelDragging()
        {
            _isDragging = false;
        }

        public void FinishDragging(float xImage, float yImage, float xView, float yView)
        {
            _xViewCur = xView;
            _yViewCur = yView;

            _xImageCur = xImage;
            _yImageCur = yImage;

            _isDragging = false;

            // A click without movement ends the drag without an event: a drag from (5,5) back to
            // (5,5) raises nothing.
            if (_xViewCur != _xViewOrg || _yViewCur != _yViewOrg)
            {
                FireEvent_AfterCreateSelectionBox();
            }
        }
        #endregion
        #region properties

        public bool IsDragging
        {
            get
            {
                return _isDragging;
            }
        }

        private Color _crSelectionRectFrame1;
        private Color _crSelectionRectFrame2;
        private Color _crSelectionRect;

        public Color SelectionBoxFrameColor1
        {
            get { return _crSelectionRectFrame1; }
            // Frame color setters also push the value to the frame drawer; SelectionBoxColor
            // affects only the fill.
            set
            {
                _crSelectionRectFrame1 = value;
                _frameDrawer.Color1 = value;
            }
        }

        public Color SelectionBoxFrameColor2
        {
            get { return _crSelectionRectFrame2; }
            set
            {
                _crSelectionRectFrame2 = value;
                _frameDrawer.Color2 = value;
            }
        }

        public Color SelectionBoxColor
        {
            get { return _crSelectionRect; }
            set { _crSelectionRect = value; }
        }

        public bool UseSolidLienForFrame
        {
            get { return _isSolidLine; }
            set { _isSolidLine = value; }
        }

        #endregion

        #region pirvate functions
        private void FireEvent_AfterCreateSelectionBox()
        {
            if (AfterCreateSelectionBox != null)
            {
                AfterCreateSelectionBoxEventArgs ev = new AfterCreateSelectionBoxEventArgs(
                    UtilGraphic.ConstructRectangle(_xImageOrg, _yImageOrg, _xImageCur, _yImageCur));
                if (AfterCreateSelectionBox != null)
                {
                    AfterCreateSelectionBox(this, ev);
                }
            }
        }

        private void ShowBoxSize(Graphics g, RectangleF box)
        {
            string strSizePrompt = this.ConstructBoxSizeText();

            // The label sits at the bottom center of the view-space box, with the whole view area
            // passed as its bounds.
            Rectangle clientRect = new Rectangle(0, 0, _imageSpaceConverter.ViewWidth, _imageSpaceConverter.ViewHeight);

            float xText = box.X + box.Width / 2;
            float yText = box.Bottom;
            _infoBoxDrawer.ShowInfoAt(g, clientRect, (int)xText, (int)yText, strSizePrompt);
        }

        private String ConstructBoxSizeText()
        {
            // Absolute image-space differences give a positive size for a drag in any direction,
            // rounded half up: a width of 12.5 becomes 13 and 12.4 becomes 12.
            float xSize = _xImageCur - _xImageOrg;
            float ySize = _yImageCur - _yImageOrg;

            if (xSize < 0)
            {
                xSize = -xSize;
            }

            if (ySize < 0)
            {
                ySize = -ySize;
            }

            return UtilFormatedText.SizeToString((int)(xSize + 0.5), (int)(ySize + 0.5), "px");

        }
        #endregion pirvate functions

        #region fields
        private InfoBoxDrawer _infoBoxDrawer;

        /// <summary>
        /// View corners drive drawing, while image corners drive the event rectangle and the size
        /// text; each drag method sets both pairs together.
        /// </summary>
        private float _xViewOrg;
        private float _yViewOrg;
        private float _xViewCur;
        private float _yViewCur;

        private float _xImageOrg;
        private float _yImageOrg;
        private float _xImageCur;
        private float _yImageCur;


        private bool _isDragging;
        private bool _isSolidLine=true;

        private DashBoxDrawer _frameDrawer;

        private IImageSpaceConverter _imageSpaceConverter;
        #endregion fields
    }
}
