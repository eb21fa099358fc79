namespace valsaVia.Interface
{
    /// <summary>
    /// A document's export settings: the target (file name and folder, from ImageExportSettings)
    /// with its JPEG quality and resize size kept in ImageOptions, and how the image is resized
    /// and saved. Equal settings compare equal, so a dialog that changed nothing is detected.
    /// </summary>
    public class ExportImageSettings : ImageExportSettings
    {
        private ImageResizeMode _resizeMode;
        private int _imageZoomFactor;
        private ImageType _imageType;

        public ExportImageSettings()
            : base()
        {
            _resizeMode = ImageResizeMode.KeepOriginalSize;
            _imageZoomFactor = 100;
            _imageType = ImageType.Unknown;
        }

        public int JpegQuality
        {
            get { return this.ImageOptions.JpegImageQuality; }
            set { this.ImageOptions.JpegImageQuality = value; }
        }

        public ImageResizeMode ResizeMode
        {
            get { return _resizeMode; }
            set { _resizeMode = value; }
        }

        /// <summary>
        /// Resize percentage, kept within 1 to 10000 like the common settings' factor.
        /// </summary>
        public int ImageZoomFactor
        {
            get { return _imageZoomFactor; }
            set
            {
                _imageZoomFactor = value;
                UtilValueRange.ClampInt(ref _imageZoomFactor, 1, 10000);
            }
        }

        public int ImageResizeWidth
        {
            get { return this.ImageOptions.ImageWidth; }
            set { this.ImageOptions.ImageWidth = value; }
        }

        public int ImageResizeHeight
        {
            get { return this.ImageOptions.ImageHeight; }
            set { this.ImageOptions.ImageHeight = value; }
        }

        public ImageType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }

        /// <summary>
        /// Takes image type, JPEG quality and resize mode and factor from the program-wide export
        /// defaults; the target and resize size stay.
        /// </summary>
        public void UpdateExportImageSettings(CommonExportImageSettings data)
        {
            if (data != null)
            {
                this.ImageType = data.ImageType;
                this.JpegQuality = data.JpegQuality;
                this.ResizeMode = data.ResizeMode;
                this.ImageZoomFactor = data.ImageZoomFactor;
            }
        }

        public void CopyFrom(ExportImageSettings data)
        {
            if (data != null)
            {
                base.CopyFrom(data);
                _resizeMode = data.ResizeMode;
                _imageZoomFactor = data.ImageZoomFactor;
                _imageType = data.ImageType;
            }
        }

        public ExportImageSettings Clone()
        {
            ExportImageSettings copy = new ExportImageSettings();
            copy.CopyFrom(this);
            return copy;
        }

        public override bool Equals(object obj)
        {
            ExportImageSettings data = obj as ExportImageSettings;
            if (data == null)
            {
                return false;
            }

            return this.FileName == data.FileName
                && this.ImagePath == data.ImagePath
                && this.JpegQuality == data.JpegQuality
                && this.ResizeMode == data.ResizeMode
                && this.ImageZoomFactor == data.ImageZoomFactor
                && this.ImageResizeWidth == data.ImageResizeWidth
                && this.ImageResizeHeight == data.ImageResizeHeight
                && this.ImageType == data.ImageType;
        }

        public override int GetHashCode()
        {
            return (this.FileName ?? string.Empty).GetHashCode() ^ (int)_imageType ^ (_imageZoomFactor << 8);
        }
    }
}
