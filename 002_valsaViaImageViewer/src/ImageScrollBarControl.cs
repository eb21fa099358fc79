/*
 * Keeps a vertical scroll bar and an HScrollBarImageControl in step with the
 * IImageSpaceConverter's display position and size, and turns user scrolling into new display
 * positions through IPicBox.DisplayAt. Update writes ranges and values with _isChangedByCode set,
 * so the value-changed handlers ignore those writes. Other value changes go through the handlers
 * and move the picture, including those made by the Scroll and MicroScroll methods.
 * DetermineScrollBarsVisibility works out which bars a zoom factor needs, allowing for the space
 * each bar takes from the other. SetVisible applies the result and resets the horizontal bar's
 * right padding.
 */
using System;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// scroll bars in image viewer
    /// </summary>
    public class ImageScrollBarControl
    {
        private VScrollBar _vScrollBar = null;
        private HScrollBarImageControl _hScrollBarCtrl = null;
        private IImageSpaceConverter _imageSpaceConverter = null;
        private ImageProvider _imageProvider;
        private IPicBox _picBox;

        /// <summary>
        /// True only while Update writes to the bars, so the ValueChanged events those writes raise
        /// don't call DisplayAt back.
        /// </summary>
        private bool _isChangedByCode;


        public ImageScrollBarControl(VScrollBar vScrollBar, HScrollBarImageControl hScrollBarCtrl,
                                     IImageSpaceConverter imageSpaceConverter,ImageProvider imageProvider, IPicBox picBox)
        {
            _vScrollBar = vScrollBar;
            _hScrollBarCtrl = hScrollBarCtrl;
            _imageSpaceConverter = imageSpaceConverter;
            _imageProvider = imageProvider;
            _picBox = picBox;

            // Handlers are attached before Clear, which starts both bars hidden.
            _vScrollBar.ValueChanged += new EventHandler(OnVScrollBarValueChanged);
            _hScrollBarCtrl.ValueChanged += new ValueChangedEvent(OnHScrollBarCtrlValueChanged);
            Clear();
        }

        /// <summary>
        /// Only the vertical coordinate is replaced: the bar value is negated into the display top,
        /// and x is kept from the converter. For example, value 150 displays the picture at y =
        /// -150.
        /// </summary>
        private void OnVScrollBarValueChanged(object sender, EventArgs e)
        {
            if (_isChangedByCode)
                return;             // change caused by code

            int x, y;
            try
            {
                _imageSpaceConverter.GetDisplayPosition(out x, out y);
                y = 0 - _vScrollBar.Value;
                _picBox.DisplayAt(x, y);
            }
            catch (Exception ex)
            {
                LogHelper.ShowError(ex);
            }
        }

        /// <summary>
        /// Horizontal counterpart: the negated bar value becomes the display left, and y is kept
        /// from the converter.
        /// </summary>
        void OnHScrollBarCtrlValueChanged(object sender, EventArgs e)
        {
            if (_isChangedByCode)
                return;             // change caused by code

            int x, y;
            try
            {
                _imageSpaceConverter.GetDisplayPosition(out x, out y);
                x = 0 - _hScrollBarCtrl.Value;
                _picBox.DisplayAt(x, y);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// clear
        /// </summary>
        public void Clear()
        {
            // The vertical bar is hidden first, so the horizontal bar's padding drops to 0.
            _vScrollBar.Visible = false;
            _hScrollBarCtrl.Visible = false;
            SetHScrollBarRightPaddings();
        }

        #region event handler
        /// <summary>
        ///  determine whether display 1)both horizontal and vertical scroll bar 2) only horizontal scroll bar
        ///  3) only vertical scroll bar 4) none scroll bar
        ///  
        /// Caculate wheter Vertical and Horizontal ScrollBars display
        /// 1) Hscrollbar ->Vscrollbar ->false 
        /// 
        /// 2) Vscrollbar ->Hscrollbar ->false
        /// 
        /// 3) Havescrollbar ->Vscrollbar(assmue Hscrollbar) ->H(assume V)
        /// 
        /// 4) Vscrollbar ->H(assume V)->false
        /// </summary>
        public bool DetermineScrollBarsVisibility(double zoomFactor,
                                                  out bool visibleH,
                                                  out bool visibleV)
        {
            // Outputs start false and stay false for a zoom factor of zero or below. V is decided
            // assuming H keeps its current state, then H is decided from that V. If V stayed the
            // same but H flipped, V is decided again, because H taking or freeing height can
            // change it. Example: view height 400 with H hidden, bar height 17, canvas height 390
            // at zoom 1. V is false since 390 is not above 400; if H turns on, V is redone against
            // 383 and becomes true. The return value says whether either bar must change.
            visibleH = false;
            visibleV = false;
            bool origVisibleH = _hScrollBarCtrl.Visible;
            bool origVisibleV = _vScrollBar.Visible;

            if (zoomFactor <= 0.0)
                return ((origVisibleH != visibleH) || (origVisibleV != visibleV));

            visibleV = DetermineVScrollBarVisible(zoomFactor, origVisibleH);
            visibleH = DetermineHScrollBarVisible(zoomFactor, visibleV);

            //iterate to determine vscrollbar and hscrollbar visibility,this time assume found hscrollbar
            if ((origVisibleV == visibleV) &&
                    (origVisibleH != visibleH))
            {
                visibleV = DetermineVScrollBarVisible(zoomFactor, visibleH);
            }

            return ((origVisibleH != visibleH) || (origVisibleV != visibleV));
        }

        /// <summary>
        /// set Minimum and Maximum value according to scaled canvas and view size
        /// </summary>
        public void Update()
        {
            int displayWidth, displayHeight;
            int viewWidth, viewHeight;
            int imgDisplayLeft, imgDisplayTop;

            // The previous flag is restored instead of set to false, so a call made while the flag
            // is already true leaves it true.
            bool wasChangedByCode = _isChangedByCode;
            _isChangedByCode = true;
            try
            {
                _imageSpaceConverter.GetDisplaySize(out displayWidth, out displayHeight);
                _imageSpaceConverter.GetViewSize(out viewWidth, out viewHeight);
                _imageSpaceConverter.GetDisplayPosition(out imgDisplayLeft, out imgDisplayTop);

                // Maximum and LargeChange are set before Value so the new value is checked against
                // the new range. Example: display height 1000, view 400 and top -300 give Maximum
                // 1000, LargeChange 400 and Value 300. A positive top, where the picture sits
                // inside the view, clamps Value to 0.
                _vScrollBar.Maximum = Math.Max(displayHeight, 0);
                _vScrollBar.LargeChange = Math.Max(viewHeight, 0);
                _vScrollBar.Value = Math.Max(-imgDisplayTop, 0);

                _hScrollBarCtrl.Maximum = Math.Max(displayWidth, 0);
                _hScrollBarCtrl.LargeChange = Math.Max(viewWidth, 0);
                _hScrollBarCtrl.Value = Math.Max(-imgDisplayLeft, 0);
            }
            finally
            {
                _isChangedByCode = wasChangedByCode;
            }
        }

        /// <summary>
        /// set visible sate of horizontal and vertical scrollbar
        /// </summary>
        /// <param name="visibleHBar"></param>
        /// <param name="visibleVBar"></param>
        public void SetVisible(bool visibleHBar, bool visibleVBar)
        {
            // The padding is recalculated after the visibility change, so the bottom-right corner
            // is reserved only while the vertical bar is shown.
            _vScrollBar.Visible = visibleVBar;
            _hScrollBarCtrl.Visible = visibleHBar;
            SetHScrollBarRightPaddings();
        }

        /// <summary>
        /// ScrollUp
        /// </summary>
        public void ScrollUp()
        {
            if (_vScrollBar.Visible)
            {
                // One page up, clamped at Minimum. The value change runs OnVScrollBarValueChanged,
                // which moves the picture.
                int v = _vScrollBar.Value - _vScrollBar.LargeChange;
                int min = _vScrollBar.Minimum;
                if (v < min) v = min;
                _vScrollBar.Value = v;
            }
        }

        /// <summary>
        /// ScrollDown
        /// </summary>
        public void ScrollDown()
        {
            if (_vScrollBar.Visible)
            {
                int v = _vScrollBar.Value + _vScrollBar.LargeChange;
                // Clamped at Maximum - LargeChange, the last position where the view still lies
                // within the display. Example: Maximum 1000, LargeChange 400 and value 500 give
                // 900, clamped to 600.
                int max = _vScrollBar.Maximum - _vScrollBar.LargeChange;
                if (v > max) v = max;
                _vScrollBar.Value = v;
            }
        }

        /// <summary>
        /// ScrollLeft
        /// </summary>
        public void ScrollLeft()
        {
            if (_hScrollBarCtrl.Visible)
            {
                // One page left, clamped at Minimum; the value change moves the picture through
                // the horizontal handler.
                int v = _hScrollBarCtrl.Value - _hScrollBarCtrl.LargeChange;
                int min = _hScrollBarCtrl.Minimum;
                if (v < min) v = min;
                _hScrollBarCtrl.Value = v;
            }
        }

        /// <summary>
        /// ScrollRight
        /// </summary>
        public void ScrollRight()
        {
            if (_hScrollBarCtrl.Visible)
            {
                int v = _hScrollBarCtrl.Value + _hScrollBarCtrl.LargeChange;
                // Same clamp as ScrollDown, using the horizontal bar's Maximum - LargeChange.
                int max = _hScrollBarCtrl.Maximum - _hScrollBarCtrl.LargeChange;
                if (v > max) v = max;
                _hScrollBarCtrl.Value = v;
            }
        }

        /// <summary>
        /// MicroScrollUp
        /// </summary>
        public void MicroScrollUp()
        {
            if (_vScrollBar.Visible)
            {
                // A micro step is one fifth of LargeChange with integer division, so 400 gives 80
                // and a LargeChange below 5 gives a step of 0.
                int v = _vScrollBar.Value - _vScrollBar.LargeChange / 5;
                int min = _vScrollBar.Minimum;
                if (v < min) v = min;
                _vScrollBar.Value = v;
            }
        }

        /// <summary>
        /// MicroScrollDown
        /// </summary>
        public void MicroScrollDown()
        {
            if (_vScrollBar.Visible)
            {
                int v = _vScrollBar.Value + _vScrollBar.LargeChange / 5;
                // Uses the same Maximum - LargeChange ceiling as ScrollDown, only with the smaller
                // step.
                int max = _vScrollBar.Maximum - _vScrollBar.LargeChange;
                if (v > max) v = max;
                _vScrollBar.Value = v;
            }
        }

        /// <summary>
        /// MicroScrollLeft
        /// </summary>
        public void MicroScrollLeft()
        {
            if (_hScrollBarCtrl.Visible)
            {
                // A fifth of a page left, clamped at Minimum.
                int v = _hScrollBarCtrl.Value - _hScrollBarCtrl.LargeChange / 5;
                int min = _hScrollBarCtrl.Minimum;
                if (v < min) v = min;
                _hScrollBarCtrl.Value = v;
            }
        }

        /// <summary>
        /// MicroScrollRight
        /// </summary>
        public void MicroScrollRight()
        {
            if (_hScrollBarCtrl.Visible)
            {
                // A fifth of a page right, capped at Maximum - LargeChange.
                int v = _hScrollBarCtrl.Value + _hScrollBarCtrl.LargeChange / 5;
                int max = _hScrollBarCtrl.Maximum - _hScrollBarCtrl.LargeChange;
                if (v > max) v = max;
                _hScrollBarCtrl.Value = v;
            }
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// HasImage
        /// </summary>
        /// <returns></returns>
        private bool HasImage()
        {
            return _imageProvider.HasImage;
        }


        /// <summary>
        /// DetermineHScrollBarVisible
        /// </summary>
        /// <param name="zoomFactor"></param>
        /// <param name="visibleVBarWouldbe"></param>
        /// <returns></returns>
        private bool DetermineHScrollBarVisible(double zoomFactor, bool visibleVBarWouldbe)
        {
            int realWidth;
            // The view width is corrected for the vertical bar's planned change: its width is
            // added back if the bar would be hidden, or taken away if it would appear. The canvas
            // width times the zoom is truncated to int before the comparison. Example: ViewWidth
            // 783 with a 17-wide bar that would hide gives 800.
            int vbarWidth = _vScrollBar.Width;
            int actWidth = _imageSpaceConverter.ViewWidth;

            if (_vScrollBar.Visible && (visibleVBarWouldbe == false))
            {
                realWidth = actWidth + vbarWidth;
            }
            else if ((_vScrollBar.Visible == false) && visibleVBarWouldbe)
            {
                realWidth = actWidth - vbarWidth;
            }
            else
            {
                realWidth = actWidth;
            }

            int zoomedWidth = (int)(_imageSpaceConverter.CanvasWidth * zoomFactor);
            return (zoomedWidth > realWidth);
        }

        /// <summary>
        /// DetermineVScrollBarVisible
        /// </summary>
        /// <param name="zoomFactor"></param>
        /// <param name="visibleHBarWouldbe"></param>
        /// <returns></returns>
        private bool DetermineVScrollBarVisible(double zoomFactor, bool visibleHBarWouldbe)
        {
            int realHeight;
            // Mirror of the width check, using the horizontal bar's height and the canvas height.
            int hbarHeight = _hScrollBarCtrl.Height;
            int actHeight = _imageSpaceConverter.ViewHeight;
            if (_hScrollBarCtrl.Visible && (visibleHBarWouldbe == false))
            {
                realHeight = actHeight + hbarHeight;
            }
            else if ((_hScrollBarCtrl.Visible == false) && visibleHBarWouldbe)
            {
                realHeight = actHeight - hbarHeight;
            }
            else
            {
                realHeight = actHeight;
            }
            int zoomedHeight = (int)(_imageSpaceConverter.CanvasHeight * zoomFactor);
            return (zoomedHeight > realHeight);
        }


        /// <summary>
        /// SetHScrollBarRightPaddings
        /// </summary>
        private void SetHScrollBarRightPaddings()
        {
            // The padding equals the vertical bar's width, so the horizontal bar ends at that
            // bar's left edge and the corner stays free.
            _hScrollBarCtrl.RightPaddings = _vScrollBar.Visible ? _vScrollBar.Width : 0;
        }
        #endregion

        #region 访问器

        /// <summary>
        /// width of vertical scroll bar
        /// </summary>
        public int WidthVScrollBar
        {
            get { return _vScrollBar.Width; }
            // A new width reaches the horizontal bar's padding only on the next Clear or
            // SetVisible call.
            set { _vScrollBar.Width = value; }
        }

        /// <summary>
        /// height of horizontal scroll bar
        /// </summary>
        public int HeightHScrollBar
        {
            get { return _hScrollBarCtrl.Height; }
            set { _hScrollBarCtrl.Height = value; }
        }

        /// <summary>
        /// whether visible of vertical scroll bar
        /// </summary>
        public bool VScrollBarVisible
        {
            get { return _vScrollBar.Visible; }
        }

        /// <summary>
        /// whether visible of horizontal scroll bar
        /// </summary>
        public bool HScrollBarVisible
        {
            get { return _hScrollBarCtrl.Visible; }
        }

        #endregion



    }
}
