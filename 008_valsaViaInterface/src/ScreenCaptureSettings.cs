/*
 * Gathers the screen-capture preferences: a DialogMinimizedTime value, flags for magnifier,
 * cursor, colour inversion and watermark, an output destination and folder, and nested objects for
 * the fixed region, delayed capture, file-name format and global hotkeys. The constructor creates
 * every nested object. CopyFrom and Reset then work on those existing instances through their own
 * CopyFrom and Reset, so references handed out by the getters stay part of this object. Because of
 * that, the nested properties must not be set to null before either call, or the call throws
 * NullReferenceException.
 */
using System.Drawing;
using System.ComponentModel;

namespace valsaVia.Interface
{
    public class ScreenCaptureSettings
    {
        public ScreenCaptureSettings()
        {
            this._captureCursor = false;
            this._invertColors = false;
            this._applyWatermark = false;
            this._showPixelMagnifier = true;
            this._fixedRegion = new FixedRegionSettings();
            this._delayedCapture = new DelayedCaptureSettings();
            this._fileFolder = string.Empty;
            this._imageFileNameFormat = new ImageFileNameFormat();
            this._globalHotkeys = new HotkeySettings();

        }

        /// <summary>
        /// 对话框隐藏时间
        /// </summary>
        private int _dialogMinimizedTime = 400;

        public int DialogMinimizedTime
        {
            get { return _dialogMinimizedTime; }
            // The value is stored and then passed by reference to UtilValueRange.ClampInt with
            // bounds 200 and 2000. The bounds are written as literals rather than read from the
            // static fields below, so changing those fields does not move them.
            set
            {
                _dialogMinimizedTime = value;
                UtilValueRange.ClampInt(ref _dialogMinimizedTime, 200, 2000);
            }
        }
        /// <summary>
        /// These public statics are not read by the setter or by Reset, which use their own
        /// literals.
        /// </summary>
        public static int MinDialogMinimizedTime = 200;
        public static int MaxDialogMinimizedTime = 2000;
        public static int DefaultDialogMinimizedTime = 400;

        private FixedRegionSettings _fixedRegion;


        public FixedRegionSettings FixedRegion
        {
            get { return _fixedRegion; }
            set { _fixedRegion = value; }
        }
        private DelayedCaptureSettings _delayedCapture;


        public DelayedCaptureSettings DelayedCapture
        {
            get { return _delayedCapture; }
            set { _delayedCapture = value; }
        }

        /// <summary>
        /// 是否显示屏幕放大镜
        /// </summary>
        private bool _showPixelMagnifier;

        public bool ShowPixelMagnifier
        {
            get { return _showPixelMagnifier; }
            set { _showPixelMagnifier = value; }
        }
        /// <summary>
        /// 截图时抓取鼠标
        /// </summary>
        private bool _captureCursor;

        public bool CaptureCursor
        {
            get { return _captureCursor; }
            set { _captureCursor = value; }
        }

        /// <summary>
        /// 颜色反相
        /// </summary>
        private bool _invertColors;

        public bool InvertColors
        {
            get { return _invertColors; }
            set { _invertColors = value; }
        }


        /// <summary>
        /// 应用水印
        /// </summary>
        private bool _applyWatermark;

        public bool ApplyWatermark
        {
            get { return _applyWatermark; }
            set { _applyWatermark = value; }
        }

        /// <summary>
        ///  抓图目标
        /// </summary>
        private ScreenCaptureDestination _destination;

        public ScreenCaptureDestination DestinationType
        {
            get { return _destination; }
            set { _destination = value; }
        }

        /// <summary>
        /// 文件位置
        /// </summary>
        private string _fileFolder;

        public string FileFolder
        {
            get { return _fileFolder; }
            set { _fileFolder = value; }
        }

        private ImageFileNameFormat _imageFileNameFormat;
        /// <summary>
        ///  抓图文件名
        /// </summary>
        public ImageFileNameFormat ImageFileNameFormat
        {
            get { return _imageFileNameFormat; }
            set { _imageFileNameFormat = value; }
        }

        /// <summary>
        /// 捕获热键
        /// </summary>
        private HotkeySettings _globalHotkeys;

        public HotkeySettings GlobalHotkeys
        {
            get { return _globalHotkeys; }
            set { _globalHotkeys = value; }
        }

        /// <summary>
        /// 拷贝从另外一个ScreenCaptureSettings对象中设置属性
        /// </summary>
        /// <param name="data"></param>
        public void CopyFrom(ScreenCaptureSettings data)
        {
            if (data != null)
            {
                // Scalar values go through the setters, so the copied minimized time meets the
                // same bounds again.
                this.DialogMinimizedTime = data.DialogMinimizedTime;
                this.ShowPixelMagnifier = data.ShowPixelMagnifier;
                this.CaptureCursor = data.CaptureCursor;
                this.InvertColors = data.InvertColors;
                this.ApplyWatermark = data.ApplyWatermark;

                // Nested objects are copied into the instances this object already holds rather
                // than by assigning the source's references, so this object keeps its own nested
                // instances.
                this.DelayedCapture.CopyFrom(data.DelayedCapture);
                this.FixedRegion.CopyFrom(data.FixedRegion);
                this.DestinationType=data.DestinationType;
                this.FileFolder = data.FileFolder;
                this.ImageFileNameFormat.CopyFrom(data.ImageFileNameFormat);
                this.GlobalHotkeys.CopyFrom(data.GlobalHotkeys);
            }
        }

        /// <summary>
        /// 设置固定区域的大小
        /// </summary>
        /// <param name="sz"></param>
        public void SetFixedRegionSize(Size sz)
        {
            // Both values pass through the FixedRegionSettings setters, so Size(0, 250) yields a
            // region of 1 by 250.
            this._fixedRegion.Width = sz.Width;
            this._fixedRegion.Height = sz.Height;
        }

        /// <summary>
        /// 设为默认值
        /// </summary>
        public void Reset()
        {
            // This writes the field directly, so the 400 default skips the setter. GlobalHotkeys
            // is not touched here and keeps its current state.
            this._dialogMinimizedTime = 400;
            this._captureCursor = false;
            this._invertColors = false;
            this._applyWatermark = false;
            this._fixedRegion.Reset();
            this._delayedCapture.Reset();
            this._showPixelMagnifier = true;
            // The constructor does not assign the destination, so a new instance starts at the
            // enum's default value, while Reset sets Editor.
            this._destination = ScreenCaptureDestination.Editor;
            this._fileFolder = string.Empty;
            this._imageFileNameFormat.Reset();

        }
    }
}
