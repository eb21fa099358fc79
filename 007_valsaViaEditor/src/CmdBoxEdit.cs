/*
 * Lets the user resize or move a rectangular box by dragging one of its eight handles or its
 * frame. BoxEditor keeps two copies of the box: the original, which only the BoxRectangle setter
 * changes, and the current one, which drags update. A drag begins with StartEditAt, which
 * hit-tests the press point and records in a BoxEditOperation which handle or the frame was hit.
 * Each later MoveBy passes the total offset since the press, and GetWouldBeBoxAfterMoveBy applies
 * that offset to the original box, not the current one. Handle positions are rebuilt from the
 * current box after every change, so hit tests follow the box.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Records what a drag started on: a handle type, whether the frame was hit, or neither. It
    /// does no geometry itself.
    /// </summary>
    internal class BoxEditOperation
    {
        private ControlPointType _typeControlPoint;
        private bool _isOnFrame;
        /// <summary>
        /// Holds the eight compass handle types as keys. Each key maps to itself and only the keys
        /// are read, so membership alone decides IsOnControlPoint.
        /// </summary>
        private Dictionary<ControlPointType, ControlPointType> _vSupportedControlPoints;

        public BoxEditOperation()
        {
            // None is not a key in the set below, so a fresh operation is not in progress until
            // SetOperation records a hit.
            this._typeControlPoint = ControlPointType.None;
            this._vSupportedControlPoints = new Dictionary<ControlPointType, ControlPointType>();
            _vSupportedControlPoints.Add(ControlPointType.W, ControlPointType.W);
            _vSupportedControlPoints.Add(ControlPointType.NW, ControlPointType.NW);
            _vSupportedControlPoints.Add(ControlPointType.N, ControlPointType.N);
            _vSupportedControlPoints.Add(ControlPointType.NE, ControlPointType.NE);
            _vSupportedControlPoints.Add(ControlPointType.E, ControlPointType.E);
            _vSupportedControlPoints.Add(ControlPointType.SE, ControlPointType.SE);
            _vSupportedControlPoints.Add(ControlPointType.S, ControlPointType.S);
            _vSupportedControlPoints.Add(ControlPointType.SW, ControlPointType.SW);
        }

        /// <summary>
        /// The two values are stored independently, so a press can be on a handle and on the frame
        /// at once. GetWouldBeBoxAfterMoveBy then gives the handle priority.
        /// </summary>
        public void SetOperation(ControlPointType type, bool isOnFrame)
        {
            this._typeControlPoint = type;
            this._isOnFrame = isOnFrame;
        }

        public void Clear()
        {
            this._typeControlPoint = ControlPointType.None;
            this._isOnFrame = false;
        }

        /// <summary>
        /// True only for the eight compass types added in the constructor; None or any other type
        /// gives false.
        /// </summary>
        public bool IsOnControlPoint
        {
            get
            {
                return this._vSupportedControlPoints.ContainsKey(this._typeControlPoint);
            }
        }

        public bool IsOnFrame
        {
            get
            {
                return this._isOnFrame;
            }
        }

        /// <summary>
        /// False after construction, after Clear, and after a press that hit neither a handle nor
        /// the frame. In that last case, moves leave the box unchanged.
        /// </summary>
        public bool IsInOperation
        {
            get
            {
                return this.IsOnControlPoint || this.IsOnFrame;
            }
        }

        public ControlPointType ControlPointType
        {
            get { return this._typeControlPoint; }
        }
    }

    public class BoxEditor
    {
        /// <summary>
        /// Frame colour used by Draw; it stays orange until changed through the Color property.
        /// </summary>
        private Color _crBox = Color.Orange;
        /// <summary>
        /// Box as it looks during a drag; MoveBy changes it and BoxRectangle returns it.
        /// </summary>
        private RectangleF _rectBoxCur;
        /// <summary>
        /// Box at the start of the drag. Only the BoxRectangle setter changes it, so every move
        /// offset is measured from this box.
        /// </summary>
        private RectangleF _rectBoxOrg;

        private SelectedShapeDrawHelper _drawHelper;
        private ControlPointManager _controlPointMng;

        private BoxEditOperation _editOperation;

        public BoxEditor()
        {
            this._rectBoxCur = new RectangleF();
            this._rectBoxOrg = new RectangleF();

            this._drawHelper = new SelectedShapeDrawHelper();
            this._controlPointMng = new ControlPointManager();
            this._editOperation = new BoxEditOperation();
        }

        /// <summary>
        /// Fills both outputs from the same point, so a caller can see a handle hit and a frame hit
        /// together. controlPoint is null when no handle lies within testBuffer.
        /// </summary>
        public void HitTest(float x, float y, float testBuffer, out ControlPoint controlPoint, out bool isOnFrame)
        {
            controlPoint = this.HitTestControlPoint(x, y, testBuffer);
            isOnFrame = HitTester.HitTestFrame(this._rectBoxCur, new PointF(x, y), testBuffer);
        }

        /// <summary>
        /// Draws the rectangle passed in rather than the stored box, so the caller can draw a
        /// would-be box during a drag.
        /// </summary>
        public void Draw(Graphics g, RectangleF r)
        {
            UtilDrawing.DrawRectangleFrame(g, r, this._crBox);
            this._drawHelper.DrawFrameControlPoints(g, r);
        }

        /// <summary>
        /// Must be called before MoveBy. A press that misses every handle records None, and if it
        /// also misses the frame the following moves change nothing.
        /// </summary>
        public void StartEditAt(float x, float y, float testBuffer)
        {
            ControlPoint ctlPoint;
            bool isOnFrame;
            this.HitTest(x, y, testBuffer, out ctlPoint, out isOnFrame);
            ControlPointType type = (null == ctlPoint) ? ControlPointType.None : ctlPoint.Type;
            this._editOperation.SetOperation(type, isOnFrame);
        }

        /// <summary>
        /// The deltas are totals since the press, not steps since the last call, because the new
        /// box is built from the original box. After updating the current box, the handles are
        /// rebuilt so the next hit test finds them at their new places.
        /// </summary>
        public void MoveBy(float xDelta, float yDelta)
        {
            this._rectBoxCur = this.GetWouldBeBoxAfterMoveBy(xDelta, yDelta);
            this._controlPointMng.SetFrameControlPoints(this._rectBoxCur);
        }

        /// <summary>
        /// Returns the result without storing it, so a caller can preview a move. North or west
        /// handles shift that edge and change the size by the opposite amount, which keeps the
        /// opposite edge fixed; east and south handles change only the size. Example: an original
        /// box with X=10, Y=20, W=100, H=50 dragged by NW with delta (5, -3) gives X=15, W=95,
        /// Y=17, H=53, so the right edge stays at 110 and the bottom at 70.
        /// </summary>
        public RectangleF GetWouldBeBoxAfterMoveBy(float xDelta, float yDelta)
        {
            // Starting from the current box means the current box comes back unchanged when no
            // operation is in progress.
            RectangleF rectBox = this._rectBoxCur;

            if (this._editOperation.IsOnControlPoint)
            {
                switch (this._editOperation.ControlPointType)
                {
                case ControlPointType.N:
                    rectBox.Y = this._rectBoxOrg.Y + yDelta;
                    rectBox.Height = this._rectBoxOrg.Height - yDelta;
                    break;
                case ControlPointType.NW:
                    rectBox.X = this._rectBoxOrg.X + xDelta;
                    rectBox.Width = this._rectBoxOrg.Width - xDelta;
                    rectBox.Y = this._rectBoxOrg.Y + yDelta;
                    rectBox.Height = this._rectBoxOrg.Height - yDelta;
                    break;
                case ControlPointType.NE:
                    rectBox.Width = this._rectBoxOrg.Width + xDelta;
                    rectBox.Y = this._rectBoxOrg.Y + yDelta;
                    rectBox.Height = this._rectBoxOrg.Height - yDelta;
                    break;
                case ControlPointType.E:
                    rectBox.Width = this._rectBoxOrg.Width + xDelta;
                    break;
                case ControlPointType.SE:
                    rectBox.Width = this._rectBoxOrg.Width + xDelta;
                    rectBox.Height = this._rectBoxOrg.Height + yDelta;
                    break;
                case ControlPointType.S:
                    rectBox.Height = this._rectBoxOrg.Height + yDelta;
                    break;
                case ControlPointType.SW:
                    rectBox.X = this._rectBoxOrg.X + xDelta;
                    rectBox.Width = this._rectBoxOrg.Width - xDelta;
                    rectBox.Height = this._rectBoxOrg.Height + yDelta;
                    break;
                case ControlPointType.W:
                    rectBox.X = this._rectBoxOrg.X + xDelta;
                    rectBox.Width = this._rectBoxOrg.Width - xDelta;
                    break;
                default:
                    break;
                }
            }
            else if (this._editOperation.IsOnFrame)
            {
                // A frame drag moves the whole box; width and height are kept from the current
                // box.
                rectBox.X = this._rectBoxOrg.X + xDelta;
                rectBox.Y = this._rectBoxOrg.Y + yDelta;
            }

            return rectBox;
        }

        /// <summary>
        /// The setter resets the current box, the original box and the handles together, which sets
        /// a fresh baseline for later drags. During a drag the getter returns the current box,
        /// which may differ from the original.
        /// </summary>
        public RectangleF BoxRectangle
        {
            get { return this._rectBoxCur; }
            set
            {
                this._rectBoxCur = value;
                this._rectBoxOrg = value;
                this._controlPointMng.SetFrameControlPoints(this._rectBoxCur);
            }
        }

        public Color Color
        {
            get { return this._crBox; }
            set { this._crBox = value; }
        }

        #region Helper methods

        /// <summary>
        /// Returns the first handle, in the manager's enumeration order, whose position lies within
        /// buffer of (x, y), or null if none does. Where handles overlap, the earlier one wins.
        /// </summary>
        private ControlPoint HitTestControlPoint(float x, float y, float buffer)
        {
            ControlPoint ctlPoint = null;
            foreach (ControlPoint pnt in this._controlPointMng)
            {
                if (UtilGraphic.IsPointWithinBuffer(pnt.X, pnt.Y, buffer, x, y))
                {
                    ctlPoint = pnt;
                    break;
                }
            }

            return ctlPoint;
        }

        private void TranslateRectanglePoint(ControlPointType type, float xDelta, float yDelta, ref RectangleF r)
        {
            float left = r.Left;
            float top = r.Top;
            float right = r.Right;
            float bottom = r.Bottom;

            switch (type)
            {
            case ControlPointType.NW:
                left += xDelta;
                top += yDelta;
                break;
            case ControlPointType.N:
                top += yDelta;
                break;
            case ControlPointType.NE:
                right += xDelta;
                top += yDelta;
                break;
            case ControlPointType.E:
                right += xDelta;
                break;
            case ControlPointType.SE:
                right += xDelta;
                bottom += yDelta;
                break;
            case ControlPointType.S:
                bottom += yDelta;
                break;
            case ControlPointType.SW:
                left += xDelta;
                bottom += yDelta;
                break;
            case ControlPointType.W:
                left += xDelta;
                break;
            default:
                break;
            }

            UtilGraphic.UpdateRectangle(ref r, left, top, right, bottom, true);
        }

        #endregion
    }
}
