/*
 * Calibrates image pixels against a real-world length unit by pairing a distance measured in
 * pixels with the same distance in units; UnitsPerPixel gives the ratio. The setters keep both
 * distances positive by replacing non-positive input with 1.0, so the ratio never divides by zero
 * for values set through them. Enabled and UnitID are copied along with the scale in CopyFrom but
 * do not affect the calculation.
 */
namespace valsaVia.Interface
{
    public class ImageLengthScaleInfo
    {
        public ImageLengthScaleInfo()
        {
            _enabled = false;
            _unitID = string.Empty;
            _distanceInPixels = 1.0;
            _distanceInUnits = 1.0;
        }

        public void CopyFrom(ImageLengthScaleInfo data)
        {
            if (data != null)
            {
                this.Enabled = data.Enabled;
                this.UnitID = data.UnitID;
                this.DistanceInPixels = data.DistanceInPixels;
                this.DistanceInUnits = data.DistanceInUnits;
            }
        }

        public void Reset()
        {
            _enabled = false;
            _unitID = string.Empty;
            _distanceInPixels = 1.0;
            _distanceInUnits = 1.0;
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }

            set
            {
                _enabled = value;
            }
        }

        public string UnitID
        {
            get
            {
                return _unitID;
            }

            set
            {
                _unitID = value;
            }
        }

        public double DistanceInPixels
        {
            get
            {
                return _distanceInPixels;
            }

            set
            {
                _distanceInPixels = value;

                // Non-positive input is replaced by 1.0 rather than a small floor, so -3 and 0
                // both become 1.0.
                if (_distanceInPixels <= 0.0)
                {
                    _distanceInPixels = 1.0;
                }
            }
        }

        public double DistanceInUnits
        {
            get
            {
                return _distanceInUnits;
            }

            set
            {
                _distanceInUnits = value;

                if (_distanceInUnits <= 0.0)
                {
                    _distanceInUnits = 1.0;
                }
            }
        }

        public double UnitsPerPixel
        {
            get
            {
                // For example, 200 pixels matching 50 units gives 50 / 200 = 0.25 units per pixel.
                // With the defaults of 1.0 and 1.0 the ratio is 1.
                return _distanceInUnits / _distanceInPixels;
            }
        }

        private bool _enabled;
        private string _unitID;
        private double _distanceInPixels;
        private double _distanceInUnits;
    }
}
