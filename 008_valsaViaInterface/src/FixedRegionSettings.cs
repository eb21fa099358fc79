/*
 * Holds the width and height of a fixed capture region, 400 by 300 by default. Each setter raises
 * any value below 1 to 1, so 0 or -20 becomes 1. CopyFrom passes through those setters, while the
 * constructor and Reset write the defaults directly.
 */
namespace valsaVia.Interface
{
/// <summary>
///  固定区域截取
/// </summary>
    public class FixedRegionSettings 
    {
        public FixedRegionSettings()
        {
            this._width = 400;
            this._height = 300;
        }
        /// <summary>
        /// 宽度
        /// </summary>
        private int _width;

        public int Width
        {
            get { return _width; }
            set { _width = value; if (_width < 1) _width = 1; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        private int _height;

        public int Height
        {
            get { return _height; }
            set { _height = value; if (_height < 1) _height = 1; }
        }

        /// <summary>
        /// 拷贝指定对象数据
        /// </summary>
        /// <param name="data"></param>
        public void CopyFrom(FixedRegionSettings data)
        {
            // A null source is ignored and the current size is kept.
            if (data != null)
            {
                this.Width = data.Width;
                this.Height = data.Height;
            }
        }

        public void Reset()
        {
            this._width = 400;
            this._height = 300;
        }
    }
}
