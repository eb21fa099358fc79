/*
 * Tracks one mouse drag in image coordinates. It keeps the start, previous and current points, and
 * whether the drag moves the whole shape or one control point. A caller sets a shape editor and
 * calls Init with the view size before StartDrag. It then calls DragMove on each mouse move and
 * EndDrag to get the total delta. StartDrag and EndDrag clamp the point to the image area visible
 * in the view. With Shift held, a whole-shape move is locked to its dominant axis, and a
 * control-point move is handed to the shape editor to constrain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    public class DragShape
    {
        /// <summary>
        /// Start point fixed by StartDrag; every delta, including the one EndDrag returns, is
        /// measured from it rather than from the previous point.
        /// </summary>
        private float _xStart,_yStart;
        /// <summary>
        /// Point from the previous DragMove, compared with the current one to tell whether the last
        /// move changed anything.
        /// </summary>
        private float _xOld, _yOld;
        private float _xCur, _yCur;
        /// <summary>
        /// View size in view units; ConstructConstraintArea maps it into image space on every
        /// clamp, so zoom or scroll changes are picked up.
        /// </summary>
        private SizeF _szView;

        private DragOperation _dragOperation;

        private IPicBox _picBox;
        private IShapeEditor _shapeEditor;

        /// <summary>
        /// The shape editor starts unset; StartDrag reads its current control point, so
        /// SetShapeEditor must be called before a drag begins.
        /// </summary>
        public DragShape(IPicBox picBox)
        {
            _dragOperation = DragOperation.None;
            _picBox = picBox;
        }

        /// <summary>
        /// Also ends any drag in progress, since the operation goes back to None.
        /// </summary>
        public void Init(SizeF constrainSize)
        {
            _szView = constrainSize;
            _dragOperation = DragOperation.None;
        }

        /// <summary>
        /// All three points start equal, so the deltas are zero and IsMoved is false until a move
        /// changes the point. The mode is MoveControlPoint when the editor has a current control
        /// point, else MoveWhole.
        /// </summary>
        public virtual void StartDrag(float x,float y)
        {
            ControlPoint controlPoint=_shapeEditor.CurrentControlPoint;

            ConstrainXY(ref x,ref y);
            _xStart = x;
            _yStart = y;
            _xOld = x;
            _yOld = y;
            _xCur = x;
            _yCur = y;
            
            if(controlPoint!=null)
            {
                //edit Control Point
                _dragOperation = DragOperation.MoveControlPoint;
            }
            else
            {
                //edit whole shape
                _dragOperation= DragOperation.MoveWhole;
            }
        }

        /// <summary>
        /// Returns the delta from the start point after clamping and the optional Shift constraint.
        /// For example, a whole-shape drag from (10,10) ending at (25,14) with Shift gives (25,10)
        /// and a delta of (15,0). The operation is reported and then reset, so IsDragging is false
        /// afterwards.
        /// </summary>
        public virtual void EndDrag(Keys keysPressed,float x, float y, out float xDelta, out float yDelta, out DragOperation dragOperation)
        {
            ConstrainXY(ref x,ref y);
            
            // if shift key is pressed, normalize the mouse positions.
            if (UtilKeyboard.IsShiftKeyPressed(keysPressed))
            {
                // The flag tells the shape editor whether the constrained mode is active for this
                // point.
                _shapeEditor.InNormalization = true;
                NormalizeMove(ref x, ref y);
            }
            else
            {
                _shapeEditor.InNormalization = false;
            }

            _xCur = x;
            _yCur = y;

            xDelta = x - _xStart;
            yDelta = y - _yStart;

            dragOperation = _dragOperation;

            _dragOperation = DragOperation.None;
        }

        /// <summary>
        /// Returns false with no active drag or for any button but the left; otherwise true only
        /// when the point differs from the previous one. Unlike StartDrag and EndDrag, the point is
        /// not clamped here.
        /// </summary>
        public virtual bool DragMove(Keys keysPressed,MouseButtons btn, float x, float y)
        {
            if (_dragOperation == DragOperation.None)
            {
                return false;
            }
            if(btn!=MouseButtons.Left)
            {
                return false;
            }
            
            // if shift key is pressed, normalize the mouse positions.
            if (UtilKeyboard.IsShiftKeyPressed(keysPressed))
            {
                _shapeEditor.InNormalization = true;
                NormalizeMove(ref x, ref y);
            }
            else
            {
                _shapeEditor.InNormalization = false;
            }

            // The current point becomes the previous one before the new point is stored, which is
            // what IsMoved compares.
            _xOld = _xCur;
            _yOld = _yCur;
            _xCur = x;
            _yCur = y;

            return _xOld != _xCur || _yOld != _yCur;
        }

        public DragOperation DragOperation
        {
            get { return _dragOperation; }
        }

        public bool IsDragging
        {
            get { return _dragOperation != DragOperation.None; }
        }

        /// <summary>
        /// Uses the same previous-versus-current test that DragMove returns, and is false whenever
        /// no drag is active.
        /// </summary>
        public bool IsMoved
        {
            get
            {
                if (!IsDragging)
                    return false;
                if (_xCur == _xOld && _yCur == _yOld)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Both deltas are measured from the start point, so they are cumulative over the whole
        /// drag.
        /// </summary>
        public float DeltaX { get { return _xCur - _xStart; } }
        public float DeltaY { get { return _yCur - _yStart; } }
        public float StartX { get { return _xStart; } }
        public float StartY { get { return _yStart; } }
        public float CurrentX { get { return _xCur; } }
        public float CurrentY { get { return _yCur; } }

        public void SetShapeEditor(IShapeEditor shapeEditor)
        {
            _shapeEditor = shapeEditor;
        }

        public void ClearShapeEditor()
        {
            _shapeEditor = null;
        }

        /// <summary>
        /// Drops only the operation; the stored points are left as they were.
        /// </summary>
        public void Cancel()
        {
            _dragOperation = DragOperation.None;
        }
        /// <summary>
        /// Each coordinate is clamped on its own; with an area spanning x 0..200, x = -5 becomes 0
        /// and x = 250 becomes 200.
        /// </summary>
        private void ConstrainXY(ref float x, ref float y)
        {
            RectangleF rect = ConstructConstraintArea();
            if (x <= rect.Left)
            {
                x = rect.Left;
            }
            if (x >= rect.Right)
            {
                x = rect.Right;
            }
            if (y <= rect.Top)
            {
                y = rect.Top;
            }
            if (y >= rect.Bottom)
            {
                y = rect.Bottom;
            }
        }

        #region Snap the control point/Move shape Horizontally/Vertically

        /// <summary>
        /// A whole-shape move can always be constrained, a control-point move only if the editor
        /// says its current point can be, and no operation never can.
        /// </summary>
        private bool IsInNormalization()
        {
            UtilKeyboard.IsShiftKeyPressed();

            bool inNormalization=false;
            switch (_dragOperation)
            {
                case DragOperation.MoveWhole:
                    inNormalization = true;
                    break;
                case DragOperation.MoveControlPoint:
                    inNormalization = _shapeEditor.IsCurrentControlPointNormalizable();
                    break;
            }

            return inNormalization;
        }

        private void NormalizeMove(ref float x, ref float y)
        {
            if (!IsInNormalization())
            {
                return;
            }
            switch (_dragOperation)
            {
                case DragOperation.MoveWhole:
                    ConstrainShapeMovement(ref x, ref y);
                    break;
                case DragOperation.MoveControlPoint:
                    // The editor receives the raw point and writes the constrained point back into
                    // x and y.
                    _shapeEditor.ConstrainCurrentControlPoint(x, y, out x, out y);
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Maps the view's top-left corner and its far corner into image space, so the rectangle is
        /// the part of the image currently visible.
        /// </summary>
        private RectangleF ConstructConstraintArea()
        {
            float xLeft, yTop;
            _picBox.FromViewToImage(0, 0, out xLeft, out yTop);

            float xRight, yBottom;
            _picBox.FromViewToImage(_szView.Width, _szView.Height, out xRight, out yBottom);
            return new RectangleF(xLeft, yTop, xRight - xLeft, yBottom - yTop);
        }

        /// <summary>
        /// Keeps only the larger component of the move from the start point. From (10,10), the
        /// point (25,14) becomes (25,10). The point (13,13) becomes (10,13), because on a tie the x
        /// movement is dropped.
        /// </summary>
        private void ConstrainShapeMovement(ref float x, ref float y)
        {
            float xDelta = x - _xStart;
            float yDelta = y - _yStart;
            if (Math.Abs(xDelta) > Math.Abs(yDelta))
            {
                yDelta = 0;
            }
            else
            {
                xDelta = 0;
            }

            x = _xStart + xDelta;
            y = _yStart + yDelta;
        }

    }
}
