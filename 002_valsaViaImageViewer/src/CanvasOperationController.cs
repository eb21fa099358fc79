/*
 * Keeps one canvas operation for each of two toolbar actions, zoom and pan, and switches which one
 * is active when the toolbar selection changes. Both operations are built in the constructor
 * against the same picture box and canvas control, and are stored by ImageActionType. The Toolbar
 * setter hooks the selection event, and its handler disables the previous operation and enables
 * the new one. Cursor choice, overlay drawing and cancelling are forwarded to the operation for
 * the current action, and do nothing when no operation is registered for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
	public class CanvasOperationController
	{
        private Dictionary<ImageActionType, ICanvasOperation> _imageOperations;
        private IToolBoxManager _toolbar = null;
        /// <summary>
        /// -1 marks that no action is selected yet; it has no dictionary entry, so lookups for it
        /// return null.
        /// </summary>
        private ImageActionType _currentOperation = (ImageActionType)(-1);
        private CursorController _cursorController;

		public CanvasOperationController(CursorController cursorController, IPicBox picBox, Control imgCanvasControl)
        {
            _cursorController = cursorController;
            _imageOperations = new Dictionary<ImageActionType, ICanvasOperation>();

            ImageZoomController zoomController = new ImageZoomController(cursorController, picBox, imgCanvasControl);
            _imageOperations.Add(ImageActionType.ImageZoom, zoomController);
            
            ICanvasOperation panController = new ImagePanOperation(cursorController, picBox, imgCanvasControl);
            _imageOperations.Add(ImageActionType.ImagePan, panController);
		}

        public IToolBoxManager Toolbar
        {
            set
            {
                // value must not be null, because the event is subscribed on it at once.
                _toolbar = value;
                _toolbar.SelectedButtonChanged += new SelectedButtonChangedEventHandler(OnToolbar_SelectedButtonChanged);
            }
        }

        #region instance fields

        public ImageActionType CurrentOperation
        {
            get
            {
                return _currentOperation;
            }
        }

        /// <summary>
        /// Is in image only viewing operation like image zoom, scroll
        /// </summary>
        public bool IsInViewingOperation
        {
            get
            {
                bool result = false;
                // Only the zoom and pan actions count; any other value, including -1, gives false.
                switch(_currentOperation)
                {
                    case ImageActionType.ImageZoom:
                    case ImageActionType.ImagePan:
                        result = true;
                        break;
                    default:
                        break;
                }
                return result;
            }
        }
        #endregion

        #region instance methods

        public Cursor DeterminCurrentCursor()
        {
            // Returns null when the current action has no operation, which leaves the cursor
            // choice to the caller.
            Cursor res = null;
            ICanvasOperation oper = GetOperation(_currentOperation);
            if (oper != null)
            {
                res = oper.GetSuggestedCursor();
            }
            return res;
        }

        public void Draw(Graphics g)
        {
            if (_currentOperation == (ImageActionType)(-1))
            {
                return;
            }
            ICanvasOperation oper = GetOperation(_currentOperation);
            if (oper != null)
            {
                oper.Draw(g);
            }
        }

        public void CancelImageViewingOperation()
        {
            // This cancels the operation but leaves CurrentOperation unchanged.
            ICanvasOperation oper = GetOperation(CurrentOperation);
            if (oper != null)
            {
                oper.Cancel();
            }
        }
        #endregion

        #region private operations

        private ICanvasOperation GetOperation(ImageActionType actionType)
        {
            if (_imageOperations.ContainsKey(actionType))
            {
                return _imageOperations[actionType];
            }
            return null;
        }
        #endregion

        #region event handlers

        private void OnToolbar_SelectedButtonChanged(object sender, SelectedButtonChangedEventArgs e)
        {
            try
            {
                if (e.CurrentAction == _currentOperation)
                {
                    return;
                }
                // Both lookups happen before _currentOperation is overwritten, so the previous
                // operation can still be found and disabled; picking an action that has no
                // operation just disables the old one.
                ICanvasOperation prevOper = GetOperation(_currentOperation);
                ICanvasOperation currentOper = GetOperation(e.CurrentAction);
                _currentOperation = e.CurrentAction;
                if (prevOper != null)
                {
                    prevOper.Enabled = false;
                }
                if (currentOper != null)
                {
                    currentOper.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                // Errors are reported through LogHelper instead of being thrown back into the
                // toolbar event.
                LogHelper.ShowError(ex);
            }
        }
        #endregion
	}
}
