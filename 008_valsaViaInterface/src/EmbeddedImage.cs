/*
 * Holds an image used as a fill: its raw bytes and file name, alignment, fill mode, stretch, tile
 * and simple option settings, and an alpha that starts at 255. CopyFrom copies another instance's
 * values, the nested settings in place and the bytes into a fresh array, and Clone builds a new
 * instance through it. Reset and Clear drop only the file name, the bytes and the options.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public class EmbeddedImage : IDataSettings, ICloneable
    {
        private const string AttrX = "X";
        private const string AttrY = "Y";
        private const string AttrAlign = "Align";
        private const string AttrFileName = "FileName";
        private const string NodeImageData = "ImageData";

        private AlignType _align;
        private ImageFillType _fillType;

        private StretchSettings _stretch;
        private TileSettings _tile;

        private ImageSimpleOptions _options;

        private string _fileName;
        private byte[] _data;
        private int _alpha = 255;

        public EmbeddedImage()
        {
            _stretch = new StretchSettings();
            _tile = new TileSettings();
            _options = new ImageSimpleOptions();
        }

        public AlignType Align
        {
            get {return _align;}
            set {_align = value;}
        }

        public ImageFillType ImageFillType
        {
            get {return _fillType;}
            set {_fillType = value;}
        }

        public StretchSettings StretchSettings
        {
            get {return _stretch;}
            set {_stretch = value;}
        }

        public TileSettings TileSettings
        {
            get { return _tile; }
            set { _tile = value; }
        }

        public ImageSimpleOptions ImageOptions
        {
            get {return _options;}
            set {_options = value;}
        }

        public string FileName
        {
            get {return _fileName;}
            set {_fileName = value;}
        }

        public byte[] ImageData
        {
            get {return _data;}
            set {_data = value;}
        }

        public int Alpha
        {
            get {return _alpha;}
            set { _alpha = value;}
        }

        #region IDataSettings Members

        /// <summary>
        /// Arguments that are null or not an EmbeddedImage are ignored.
        /// </summary>
        public void CopyFrom(IDataSettings data)
        {
           EmbeddedImage image = data as EmbeddedImage;
            if (image != null)
            {
                _alpha = image.Alpha;
                _align = image.Align;
                _fillType = image.ImageFillType;
                _fileName = image.FileName;
                _stretch.CopyFrom(image.StretchSettings);
                _tile.CopyFrom(image.TileSettings);
                _options.CopyFrom(image.ImageOptions);
                
                // The bytes are duplicated, not shared, so later changes to either array do not
                // affect the other; a null or empty source gives an empty array here, never null.
                int len = image.ImageData == null ? 0 : image.ImageData.Length;
                if (len > 0)
                {
                    _data = new byte[len];
                    image.ImageData.CopyTo(_data, 0);
                }
                else
                {
                    _data = new byte[0];
                }
            }
        }

        /// <summary>
        /// Alignment, fill type, stretch, tile and alpha survive a reset; only what Clear touches
        /// changes.
        /// </summary>
        public void Reset()
        {
            Clear();
        }

        #endregion

        public void Clear()
        {
            _fileName = "";
            // Clear leaves ImageData null, unlike CopyFrom from an image without data, which
            // leaves it an empty array.
            _data = null;
            _options.Reset();
        }

        #region ICloneable Members

        /// <summary>
        /// The clone gets its own nested settings and byte array, because CopyFrom writes into the
        /// ones the new instance creates.
        /// </summary>
        public object Clone()
        {
            EmbeddedImage res = new EmbeddedImage();
            res.CopyFrom(this);
            return res;
        }

        #endregion
    }
}
