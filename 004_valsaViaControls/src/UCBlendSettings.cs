/*
 * Draws and edits a colour gradient: a start colour, an end colour and a list of colour stops
 * placed along a box by position from 0 to 100. The start and end points are drawn as upward
 * pointers below the box, and the stops as downward pointers above it. Clicking selects a point,
 * double-clicking adds or removes a stop, and dragging a stop moves it through the IDragHost
 * callbacks driven by a MouseDragger. Paint refreshes an off-screen gradient bitmap that new stops
 * take their colour from. Owners are told of changes through the DataChanged, TransientDataChanged
 * (while dragging) and CurrentControlPointChanged events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    public partial class UCBlendSettings : UserControl, IDragHost
    {
        private SimpleColor _crStarting = null;
        private SimpleColor _crEnding = null;
        /// <summary>
        /// Kept sorted by position after every copy, add, move and drag, so an index always refers
        /// to the stop's place in the sorted list.
        /// </summary>
        private List<GradientColorStop> _vStops = null;

        private SliderPointer _sliderPointer = null;

        private Rectangle _rGradientBox = new Rectangle();
        private int _yTopBase = 0;
        private int _yBottomBase = 0;

        /// <summary>
        /// Selection code: -1 is the start colour, -2 the end colour and 0 or more a stop index;
        /// the hit test also returns -3 for no point, which is never stored here.
        /// </summary>
        private int _indexSelectedControlPoint = -1;

        /// <summary>
        /// Off-screen copy of the gradient, created once at the box size and refreshed on each
        /// paint; GetInterpolationColor reads pixels from it.
        /// </summary>
        private Bitmap _bmpGradient = null;

        private MouseDragger _dragger = null;

        private GradientColorStop _itemBeingDragged = null;
        /// <summary>
        /// Position of the dragged stop when the drag began, restored if the drag ends without
        /// horizontal movement.
        /// </summary>
        private double _originalPos;

        /// <summary>
        /// Raised when the selected point index changes, including when a re-sort moves the
        /// selected stop to a new index.
        /// </summary>
        public event EventHandler CurrentControlPointChanged;
        public event EventHandler TransientDataChanged;
        public event EventHandler DataChanged;


        public UCBlendSettings()
        {
            InitializeComponent();

            InitMembers();
        }


        private void InitMembers()
        {
            _crStarting = new SimpleColor();
            // The start colour is a new SimpleColor and the end colour is white.
            _crEnding = SimpleColor.FromDotNetColor(Color.White);
            _vStops = new List<GradientColorStop>();

            _indexSelectedControlPoint = -1;

            _sliderPointer = new SliderPointer();
            _dragger = new MouseDragger();
            // The control acts both as the window the dragger watches and as the IDragHost that
            // receives its callbacks; dragging stays disabled until the Load handler enables it.
            _dragger.Init(this, this);
        }

        public void InitUI()
        {
            _indexSelectedControlPoint = -1;
        }

        public SimpleColor CurrentControlPointColor
        {
            get
            {
                // Returns a copy, so changing the returned colour does not alter the gradient.
                SimpleColor cr = new SimpleColor();
                SimpleColor crRef = GetCurrentControlPointColorRef();
                cr.CopyFrom(crRef);
                return cr;
            }
            set
            {
                // Writes into the selected colour object itself, so the start, end or selected
                // stop colour changes in place; no DataChanged event is raised here.
                SimpleColor crRef = GetCurrentControlPointColorRef();
                crRef.CopyFrom(value);
                Invalidate();
            }
        }

        public void SetData(SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops)
        {
            _crStarting.CopyFrom(crStarting);
            _crEnding.CopyFrom(crEnding);
            CopyGradientColorStops(vStops, _vStops);
            // Sort in CopyGradientColorStops

            // adjust _indexSelectedControlPoint
            if (_vStops == null || _vStops.Count <= 0 || _indexSelectedControlPoint >= _vStops.Count)
            {
                _indexSelectedControlPoint = -1;
            }

            Invalidate();
        }

        public void GetData(SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops)
        {
            if (crStarting != null)
            {
                crStarting.CopyFrom(_crStarting);
            }

            if (crEnding != null)
            {
                crEnding.CopyFrom(_crEnding);
            }

            CopyGradientColorStops(_vStops, vStops);
        }

        private void CopyGradientColorStops(List<GradientColorStop> vStopsFrom, List<GradientColorStop> vStopsTo)
        {
            // The destination is cleared first and must not be null; a null source leaves it
            // empty.
            vStopsTo.Clear();
            if (vStopsFrom == null) 
            { 
                return; 
            }

            foreach (GradientColorStop stopFrom in vStopsFrom)
            {
                GradientColorStop stopTo = new GradientColorStop();
                stopTo.CopyFrom(stopFrom);
                vStopsTo.Add(stopTo);
            }

            // Each stop is a new copy, so later edits in either list do not reach the other, and
            // the result is sorted by position.
            vStopsTo.Sort(GradientColorStop.CompareGradientStop);
        }

        private void DrawGradientBox(Graphics g)
        {
            UtilDrawTiling.FillRectWithPlaid(g, _rGradientBox);

            using (Brush br = UtilBrush.CreateLinearBrush(_rGradientBox, _crStarting, _crEnding, _vStops, 0, 0, 0))
            {
                // The same brush paints the off-screen bitmap before the visible box, so the
                // bitmap follows the colours of the last paint.
                RenderGradientBitmap(br);
                g.FillRectangle(br, _rGradientBox);
            }

            UtilDrawing.DrawRectangleFrame(g, _rGradientBox, Color.DarkGray);
        }

        private void RenderGradientBitmap(Brush br)
        {
            CheckGradientBitmap();

            // The bitmap is filled from its own origin, covering exactly the box's width and
            // height.
            Rectangle rRender = new Rectangle(0, 0, _rGradientBox.Width, _rGradientBox.Height);

            using (Graphics g = Graphics.FromImage(_bmpGradient))
            {
                g.FillRectangle(br, rRender);
            }
        }

        private void DrawFixedPoints(Graphics g)
        {
            int xPointer = 0;
            bool bSelected = false;

            // Left Black
            xPointer = _rGradientBox.X;
            // The start pointer sits at the box's left edge and the end pointer at its right edge,
            // both below the box and pointing up.
            bSelected = _indexSelectedControlPoint == -1;
            _sliderPointer.DrawAt(g, xPointer, _yBottomBase, FourWayDirection.Top, bSelected);

            // Right White
            xPointer = _rGradientBox.Right;
            bSelected = _indexSelectedControlPoint == -2;
            _sliderPointer.DrawAt(g, xPointer, _yBottomBase, FourWayDirection.Top, bSelected);
        }

        private void DrawStopPoints(Graphics g)
        {
            bool bSelected = false;
            int idx = 0;
            if (_vStops == null)
            {
                return;
            }

            foreach (GradientColorStop stop in _vStops)
            {
                // Stops are drawn above the box, pointing down, each at the x its position maps
                // to.
                int xPointer = FromStopPositionToX(stop.Position);
                bSelected = (idx == _indexSelectedControlPoint);

                _sliderPointer.DrawAt(g, xPointer, _yTopBase, FourWayDirection.Bottom, bSelected);

                ++idx;
            }
        }
        
        private int FromStopPositionToX(double pos)
        {
            // Maps 0..100 to the box's width and rounds to the nearest pixel. With X = 10 and
            // Width = 260, position 50 gives 0.5*260+10+0.5 = 140.5, truncated to 140.
            return (int)((pos / 100) * _rGradientBox.Width + _rGradientBox.X + 0.5);
        }

        public double FromXToStopPosition(int x)
        {
            if (_rGradientBox.Width <= 0)
            {
                return 0;
            }
            // Inverse of FromStopPositionToX, not clamped; x = 75 with X = 10 and Width = 260
            // gives 65/260*100 = 25. Points left of the box give negative values, which callers
            // clamp.
            double dValue = (double)(x - _rGradientBox.X) / (double)_rGradientBox.Width * 100;
            return GetRoundValue(dValue);
        }

        private int HitTestControlPoint(int x, int y)
        {
            const int startPointIndex = -1;
            const int endPointIndex = -2;
            const int noPointIndex = -3;

            // Pointer hit boxes are centred horizontally on the point's x, so half the pointer
            // width is subtracted.
            int xDelta = _sliderPointer.Width / 2;

            Point pt = new Point(x, y);

            // Hittest Fixed Points
            Rectangle r = new Rectangle();
            r.Width = _sliderPointer.Width;
            r.Height = _sliderPointer.Height;
            // The fixed points are tested first, in a band starting at the bottom base; stops are
            // tested in a band ending at the top base, so the two rows cannot overlap.
            r.Y = _yBottomBase;

            r.X = _rGradientBox.X - xDelta;
            if (r.Contains(pt))
            {
                return startPointIndex;
            }

            r.X = _rGradientBox.Right - xDelta;
            if (r.Contains(pt))
            {
                return endPointIndex;
            }


            // HitTest Stops
            r.Y = _yTopBase - _sliderPointer.Height;
            // Stops are tested in sorted order and the first hit wins, so where pointers overlap
            // the lower-positioned stop is chosen.
            int iCount = _vStops == null ? 0 : _vStops.Count;
            for (int i = 0; i < iCount; ++i)
            {
                r.X = FromStopPositionToX(_vStops[i].Position) - xDelta;
                if (r.Contains(pt))
                {
                    return i;
                }
            }

            return noPointIndex;
        }

        private void SelectControlPoint(int x, int y)
        {
            int indexOld = _indexSelectedControlPoint;

            const int endPointIndex = -2;

            int indexNew = HitTestControlPoint(x, y);
            // Any hit (-2, -1 or a stop index) becomes the selection; a miss (-3) keeps the
            // current selection.
            if (indexNew >= endPointIndex)
            {
                _indexSelectedControlPoint = indexNew;

                if (_indexSelectedControlPoint != indexOld)
                {
                    Invalidate();
                    FireEvent_OnCurrentControlPointChanged();
                }
            }
        }

        private SimpleColor GetCurrentControlPointColorRef()
        {
            SimpleColor cr;
            const int startPointIndex = -1;
            const int endPointIndex = -2;

            // Returns the live colour object, not a copy; the default branch assumes the index is
            // a valid stop index.
            switch (_indexSelectedControlPoint)
            {
                case startPointIndex: // Black
                    cr = _crStarting;
                    break;
                case endPointIndex: // White
                    cr = _crEnding;
                    break;
                default:
                    cr = _vStops[_indexSelectedControlPoint].Color;
                    break;
            }

            return cr;
        }

        private void SelectGradientColorStop(GradientColorStop item)
        {
            int idxPrev = _indexSelectedControlPoint;

            // Find out index
            int i;
            // Finds the stop by reference, so after a re-sort the selection follows the same
            // object to its new index.
            int iCount = _vStops == null ? 0 : _vStops.Count;
            for (i = 0; i < iCount; ++i)
            {
                if (_vStops[i] == item)
                {
                    break;
                }
            }

            // switch
            if (i < iCount)
            {
                // When the item is null or not in the list, the selection stays as it was and no
                // event fires.
                _indexSelectedControlPoint = i;
            }

            if (idxPrev != _indexSelectedControlPoint)
            {
                FireEvent_OnCurrentControlPointChanged();
            }
        }

        private void CheckGradientBitmap()
        {
            // The bitmap is created only once, at the box size current when it is first drawn.
            if (_bmpGradient == null)
            {
                _bmpGradient = new Bitmap(_rGradientBox.Width, _rGradientBox.Height);
            }
        }

        private SimpleColor GetInterpolationColor(int x)
        {
            // x is made relative to the box, so it can be used as a bitmap column.
            x -= _rGradientBox.X;
            const int xLeft = 0;
            // Before the first paint there is no bitmap, so the start colour is returned as a
            // copy; the same applies at or left of the box's left edge.
            if (_bmpGradient == null || x <= xLeft)
            {
                SimpleColor crStart = new SimpleColor();
                crStart.CopyFrom(_crStarting);
                return crStart;
            }
            if (x >= _rGradientBox.Right) 
            {
                return _crEnding;
            }

            // Otherwise the colour is read from the top row of the bitmap at that column.
            return SimpleColor.FromDotNetColor(_bmpGradient.GetPixel(x, 0));
        }

        private void SortGradientColors()
        {
            // Uses the stop comparison from GradientColorStop, the same one CopyGradientColorStops
            // uses.
            _vStops.Sort(GradientColorStop.CompareGradientStop);
        }

        private void FireEvent_OnCurrentControlPointChanged()
        {
            if (CurrentControlPointChanged != null)
            {
                CurrentControlPointChanged(this, new EventArgs());
            }
        }

        private void FireEvent_DataChanged()
        {
            if (DataChanged != null)
            {
                DataChanged(this, new EventArgs());
            }
        }

        private void FireEvent_TransientDataChanged()
        {
            if (TransientDataChanged != null)
            {
                TransientDataChanged(this, new EventArgs());
            }
        }

        private double GetRoundValue(double value)
        {
            // Rounds to two decimals by adding 0.5 and truncating; 33.3333 gives 3333.333+0.5 =
            // 3333.833, truncated to 3333, then 33.33.
            return ((int)(value * 100 + 0.5)) / 100.0;
        }

        #region UI Handlers
        private void UCBlendSettings_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                UtilDrawing.SetHighQualityForGraphics(g);

                // Drawing order matters: the gradient box first, then the fixed pointers and stop
                // pointers drawn over it.
                DrawGradientBox(g);
                DrawFixedPoints(g);
                DrawStopPoints(g);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        private void UCBlendSettings_Load(object sender, EventArgs e)
        {
            try
            {
                int iGapGradientBoxFromBase = 2;

                // Layout is computed once at load from the current size and padding. The top base
                // sits one pointer height below the top padding, and the bottom base one pointer
                // height above the bottom padding.
                _yTopBase = Padding.Top + _sliderPointer.Height;
                _yBottomBase = Height - Padding.Bottom - _sliderPointer.Height;

                // The box is inset 10 px on each side and 2 px from each base; with zero padding
                // and the designer width of 280 it spans x = 10 to 270, width 260.
                _rGradientBox.X = Padding.Left + 10;
                _rGradientBox.Y = _yTopBase + iGapGradientBoxFromBase;
                _rGradientBox.Width = Width - _rGradientBox.X - 10;
                _rGradientBox.Height = _yBottomBase - _yTopBase - iGapGradientBoxFromBase * 2;

                // Init dragger
                _dragger.Enabled = true;
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCBlendSettings_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                const int startPointIndex = -1;
                const int endPointIndex = -2;

                // if the points is the Stops Positions, Add or Delete.
                if (e.X <= 0 || e.X >= _rGradientBox.Right)
                {
                    // Double-clicks at or left of the control's left edge, or at or right of the
                    // box's right edge, are ignored.
                    return;
                }

                // HitTest
                int index = HitTestControlPoint(e.X, e.Y);

                // Delete
                if (index == startPointIndex || index == endPointIndex)
                {
                    // The start and end points cannot be removed.
                    return;
                }
                if (index >= 0)
                {
                    // Removing a stop resets the selection to the start point and raises both
                    // DataChanged and CurrentControlPointChanged.
                    _vStops.RemoveAt(index);
                    _indexSelectedControlPoint = -1;
                    FireEvent_DataChanged();
                    FireEvent_OnCurrentControlPointChanged();
                }
                else
                {
                    // Add
                    GradientColorStop stop = new GradientColorStop();
                    // A new stop's position is clamped only at 0, and its colour is sampled from
                    // the gradient bitmap so adding it leaves the gradient's look at that point
                    // unchanged.
                    stop.Position = Math.Max(0, FromXToStopPosition(e.X));
                    stop.Color = GetInterpolationColor(e.X);
                    _vStops.Add(stop);
                    // Sorting before selecting makes the selection index point to the new stop's
                    // place in the sorted list.
                    SortGradientColors();

                    SelectGradientColorStop(stop);
                    FireEvent_DataChanged();
                }

                Invalidate();
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCBlendSettings_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                SelectControlPoint(e.X, e.Y); // Click
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        private void UCBlendSettings_MouseMove(object sender, MouseEventArgs e)
        {
            // Do Not put anything here. Do it in IDragHost.OnMouseMove.
        }

        #endregion

        #region IDragHost implementation

        public bool CanHandleMouseRightButton()
        {
            return false;
        }

        public bool CanDragStart(int x, int y)
        {
            // Only stops can be dragged; the fixed points return negative indexes and are refused.
            return HitTestControlPoint(x, y) >= 0; // Do not support drag on Fixed Points
        }

        public void OnMouseMove(int x, int y)
        {
            try
            {
                const int endPointIndex = -2;
                // The hand cursor shows while dragging and over any control point, fixed ones
                // included, since -2 and -1 both pass this test.
                if (_dragger.IsDragging || HitTestControlPoint(x, y) >= endPointIndex)
                {
                    Cursor = Cursors.Hand;
                }
                else
                {
                    Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        public void OnMouseDown(int x, int y)
        {
        }

        public void OnMouseDown(MouseButtons button, int x, int y)
        {
        }

        public void OnMouseUp(MouseButtons button, int x, int y)
        {
        }

        public void OnDragMove(int x, int y)
        {
            if (_itemBeingDragged == null)
            {
                return;
            }

            // The position is clamped to 0..100, then the list is re-sorted and the selection
            // re-found by reference, because the stop's index can change as it passes others.
            _itemBeingDragged.Position = Math.Max(0, Math.Min(100, FromXToStopPosition(x)));
            SortGradientColors();
            SelectGradientColorStop(_itemBeingDragged);
            Invalidate();

            // During the drag only TransientDataChanged is raised; DataChanged waits for the drag
            // to finish.
            FireEvent_TransientDataChanged();
        }

        public void BeforeDragStart(int x, int y)
        {
            // Records the stop under the pointer and its starting position; on a miss the dragged
            // item is null, so later drag callbacks do nothing.
            int index = HitTestControlPoint(x, y);
            if (index >= 0)
            {
                _itemBeingDragged = _vStops[index];
                _originalPos = _itemBeingDragged.Position;
            }
            else
            {
                _itemBeingDragged = null;
            }
            SelectGradientColorStop(_itemBeingDragged);
        }

        public void AfterDragFinish(int x, int y)
        {
            if (_itemBeingDragged == null)
            {
                return;
            }
            
            int xDelta;
            int yDelta;
            _dragger.GetDelta(out xDelta, out yDelta);
            // With no horizontal movement reported by the dragger the stop gets its original
            // position back and DataChanged is not raised, so a press and release without moving
            // counts as no change.
            if (xDelta == 0)
            {
                _itemBeingDragged.Position = _originalPos;
            }
            else
            {
                _itemBeingDragged.Position = Math.Max(0, Math.Min(100, FromXToStopPosition(x)));
            }

            SortGradientColors();
            Invalidate();
            SelectGradientColorStop(_itemBeingDragged);

            if (xDelta != 0)
            {
                FireEvent_DataChanged();
            }

            // Cleared so later OnDragMove calls do nothing until the next BeforeDragStart.
            _itemBeingDragged = null;
        }

        #endregion


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_bmpGradient != null)
                {
                    // The gradient bitmap is disposed here together with the designer components
                    // before the base dispose.
                    _bmpGradient.Dispose();
                    _bmpGradient = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
