/*
 * Keeps the geometry and value range of a slider control so that drawing and hit-testing code can
 * share one set of numbers. The bar rectangle is worked out from the container size minus its
 * padding. MinX, MaxX and YTip are read from that rectangle, so UpdateSlideBarRect must run after
 * each resize before they are used. The minimum, maximum and current values are forced into order
 * as they are set, and NormalizeValue clamps any value into that range.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    class SliderEnv
    {
        /// <summary>
        /// 尺寸限制
        /// </summary>
        private Rectangle _rSlideBar;
        /// <summary>
        /// Starts at 0 and _maxValue at 100, so a new instance already has a valid range.
        /// </summary>
        private int _minValue;
        private int _maxValue = 100;
        private int _curValue;

        private int _pointerAdjustPos;//为画提示三角形提供的调整信息,表明指针向下的偏移量
        public SliderEnv()
        {
            _rSlideBar = new Rectangle();
        }

        public Rectangle SlideBarRectangle
        {
            get { return _rSlideBar; }
            set { _rSlideBar = value; }
        }
        public Int32 MinValue
        {
            get { return _minValue; }
            set 
            { _minValue = value; 
            // Keeps min strictly below max: with max 100, setting 150 stores 99. When raising the
            // range from 0..100 to 200..300, set MaxValue first, or MinValue is cut to 99.
            if(_minValue>=_maxValue)
            {
                _minValue = _maxValue - 1;
            }
            }
        }

        public Int32 MaxValue
        {
            get { return _maxValue; }
            set 
            { _maxValue = value; 
            // Keeps max strictly above min: with min 0, setting -5 stores 1. Changing either bound
            // does not re-clamp _curValue.
            if(_maxValue<=_minValue)
            {
                _maxValue = _minValue + 1;
            }
            }
        }
        public Int32 CurrentValue
        {
            get { return _curValue; }
            set { _curValue = value; NormalizeValue(ref _curValue); }
        }

        /// <summary>
        /// 滚动条的最小X坐标
        /// </summary>
        public Int32 MinX
        {
            get { return _rSlideBar.X; }
        }
        /// <summary>
        /// 滚动条的最大X坐标
        /// </summary>
        public Int32 MaxX
        {
            // Last pixel column inside the bar: X 5 and Width 100 give Right 105, so MaxX is 104.
            get { return _rSlideBar.Right - 1; }
        }
        public Int32 YTip
        {
            get
            {
                // Puts the tip of the pointer triangle below the bar's bottom edge, offset by the
                // adjustment.
                return _rSlideBar.Bottom + _pointerAdjustPos;
            }
        }
        public Int32 PointerAdjustPosition
        {
            get { return _pointerAdjustPos; }
            set { _pointerAdjustPos = value; }
        }
        public void UpdateSlideBarRect(Size szContainer, Padding paddingContainer)
        {
            _rSlideBar.X = paddingContainer.Left;
            _rSlideBar.Y = paddingContainer.Top;
            // Nothing is clamped, so padding wider than the container gives a negative width. Size
            // 200x30 with padding 10 on every side gives X 10, Y 10, Width 180, Height 10.
            _rSlideBar.Width = szContainer.Width - paddingContainer.Left - paddingContainer.Right;
            _rSlideBar.Height = szContainer.Height - paddingContainer.Top - paddingContainer.Bottom;
        }
        public void NormalizeValue(ref Int32 value)
        {
            // Clamps into [MinValue, MaxValue]. With 0..100, 150 becomes 100 and -3 becomes 0.
            if (value < MinValue)
            {
                value = MinValue;
            }
            if (value > MaxValue)
            {
                value = MaxValue;
            }
        }
    }
}
