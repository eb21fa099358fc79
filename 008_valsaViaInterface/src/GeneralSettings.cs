/*
 * Holds the zoom-around-mouse switch and three display precisions, for distance, area and angle.
 * Each precision setter keeps its value between MinGeneralPrecision and MaxGeneralPrecision.
 * Defaults come from field initializers, which is why the constructor is empty. Reset writes the
 * same defaults again, and CopyFrom assigns through the setters so copied precisions are limited
 * again.
 */
namespace valsaVia.Interface
{
    public class GeneralSettings
    {
        bool _zoomAroundMousePosition;
        int _distancePrecision = DefaultDistancePrecision;
        int _anglePrecision = DefaultAnglePrecision;
        int _areaPrecision = DefaultAreaPrecision;

        /// <summary>
        /// The bounds 0 to 30 apply to all three precisions, so changing them alters what every
        /// precision setter accepts.
        /// </summary>
        public const int DefaultDistancePrecision = 3;
        public const int DefaultAreaPrecision = 3;
        public const int MinGeneralPrecision = 0;
        public const int MaxGeneralPrecision = 30;
        public const int DefaultAnglePrecision = 2;

        public GeneralSettings()
        {
        }

        /// <summary>
        /// Zoom around mouse goes back to false, the same as the field's implicit default.
        /// </summary>
        public void Reset()
        {
            _distancePrecision = DefaultDistancePrecision;
            _areaPrecision = DefaultAreaPrecision;
            _anglePrecision = DefaultAnglePrecision;
            _zoomAroundMousePosition = false;
        }

        /// <summary>
        /// A null source changes nothing.
        /// </summary>
        public void CopyFrom(GeneralSettings data)
        {
            if (data != null)
            {
                DistancePrecision = data.DistancePrecision;
                AreaPrecision = data.AreaPrecision;
                AnglePrecision = data.AnglePrecision;
                ZoomAroundMousePosition = data.ZoomAroundMousePosition;
            }
        }

        public int DistancePrecision
        {
            get
            {
                return _distancePrecision;
            }
            set
            {
                _distancePrecision = value;
                // The value is stored first, then passed by reference to UtilValueRange.ClampInt
                // with the 0 and 30 bounds. AreaPrecision and AnglePrecision follow the same
                // pattern.
                UtilValueRange.ClampInt(ref _distancePrecision, GeneralSettings.MinGeneralPrecision, GeneralSettings.MaxGeneralPrecision);
            }
        }

        public int AreaPrecision
        {
            get
            {
                return _areaPrecision;
            }
            set
            {
                _areaPrecision = value;
                UtilValueRange.ClampInt(ref _areaPrecision, GeneralSettings.MinGeneralPrecision, GeneralSettings.MaxGeneralPrecision);
            }
        }

        public int AnglePrecision
        {
            get
            {
                return _anglePrecision;
            }
            set
            {
                _anglePrecision = value;
                UtilValueRange.ClampInt(ref _anglePrecision, GeneralSettings.MinGeneralPrecision, GeneralSettings.MaxGeneralPrecision);
            }
        }

        public bool ZoomAroundMousePosition
        {
            get
            {
                return _zoomAroundMousePosition;
            }
            set
            {
                _zoomAroundMousePosition = value;
            }
        }
    }
}
