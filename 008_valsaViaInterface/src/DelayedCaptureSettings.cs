/*
 * Holds the options for a delayed screen capture: a delay in seconds, 12 by default, and a capture
 * type, Region by default. The DelayedSeconds setter stores the value and then passes the field by
 * reference to UtilValueRange.ClampInt with bounds 0 and 90. CopyFrom goes through the setters, so
 * copied delays meet the same bounds, while Reset writes the defaults straight into the fields.
 */
namespace valsaVia.Interface
{
/// <summary>
///  延时截图选项
/// </summary>
    public class DelayedCaptureSettings 
    {

        public DelayedCaptureSettings()
        {
        }


        /// <summary>
        /// 延时秒数
        /// </summary>
        private int _delayedSeconds = 12;

        public int DelayedSeconds
        {
            get { return _delayedSeconds; }
            set { _delayedSeconds = value; UtilValueRange.ClampInt(ref _delayedSeconds, 0, 90); }
        }

        /// <summary>
        /// 截图类型
        /// </summary>
        private ScreenCaptureType _captureType = ScreenCaptureType.Region;

        public ScreenCaptureType CaptureType
        {
            get { return _captureType; }
            set { _captureType = value; }
        }

        public void CopyFrom(DelayedCaptureSettings data)
        {
            if (data != null)
            {
                this.DelayedSeconds = data.DelayedSeconds;
                this.CaptureType = data.CaptureType;
            }
        }

        /// <summary>
        /// 重设
        /// </summary>
        public void Reset()
        {
            this._delayedSeconds = 12;
            this._captureType = ScreenCaptureType.Region;
        }
    }
}
