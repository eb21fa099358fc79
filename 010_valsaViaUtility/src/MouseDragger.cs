/*
 * Forwards mouse events from one WinForms control to an IDragHost and decides for each event
 * whether it belongs to a drag or to plain mouse handling. Init stores the control and host and
 * resets state, and setting Enabled to true then subscribes to that control's MouseDown, MouseMove
 * and MouseUp, so Init must come first. A left-button press that the host accepts in CanDragStart
 * starts a drag through the inherited StartDrag. After that, moves go to DragMove and the host's
 * OnDragMove, and the release goes to EndDrag and AfterDragFinish. Exceptions in the handlers are
 * logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class MouseDragger : DragFeedBack
    {
        private IDragHost _dragHost;
        private bool _enabled;
        private int _xCurMousePosition;
        private int _yCurMousePosition;

        #region IControlDragger Members

        public void Init(Control ctrl, IDragHost dragHost)
        {
            // -1 is what CurrentMousePositionX and CurrentMousePositionY report until the first
            // mouse event after Init.
            _xCurMousePosition = -1;
            _yCurMousePosition = -1;
            _ctrl = ctrl;
            _dragHost = dragHost;

            _isDragging = false;
        }

        public void CancelDragging()
        {
            // Only clears the flag and does not call EndDrag, so later moves go to the host's
            // OnMouseMove and the next release goes to its OnMouseUp.
            _isDragging = false;
        }

        #endregion

        #region private methods

        void HookupEventHandlers()
        {
            // If Init gave no control, nothing is subscribed, and because Enabled is then already
            // true, setting it true again will not retry.
            if (_ctrl != null)
            {
                _ctrl.MouseDown += OnMouseDown;
                _ctrl.MouseMove += OnMouseMove;
                _ctrl.MouseUp += OnMouseUp;
            }
        }

        void UnhookEventHandlers()
        {
            if (_ctrl != null)
            {
                _ctrl.MouseDown -= OnMouseDown;
                _ctrl.MouseMove -= OnMouseMove;
                _ctrl.MouseUp -= OnMouseUp;
            }
        }
        #endregion

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                // Acting only on a real change keeps the handlers from being attached twice or
                // removed when they were never attached.
                if (_enabled != value)
                {
                    _enabled = value;
                    if (_enabled)
                    {
                        HookupEventHandlers();
                    }
                    else
                    {
                        UnhookEventHandlers();
                    }
                }
            }
        }

        #region event proc

        public int CurrentMousePositionX
        {
            get { return _xCurMousePosition; }
        }

        public int CurrentMousePositionY
        {
            get { return _yCurMousePosition; }
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                _xCurMousePosition = e.X;
                _yCurMousePosition = e.Y;

                // _isDragging and _ctrl are inherited from DragFeedBack, and the flag decides
                // whether this move is part of a drag.
                if (_isDragging)
                {
                    DragMove(e.Button, e.X, e.Y);
                    if (_dragHost != null)
                    {
                        _dragHost.OnDragMove(e.X, e.Y);
                    }
                }
                else
                {
                    if (_dragHost != null)
                    {
                        _dragHost.OnMouseMove(e.X, e.Y);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        void OnMouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                _xCurMousePosition = e.X;
                _yCurMousePosition = e.Y;

                if (_isDragging)
                {
                    // EndDrag fills these offsets, but they are not used here.
                    int xOffset = 0;
                    int yOffset = 0;
                    EndDrag(e.Button, e.X, e.Y, ref xOffset, ref yOffset);
                    _dragHost.AfterDragFinish(e.X, e.Y);
                }
                else
                {
                    _dragHost.OnMouseUp(e.Button, e.X, e.Y);
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        void OnMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                _xCurMousePosition = e.X;
                _yCurMousePosition = e.Y;
                if (_dragHost == null)
                {
                    return;
                }

                // Only the left button can start a drag, and the right button is forwarded only
                // when the host accepts it; any other button just updates the stored position.
                if (MouseButtons.Left == e.Button)
                {
                    if (_dragHost.CanDragStart(e.X, e.Y))
                    {
                        _dragHost.BeforeDragStart(e.X, e.Y);
                        StartDrag(e.Button, e.X, e.Y);
                    }
                    else
                    {
                        _dragHost.OnMouseDown(e.X, e.Y);
                    }

                }
                else if (MouseButtons.Right == e.Button && _dragHost.CanHandleMouseRightButton())
                {
                    _dragHost.OnMouseDown(MouseButtons.Right, e.X, e.Y);
                }
            }
            catch (System.Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        #endregion
    }
}
