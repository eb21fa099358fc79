/*
 * Describes a document's embedded image: whether there is one, its width and height, details of
 * the source file, a background color and a format version string. CopyFrom and Clear work on the
 * existing OriginalFileInfo and SimpleColor objects instead of replacing them. Version starts at
 * CurrentVersion and is changed by neither CopyFrom nor Clear, so it keeps whatever was last
 * assigned.
 */
using System;

namespace valsaVia.Interface
{
    public class IPDXFileInfo
    {
        public const string CurrentVersion = "1.0";

        public IPDXFileInfo()
        {
            _hasImageFile = false;
            _imageWidth = 0;
            _imageHeight = 0;
            _imageFileInfo = new OriginalFileInfo();
            _imageBackgroundColor = new SimpleColor(SimpleColor.Transparent);
        }

        public void CopyFrom(IPDXFileInfo data)
        {
            if (data != null)
            {
                // Dimensions go through the setters, so negative values arriving from the source
                // become zero.
                this.HasImageFile = data.HasImageFile;
                this.ImageWidth = data.ImageWidth;
                this.ImageHeight = data.ImageHeight;
                this.ImageFileInfo.CopyFrom(data.ImageFileInfo);
                this.ImageBackgroundColor.CopyFrom(data.ImageBackgroundColor);
            }
        }

        public void Clear()
        {
            _hasImageFile = false;
            _imageWidth = 0;
            _imageHeight = 0;
            _imageFileInfo.Clear();
            // Sets the background through SetColor with explicit components, whereas the
            // constructor starts from SimpleColor.Transparent.
            _imageBackgroundColor.SetColor(0, 255, 255, 255);
        }

        public string Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        public bool HasImageFile
        {
            get
            {
                return _hasImageFile;
            }

            set
            {
                _hasImageFile = value;
            }
        }

        public OriginalFileInfo ImageFileInfo
        {
            get
            {
                return _imageFileInfo;
            }

            set
            {
                _imageFileInfo = value;
            }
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

                // Negative widths are stored as zero, e.g. -1 becomes 0.
                if (_imageWidth < 0)
                {
                    _imageWidth = 0;
                }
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

                if (_imageHeight < 0)
                {
                    _imageHeight = 0;
                }
            }
        }

        public SimpleColor ImageBackgroundColor
        {
            get
            {
                return _imageBackgroundColor;
            }

            set
            {
                _imageBackgroundColor = value;
            }
        }

        /// <summary>
        /// Every new instance starts at CurrentVersion, "1.0".
        /// </summary>
        private string _version = CurrentVersion;
        private bool _hasImageFile;
        private int _imageWidth;
        private int _imageHeight;
        private SimpleColor _imageBackgroundColor;
        private OriginalFileInfo _imageFileInfo;
    }
}
