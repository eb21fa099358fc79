/*
 * Holds the magnifier zoom size, 10 by default. The setter passes the value to
 * UtilValueRange.ClampInt with bounds 4 and 36, CopyFrom goes through that setter, and Reset
 * writes 10 straight into the field.
 */
namespace valsaVia.Interface
{
    public class ScreenOperationSettings
    {
        public ScreenOperationSettings()
        {
        }



        /// <summary>
        /// 放大镜的大小
        /// </summary>
        private int _pixelSize = 10;

        public int PixelZoomSize
        {
            get { return _pixelSize; }
            set { _pixelSize = value; UtilValueRange.ClampInt(ref _pixelSize, 4, 36); }
        }


        public void CopyFrom(ScreenOperationSettings data)
        {
            if (data != null)
            {
                this.PixelZoomSize = data.PixelZoomSize;
            }
        }

        public void Reset()
        {
            this._pixelSize = 10;
        }
    }
}
