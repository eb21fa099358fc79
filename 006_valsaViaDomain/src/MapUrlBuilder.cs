using System;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Builds the address of a map page centred on an image's GPS position; each map provider
    /// has its own page parameters and says which options it supports.
    /// </summary>
    public abstract class MapUrlBuilder
    {
        protected string _baseURL = string.Empty;
        protected double _centerX;
        protected double _centerY;
        protected int _zoomLevel = 15;
        protected MapType _mapType = MapType.RoadMap;
        protected bool _hasScalebar;
        protected bool _showMarker = true;
        protected bool _showDirection;
        protected double _direction;

        /// <summary>
        /// Address of the provider's map page.
        /// </summary>
        public string BaseURL
        {
            get { return _baseURL; }
            set { _baseURL = value; }
        }

        /// <summary>
        /// Longitude of the map centre.
        /// </summary>
        public double CenterX
        {
            get { return _centerX; }
            set { _centerX = value; }
        }

        /// <summary>
        /// Latitude of the map centre.
        /// </summary>
        public double CenterY
        {
            get { return _centerY; }
            set { _centerY = value; }
        }

        /// <summary>
        /// Zoom level, kept within the provider's range.
        /// </summary>
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = Math.Max(MinZoomLevel, Math.Min(MaxZoomLevel, value)); }
        }

        public MapType MapType
        {
            get { return _mapType; }
            set { _mapType = value; }
        }

        public bool HasScalebar
        {
            get { return _hasScalebar; }
            set { _hasScalebar = value; }
        }

        public bool ShowMarker
        {
            get { return _showMarker; }
            set { _showMarker = value; }
        }

        public bool ShowDirection
        {
            get { return _showDirection; }
            set { _showDirection = value; }
        }

        /// <summary>
        /// Direction (degrees) the image was taken in.
        /// </summary>
        public double Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        public abstract String ConstructURL();

        public virtual bool SupportMapType
        {
            get { return true; }
        }

        public abstract bool SupportScalebar { get; }

        public abstract bool SupportDirection { get; }

        public virtual int MinZoomLevel
        {
            get { return 1; }
        }

        public virtual int MaxZoomLevel
        {
            get { return 18; }
        }

        /// <summary>
        /// The name of the map type as the map pages take it.
        /// </summary>
        protected static string GetMapTypeName(MapType mapType)
        {
            return mapType.ToString().ToLowerInvariant();
        }

        protected static string GetBoolString(bool value)
        {
            return value ? "1" : "0";
        }
    }
}
