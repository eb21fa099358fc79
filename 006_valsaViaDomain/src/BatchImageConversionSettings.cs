using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Settings of the batch image conversion: where the images come from and of which type,
    /// where the converted ones go and in which format, and the size and quality of the output.
    /// </summary>
    public class BatchImageConversionSettings
    {
        private string _sourceFolder = string.Empty;
        private SourceImageFormat _sourceImageFormat = SourceImageFormat.All;
        private string _destinationFolder = string.Empty;
        private OutputImageFormat _destinationImageFormat = OutputImageFormat.SameAsOriginal;
        private readonly ExportImageOptions _options = new ExportImageOptions();

        public string SourceFolder
        {
            get { return _sourceFolder; }
            set { _sourceFolder = value ?? string.Empty; }
        }

        public SourceImageFormat SourceImageFormat
        {
            get { return _sourceImageFormat; }
            set { _sourceImageFormat = value; }
        }

        public string DestinationFolder
        {
            get { return _destinationFolder; }
            set { _destinationFolder = value ?? string.Empty; }
        }

        public OutputImageFormat DestinationImageFormat
        {
            get { return _destinationImageFormat; }
            set { _destinationImageFormat = value; }
        }

        /// <summary>
        /// Output size (0: the source's size) and JPEG quality.
        /// </summary>
        public ExportImageOptions Options
        {
            get { return _options; }
        }

        public void CopyFrom(BatchImageConversionSettings data)
        {
            if (data == null)
            {
                return;
            }
            _sourceFolder = data.SourceFolder;
            _sourceImageFormat = data.SourceImageFormat;
            _destinationFolder = data.DestinationFolder;
            _destinationImageFormat = data.DestinationImageFormat;
            _options.CopyFrom(data.Options);
        }

        public void Reset()
        {
            _sourceFolder = string.Empty;
            _sourceImageFormat = SourceImageFormat.All;
            _destinationFolder = string.Empty;
            _destinationImageFormat = OutputImageFormat.SameAsOriginal;
            _options.Clear();
        }
    }
}
