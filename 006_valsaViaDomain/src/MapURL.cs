/*
 * Holds three map page addresses, each preset in the constructor and replaceable through its own
 * property with no checks on the value.
 */
using valsaVia.Interface;

namespace valsaVia.Domain
{
	public class MapURL
	{
		string _urlGoogleMap;
		string _urlOpenStreetMap;
		string _urlAMap;

		/// <summary>
		/// The defaults are fixed here; a setter given null or an empty string stores it as is.
		/// </summary>
		public MapURL()
		{
			_urlGoogleMap = "http://www.mapviewer.example/map/google/map.htm";
			_urlOpenStreetMap = "http://www.mapviewer.example/map/openstreetmap/map.htm";
			_urlAMap = "http://www.mapviewer.example/map/amap/map.htm";
		}

		public string GoogleMap
		{
			set
			{
				_urlGoogleMap = value;
			}
			get
			{
				return _urlGoogleMap;
			}
		}

		public string OpenStreetMap
		{
			set
			{
				_urlOpenStreetMap = value;
			}
			get
			{
				return _urlOpenStreetMap;
			}
		}

		public string AMap
		{
			set
			{
				_urlAMap = value;
			}
			get
			{
				return _urlAMap;
			}
		}
	}
}
