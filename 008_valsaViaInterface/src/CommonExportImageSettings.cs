/*
 * Stores the options for exporting an image: target type, folder, file-name suffix, JPEG quality,
 * and a resize mode with a zoom percentage. The setters for quality and zoom keep their values in
 * range, and CopyFrom assigns through those setters, so copied values are limited again. Reset
 * restores the same defaults the constructor sets, so the two must be changed together.
 */
namespace valsaVia.Interface
{
    public class CommonExportImageSettings
    {
        ImageType _defaultImageType;
        string _exportFolder;
        string _fileNameAppendix;
        int _jpegQuality;
        int _resizeZoomPercentage;
        ImageResizeMode _resizeMode;

        public CommonExportImageSettings()
        {
            _defaultImageType = ImageType.IMG_UNKNOWN;
            _exportFolder = string.Empty;
            _fileNameAppendix = "_New";
            _jpegQuality = 95;
            _resizeMode = ImageResizeMode.KeepOriginalSize;
            _resizeZoomPercentage = 100;
        }

        public ImageType ImageType
        {
            get
            {
                return _defaultImageType;
            }
            set
            {
                _defaultImageType = value;
            }
        }

        public string ExportFolder
        {
            get { return _exportFolder; }
            set { _exportFolder = value; }
        }

        public string FileNameAppendix
        {
            get { return _fileNameAppendix; }
            set { _fileNameAppendix = value; }
        }

        public int JpegQuality
        {
            get { return _jpegQuality; }
            set
            {
                _jpegQuality = value;
                // The assigned value is stored first, then handed by reference to
                // UtilValueRange.ClampInt with bounds 0 and 100.
                UtilValueRange.ClampInt(ref _jpegQuality, 0, 100);
            }
        }

        public ImageResizeMode ResizeMode
        {
            get { return _resizeMode; }
            set { _resizeMode = value; }
        }

        public int ImageZoomFactor
        {
            get { return _resizeZoomPercentage; }
            // Zoom stays between 1 and 10000 percent: 0 or a negative value becomes 1, 25000
            // becomes 10000, and 100 is stored unchanged.
            set
            {
                _resizeZoomPercentage = value;
                if (_resizeZoomPercentage < 1)
                {
                    _resizeZoomPercentage = 1;
                    return;
                }
                if (_resizeZoomPercentage > 10000)
                {
                    _resizeZoomPercentage = 10000;
                    return;
                }
            }
        }

        /// <summary>
        /// A null source leaves every field as it was.
        /// </summary>
        public void CopyFrom(CommonExportImageSettings data)
        {
            if (data != null)
            {
                this.ImageType = data.ImageType;
                JpegQuality = data.JpegQuality;
                ExportFolder = data.ExportFolder;
                FileNameAppendix = data.FileNameAppendix;
                ResizeMode = data.ResizeMode;
                ImageZoomFactor = data.ImageZoomFactor;
            }
        }

        /// <summary>
        /// Writes the fields directly, bypassing the setters, since every default is already inside
        /// its range.
        /// </summary>
        public void Reset()
        {
            _defaultImageType = ImageType.IMG_UNKNOWN;
            _exportFolder = string.Empty;
            _fileNameAppendix = "_New";
            _jpegQuality = 95;
            _resizeMode = ImageResizeMode.KeepOriginalSize;
            _resizeZoomPercentage = 100;
        }
    }
}
