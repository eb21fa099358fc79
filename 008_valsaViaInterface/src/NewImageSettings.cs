/*
 * Defaults for creating a new image. They cover pixel size (640 by 480 at first), background
 * colour, default folder, file-name format and advanced size options. Width and height are passed
 * through ClampInt with bounds 1 and 20000. Transparency is held only in the background colour's
 * alpha. CopyFrom and Reset work in place on the owned colour, format and size objects, so
 * references obtained earlier keep seeing current values unless a setter replaces those objects.
 */
namespace valsaVia.Interface
{
    public class NewImageSettings
    {
        public const int MaxImageSize = 20000;
        public const int MinImageSize = 1;

        private int _imageWidth;
        private int _imageHeight;
        private SimpleColor _bgColor;
        private string _defaultFolder;        
        private ImageFileNameFormat _fileNameFormat;
        private AdvancedImageSizeSettings _advancedSizeSettings;

        public NewImageSettings()
        {
            _imageWidth = 640;
            _imageHeight = 480;
            // SimpleColor.White builds a new instance on each access, so the in-place changes made
            // later affect only this object's colour.
            _bgColor = SimpleColor.White;            
            _defaultFolder = string.Empty;            
            _fileNameFormat = new ImageFileNameFormat();
            _advancedSizeSettings = new AdvancedImageSizeSettings();
        }

        public void CopyFrom(NewImageSettings data)
        {
            if (data != null)
            {
                // Goes through the size setters, so the copied width and height are clamped again
                // here.
                this.ImageWidth = data.ImageWidth;
                this.ImageHeight = data.ImageHeight;
                this.BackgroundColor.CopyFrom(data.BackgroundColor);
                this.DefaultFolder = data.DefaultFolder;                                
                this.FileNameFormat.CopyFrom(data.FileNameFormat);
                this.AdvancedSizeSettings.CopyFrom(data.AdvancedSizeSettings);
            }
        }

        public void Reset()
        {
            _imageWidth = 640;
            _imageHeight = 480;
            // This SetColor overload also sets alpha to 255, so Reset turns a transparent
            // background opaque white.
            _bgColor.SetColor(255, 255, 255);            
            _fileNameFormat.Reset();
            _advancedSizeSettings.Reset();
            _defaultFolder = string.Empty;
        }

        public int ImageWidth
        {
            get
            {
                return _imageWidth;
            }
            set
            {
                _imageWidth = value;
                // With bounds 1 and 20000, setting 0 ends up as 1 and 25000 as 20000. The same
                // applies to the height.
                UtilValueRange.ClampInt(ref _imageWidth, MinImageSize, MaxImageSize);
            }
        }

        public int ImageHeight
        {
            get
            {
                return _imageHeight;
            }
            set
            {
                _imageHeight = value;
                UtilValueRange.ClampInt(ref _imageHeight, MinImageSize, MaxImageSize);
            }
        }

        public SimpleColor BackgroundColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        /// <summary>
        /// Only alpha 0 reads as transparent, so alpha 128 reads as not transparent. Setting false
        /// stores alpha 255, discarding any partial alpha. Setting true keeps the red, green and
        /// blue values.
        /// </summary>
        public bool IsTransparentBackground
        {
            get
            {
                return (_bgColor.Alpha <= 0);
            }
            set
            {
                if (value)
                {
                    _bgColor.Alpha = 0;
                }
                else
                {
                    _bgColor.Alpha = 255;
                }
            }
        }

        public ImageFileNameFormat FileNameFormat
        {
            get { return _fileNameFormat; }
            set { _fileNameFormat = value; }
        }

        public string DefaultFolder
        {
            get { return _defaultFolder; }
            set { _defaultFolder = value; }
        }

        public AdvancedImageSizeSettings AdvancedSizeSettings
        {
            get { return _advancedSizeSettings; }
            set { _advancedSizeSettings = value; }
        }

    }
}
