/*
 * Implements zooming as a canvas operation driven by a MouseDragger attached to the canvas, which
 * calls back into the IDragHost methods here. A left-button drag records a start point, grows a
 * rubber-band box on each move and, on finish, zooms to that box, or zooms in one step if the box
 * is empty. A right-button press marks zoom-out, and the zoom happens on right release. _zoomType
 * carries this state between callbacks, chooses the cursor and whether the box is drawn, and is
 * reset to -1 after a finished drag, a right release or Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Image zoom controller.
    /// Down mouse left to zoom in, draw zoom box by mouse drag and zoom to the zoom box by releasing it,
    /// press down mouse right button zoom out.
    /// </summary>
    internal class ImageZoomController: IDragHost, ICanvasOperation
    {
        private MouseDragger _dragger;
        private IPicBox _picBox;
        private CursorController _cursorController;

        private int _xStart;
        private int _yStart;
        /// <summary>
        /// The current zoom box in canvas coordinates; an empty rectangle means there is no box.
        /// </summary>
        private Rectangle _rZoomBox = new Rectangle();
        private DashBoxDrawer _boxDrawer = new DashBoxDrawer();

        /// <summary>
        /// -1 means idle, with no gesture under way; GetSuggestedCursor maps it to the plain zoom
        /// cursor.
        /// </summary>
        private ZoomOperationType _zoomType = (ZoomOperationType)(-1);

        public ImageZoomController(CursorController cursorController, IPicBox picBox, Control imgCanvasControl)
        {
            _dragger = new MouseDragger();
            _dragger.Init(imgCanvasControl, this);
            _cursorController = cursorController;
            _picBox = picBox;
        }

        #region IDrag member

        public bool CanHandleMouseRightButton()
        {
            return true;
        }

        public bool CanDragStart(int x, int y)
        {
            // Negative coordinates are rejected; otherwise the point becomes the fixed corner of
            // the zoom box.
            if (x < 0 || y < 0)
            {
                return false;
            }
            _xStart = x;
            _yStart = y;
            return true;
        }

        public void OnMouseMove(int x, int y)
        {
        }

        public void OnMouseDown(int x, int y)
        {
        }

        public void OnMouseDown(MouseButtons button, int x, int y)
        {
            switch(button)
            {
                case MouseButtons.Left:
                    _zoomType = ZoomOperationType.ZoomIn;
                    break;
                case MouseButtons.Right:
                    _zoomType = ZoomOperationType.ZoomOut;
                    break;
            }
            // Refreshes the cursor so it matches the new zoom type at once.
            _picBox.UpdateCursor();
        }

        public void OnMouseUp(MouseButtons button, int x, int y)
        {
            // Only a right release acts here; left-button zooms are finished in AfterDragFinish.
            if (button == MouseButtons.Right)
            {
                try
                {
                    // If the type is ZoomIn because a left gesture is under way, nothing zooms,
                    // but the finally block still resets the state.
                    switch (_zoomType)
                    {
                        case ZoomOperationType.ZoomIn:
                            break;
                        case ZoomOperationType.ZoomOut:
                            _picBox.ZoomOut();
                            break;
                    }
                }
                finally
                {
                    // This runs even if ZoomOut throws, so the controller never stays stuck in
                    // zoom-out.
                    _zoomType = (ZoomOperationType)(-1);
                    _picBox.UpdateCursor();
                }
            }
        }

        public void OnDragMove(int x, int y)
        {
            // Moves during a right-button gesture leave the box unchanged.
            if (_zoomType != ZoomOperationType.ZoomIn)
            {
                return;
            }
            UpdateZoomBox(x, y);
            // Repaints so that Draw shows the updated box.
            _picBox.RefreshImage();
        }

        public void BeforeDragStart(int x, int y)
        {
            _zoomType = ZoomOperationType.ZoomIn;
            _picBox.UpdateCursor();
        }

        public void AfterDragFinish(int x, int y)
        {
            // A click without movement leaves the width or height at zero, so it zooms in by one
            // step instead.
            if (_rZoomBox.Width > 0 && _rZoomBox.Height > 0)
            {
                _picBox.ZoomToRectangle(_rZoomBox);
			}
			else
			{
                _picBox.ZoomIn();
            }
            // Resets the state so the next gesture starts without a stale box.
            _rZoomBox = new Rectangle();
            _zoomType = (ZoomOperationType)(-1);
        }
        #endregion

        #region instance fields

        public ZoomOperationType ZoomType
        {
            get
            {
                return this._zoomType;
            }
            set
            {
                this._zoomType = value;
            }
        }
        #endregion

        #region private operations

        private void DrawZoomBox(Graphics g)
        {
            if (_zoomType != ZoomOperationType.ZoomIn)
            {
                return;
            }
            _boxDrawer.DrawBox(g, _rZoomBox);
        }
		
        private void UpdateZoomBox(int xCurrent, int yCurrent)
        {
            // Normalises the box so a drag in any direction gives a positive size; for example,
            // start (50, 40) and current (20, 100) give X 20, Y 40, width 30, height 60.
            _rZoomBox.X = Math.Min(xCurrent, _xStart);
            _rZoomBox.Y = Math.Min(yCurrent, _yStart);
            _rZoomBox.Width = Math.Abs(xCurrent - _xStart);
            _rZoomBox.Height = Math.Abs(yCurrent - _yStart);
        }
        #endregion

        #region fold interface operations

        public Cursor GetSuggestedCursor()
        {
            // Falls back to the default cursor when there is no cursor controller or the type is
            // unknown.
            Cursor res = Cursors.Default;
            if (_cursorController != null)
            {
                switch (_zoomType)
                {
                    case ZoomOperationType.ZoomIn:
                        res = _cursorController.GetCursor(CursorType.ZoomIn);
                        break;
                    case ZoomOperationType.ZoomOut:
                        res = _cursorController.GetCursor(CursorType.ZoomOut);
                        break;
                    case (ZoomOperationType)(-1):
                        res = _cursorController.GetCursor(CursorType.Zoom);
                        break;
                }
            }
            return res;
        }

        public void Draw(Graphics g)
        {
            // The box is drawn only while a left drag is in progress.
            if (_dragger.IsDragging)
            {
                if (_zoomType == ZoomOperationType.ZoomIn)
                {
                    DrawZoomBox(g);
                }
            }
        }

        public bool Enabled
        {
            get
            {
                // The enabled state is stored on the dragger, not in this class.
                return _dragger.Enabled;
            }
            set
            {
                _dragger.Enabled = value;
            }
        }

        public void Cancel()
        {
            // Disables the operation first, then clears the state and stops any drag still
            // running.
            Enabled = false;
            this._zoomType = (ZoomOperationType)(-1);
            _rZoomBox = new Rectangle();
            if (_dragger.IsDragging)
            {
                _dragger.CancelDragging();
            }
        }
        #endregion
    }
}
