/*
 * Map display options: provider, map type, zoom level, and flags for showing the scale bar and
 * direction. The defaults are OpenStreetMap, a road map, Constants.DefaultMapZoomLevel and both
 * flags off. The zoom setter keeps the value non-negative. CopyFrom writes the fields directly,
 * and Reset restores the constructor values.
 */
namespace valsaVia.Interface
{
	public class MapSettings
	{
		private MapProvider _mapProvider;
		private bool _showScalebar;
        private bool _showDirection;
		private int _zoomLevel;
		private MapType _mapType;

		public MapSettings()
		{
			_mapProvider = MapProvider.OpenStreetMap;
			_showScalebar = false;
			_zoomLevel = Constants.DefaultMapZoomLevel;
			_mapType = MapType.RoadMap;
            _showDirection = false;
        }
		
        public MapProvider MapProvider
		{
			get { return _mapProvider; }
			set { _mapProvider = value; }
		}

		public bool ShowScalebar
		{
			get { return _showScalebar; }
			set { _showScalebar = value; }
		}

        public bool ShowDirection
		{
			get { return _showDirection; }
			set { _showDirection = value; }
		}

		/// <summary>
		/// Only a lower bound is applied. Setting -3 stores 0, while large values are stored as
		/// given.
		/// </summary>
		public int ZoomLevel
		{
			get { return _zoomLevel; }
			set
			{
				_zoomLevel = value;
				if (_zoomLevel < 0)
					_zoomLevel = 0;
			}
		}

		public MapType MapType
		{
			get { return _mapType; }
			set { _mapType = value; }
		}

        /// <summary>
        /// Assigns fields directly, bypassing the ZoomLevel setter, so the copied zoom is exactly
        /// what the source holds.
        /// </summary>
        public void CopyFrom(MapSettings data)
        {
            if (data != null)
            {
                _mapProvider = data.MapProvider;
                _mapType = data.MapType;
                _zoomLevel = data.ZoomLevel;
                _showScalebar = data.ShowScalebar;
                _showDirection = data.ShowDirection;
            }
        }

        public void Reset()
        {
            _mapProvider = MapProvider.OpenStreetMap;
            _showScalebar = false;
            _zoomLevel = Constants.DefaultMapZoomLevel;
            _mapType = MapType.RoadMap;
            _showDirection = false;
        }
    }
}
