/*
 * Describes one screen-capture request: a capture type, a region given as left, top, width and
 * height, and a list of screen indices. An empty or null screen list means every screen is
 * captured. CaptureAllScreens reports that state, and SetCaptureAllScreens and Reset produce it by
 * clearing the list. Width and height are floored at 0, while left and top accept any value. The
 * Region property and both SetData overloads route through those same setters. CopyFrom fills this
 * object's own list element by element, so that call never makes two operations share the source
 * list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Interface
{
/// <summary>
///  屏幕截图选项
/// </summary>
    public class ScreenCaptureOperation
    {
        public ScreenCaptureOperation()
        {
            _captureType = ScreenCaptureType.None;
            _x = 0;
            _y = 0;
            _width = 0;
            _height = 0;
            _screens = new List<int>();
        }

        /// <summary>
        /// 截图类型
        /// </summary>
        private ScreenCaptureType _captureType;

        public ScreenCaptureType CaptureType
        {
            get { return _captureType; }
            set { _captureType = value; }
        }

        private int _x;
        /// <summary>
        /// 指定范围时起始点的X坐标
        /// </summary>
        public int RegionLeft
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y;
        /// <summary>
        /// 指定范围时起始点的Y坐标
        /// </summary>
        public int RegionTop
        {
            get { return _y; }
            set { _y = value; }
        }
        private int _width;

        public int RegionWidth
        {
            get { return _width; }
            set { _width = value; if (_width < 0) _width = 0; }
        }
        private int _height;

        public int RegionHeight
        {
            get { return _height; }
            set { _height = value; if (_height < 0) _height = 0; }
        }

        /// <summary>
        /// The getter builds a new Rectangle on each call, so changing the returned value does not
        /// alter this object. The setter goes through the property setters, so Rectangle(10, 20,
        /// -5, 30) is stored as left 10, top 20, width 0, height 30.
        /// </summary>
        public Rectangle Region
        {
            get { return new Rectangle(_x, _y, _width, _height); }
            set
            {
                this.RegionLeft = value.Left;
                this.RegionTop = value.Top;
                this.RegionWidth = value.Width;
                this.RegionHeight = value.Height;
            }
        }

        /// <summary>
        /// 操作屏幕的序号
        /// </summary>
        private List<int> _screens;

        public List<int> Screens
        {
            get { return _screens; }
            // Assigning null is allowed here; CopyFrom and Reset cope with a null list.
            set { _screens = value; }
        }

        /// <summary>
        /// 截取所有屏幕的内容
        /// </summary>
        public bool CaptureAllScreens
        {
            // A null list counts the same as an empty one here.
            get { return (_screens == null || _screens.Count <= 0); }
        }


        #region  静态设置
       
        /// <summary>
        /// 设置抓屏数据
        /// </summary>
        /// <param name="captureType">抓屏类型</param>
        /// <param name="xRegion">指定范围时起始点的X坐标</param>
        /// <param name="yRegion">指定范围时起始点的Y坐标</param>
        /// <param name="wRegion">指定范围时的宽度</param>
        /// <param name="hRegion">指定范围时的高度</param>
        public void SetData(ScreenCaptureType captureType, int xRegion, int yRegion, int wRegion, int hRegion)
        {
            this.CaptureType = captureType;
            this.RegionLeft = xRegion;
            this.RegionTop = yRegion;
            this.RegionWidth = wRegion;
            this.RegionHeight = hRegion;
        }

        /// <summary>
        /// 设置截图数据
        /// </summary>
        /// <param name="captureType">规定范围的方式</param>
        /// <param name="r">指定范围时的矩形区域</param>
        public void SetData(ScreenCaptureType captureType, Rectangle r)
        {
            this.CaptureType = captureType;
            this.RegionLeft = r.X;
            this.RegionTop = r.Y;
            this.RegionWidth = r.Width;
            this.RegionHeight = r.Height;
        }

        #endregion

        /// <summary>
        /// 拷贝操作数据
        /// </summary>
        /// <param name="data"></param>
        public void CopyFrom(ScreenCaptureOperation data)
        {
            if (data != null)
            {
                this.CaptureType = data.CaptureType;
                this.RegionLeft = data.RegionLeft;
                this.RegionTop = data.RegionTop;
                this.RegionWidth = data.RegionWidth;
                this.RegionHeight = data.RegionHeight;
                // A null list, which is possible after the Screens setter was given null, is
                // replaced by a new one before it is cleared and refilled. A null source list
                // leaves this one empty.
                if (this._screens == null) this._screens = new List<int>();
                this.Screens.Clear();
                int count = (data.Screens == null) ? 0 : data.Screens.Count;
                for (int i = 0; i < count; ++i)
                {
                    this.Screens.Add(data.Screens[i]);
                }

            }
        }



        public void SetCaptureAllScreens()
        {
            // When the list is null nothing needs to be done, since CaptureAllScreens already
            // reports true for null.
            if (null != _screens)
            {
                _screens.Clear();
            }
        }


        /// <summary>
        ///  变为默认设置
        /// </summary>
        public void Reset()
        {
            this._captureType = ScreenCaptureType.None;
            this._x = 0;
            this._y = 0;
            this._width = 0;
            this._height = 0;
            // The list is cleared in place rather than replaced, so any caller holding the Screens
            // reference sees it emptied; a null list stays null.
            if (null != this._screens)
            {
                this._screens.Clear();
            }
        }
    }
}
