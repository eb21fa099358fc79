/*
 * Holds the settings for repeating an item across an image: a TilePattern and four pixel values,
 * which WatermarkPositionInfo keeps as its Tile. The setters store any value unchanged.
 */
namespace valsaVia.Interface
{
    /// <summary>
    /// Repeats an item over the image: the pattern of the repeats, the offset of the first one
    /// and the gaps between them, in pixels.
    /// </summary>
    public class TileDef
    {
        private TilePattern _tilePattern;
        private double _xOffset;
        private double _yOffset;
        private double _xSeparation;
        private double _ySeparation;

        /// <summary>
        /// Grid is also the enum's zero value, so the pattern default matches the field's natural
        /// default. Offsets and separations start at 0.
        /// </summary>
        public TileDef()
        {
            _tilePattern = TilePattern.Grid;
        }

        public TilePattern TilePattern
        {
            get { return _tilePattern; }
            set { _tilePattern = value; }
        }

        public double XOffset
        {
            get { return _xOffset; }
            set { _xOffset = value; }
        }

        public double YOffset
        {
            get { return _yOffset; }
            set { _yOffset = value; }
        }

        public double XSeparation
        {
            get { return _xSeparation; }
            set { _xSeparation = value; }
        }

        public double YSeparation
        {
            get { return _ySeparation; }
            set { _ySeparation = value; }
        }

        public void CopyFrom(TileDef data)
        {
            // A null source leaves every value as it was rather than resetting it; otherwise all
            // five values are overwritten.
            if (data != null)
            {
                _tilePattern = data.TilePattern;
                _xOffset = data.XOffset;
                _yOffset = data.YOffset;
                _xSeparation = data.XSeparation;
                _ySeparation = data.YSeparation;
            }
        }
    }
}
