/*
 * Records a URL, a file name and an ImageType for a network image. Both strings start empty rather
 * than null, and the type starts as IMG_UNKNOWN. No setter checks its input, so null or
 * inconsistent values are stored as given.
 */
namespace valsaVia.Interface
{
    public class NetworkImage
    {
        public NetworkImage()
        {
            _url = string.Empty;
            _file = string.Empty;
            _imageType = ImageType.IMG_UNKNOWN;
        }

        public string URL
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public string FileName
        {
            get
            {
                return _file;
            }
            set
            {
                _file = value;
            }
        }

        public ImageType ImageType
        {
            get
            {
                return _imageType;
            }
            set
            {
                _imageType = value;
            }
        }

        private string _url;
        private string _file;
        private ImageType _imageType;
    }
}
