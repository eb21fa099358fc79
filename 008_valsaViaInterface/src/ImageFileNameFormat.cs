/*
 * Holds how new image files are named, the JPEG quality, and a counter that numbers the files. The
 * constructor calls Reset, so a new instance starts with the default prefix, an empty appendix,
 * automatic numbering with five digits and leading zeros, PNG type and quality 95. CopyFrom takes
 * every field from another format, including the counter. GetAutoNumber reads the counter and then
 * advances it.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// How new image files are named: prefix, an automatic part (a counter with a number of
    /// digits, or a timestamp), appendix, and the image type that gives the extension.
    /// </summary>
    public class ImageFileNameFormat
    {
        public const string DefaultPrefix = "Image";
        public const int DefaultAutoNumberDigits = 5;
        public const int DefaultJPEGQuality = 95;

        private string _prefix;
        private string _appendix;
        private AutoFileNameType _autoFileNameType;
        private int _autoNumberDigits;
        /// <summary>
        /// Starts at 0 and changes only through GetAutoNumber, the setter, CopyFrom or Reset.
        /// Incrementing ulong.MaxValue wraps to 0 in the default unchecked context.
        /// </summary>
        private ulong _autoNumberCounter;
        private bool _numberWithLeadingZeros;
        private ImageType _imageType;
        private int _jpegQuality;

        public ImageFileNameFormat()
        {
            // Reset assigns every field, so a new instance matches a freshly reset one.
            Reset();
        }

        public string Prefix
        {
            get { return _prefix; }
            set { _prefix = value; }
        }

        public string Appendix
        {
            get { return _appendix; }
            set { _appendix = value; }
        }

        public AutoFileNameType AutoFileNameType
        {
            get { return _autoFileNameType; }
            set { _autoFileNameType = value; }
        }

        public int AutoNumberDigits
        {
            get { return _autoNumberDigits; }
            // There is no range check here, so zero or a negative digit count is stored as given.
            set { _autoNumberDigits = value; }
        }

        /// <summary>
        /// The number the next automatically numbered file gets.
        /// </summary>
        public ulong AutoNumberCounter
        {
            get { return _autoNumberCounter; }
            set { _autoNumberCounter = value; }
        }

        public bool NumberWithLeadingZeros
        {
            get { return _numberWithLeadingZeros; }
            set { _numberWithLeadingZeros = value; }
        }

        public ImageType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }

        public int JPEGQuality
        {
            get { return _jpegQuality; }
            set { _jpegQuality = value; }
        }

        /// <summary>
        /// Returns the counter for a new file and advances it, so each file gets its own number.
        /// </summary>
        public ulong GetAutoNumber()
        {
            // Example: with the counter at 7, this call returns 7 and leaves 8 for the next call.
            ulong number = _autoNumberCounter;
            _autoNumberCounter++;
            return number;
        }

        public void CopyFrom(ImageFileNameFormat data)
        {
            if (data != null)
            {
                _prefix = data.Prefix;
                _appendix = data.Appendix;
                _autoFileNameType = data.AutoFileNameType;
                _autoNumberDigits = data.AutoNumberDigits;
                // The counter is copied too, so the copy continues numbering from the source's
                // next value.
                _autoNumberCounter = data.AutoNumberCounter;
                _numberWithLeadingZeros = data.NumberWithLeadingZeros;
                _imageType = data.ImageType;
                _jpegQuality = data.JPEGQuality;
            }
        }

        public void Reset()
        {
            _prefix = DefaultPrefix;
            _appendix = string.Empty;
            _autoFileNameType = AutoFileNameType.AutoNumber;
            _autoNumberDigits = DefaultAutoNumberDigits;
            // Reset also restarts numbering at 0.
            _autoNumberCounter = 0;
            _numberWithLeadingZeros = true;
            _imageType = ImageType.Png;
            _jpegQuality = DefaultJPEGQuality;
        }
    }
}
