/*
 * Stores a focus point and a zoom factor, starting from a zero focus and a zoom of 100. CopyFrom
 * copies through the properties, so the zoom setter's range handling applies to copied values too.
 */
namespace valsaVia.Interface
{
    public class FillWithCurrentImageSettings
    {
        public FillWithCurrentImageSettings()
        {
            _focusX = 0.0;
            _focusY = 0.0;
            _zoom = 100.0;
        }

        public void CopyFrom(FillWithCurrentImageSettings data)
        {
            if (data != null)
            {
                this.FocusX = data.FocusX;
                this.FocusY = data.FocusY;
                this.ZoomFactor = data.ZoomFactor;
            }
        }

        public void Reset()
        {
            // Writes the fields directly and bypasses the zoom setter; 100.0 already lies within
            // 1.0 to 1000.0.
            _focusX = 0.0;
            _focusY = 0.0;
            _zoom = 100.0;
        }

        public double FocusX
        {
            get
            {
                return _focusX;
            }

            set
            {
                _focusX = value;
            }
        }

        public double FocusY
        {
            get
            {
                return _focusY;
            }
            set
            {
                _focusY = value;
            }
        }

        public double ZoomFactor
        {
            get
            {
                return _zoom;
            }
            set
            {
                // The value is stored first and then passed by reference to
                // UtilValueRange.ClampDouble with the bounds 1.0 and 1000.0, which can rewrite the
                // field in place.
                _zoom = value;

                UtilValueRange.ClampDouble(ref _zoom, 1.0, 1000.0);
            }
        }

        private double _focusX;
        private double _focusY;
        private double _zoom;
    }
}
