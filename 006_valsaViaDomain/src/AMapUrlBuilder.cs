/*
 * Builds a map page URL from the view state held in MapUrlBuilder fields: centre, zoom, map type
 * name, scalebar and marker flags, plus an optional direction. The property overrides report
 * scalebar and direction support, no map type support, and a zoom range of 3 to 19.
 */
using System;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class AMapUrlBuilder : MapUrlBuilder
    {
        public AMapUrlBuilder()
        { }

        public override String ConstructURL()
        {
            String maptype = GetMapTypeName(_mapType);
            String lat = UtilConverter.ToStringE(_centerY);
            String lon = UtilConverter.ToStringE(_centerX);
            String b1 = GetBoolString(_hasScalebar);
            // The marker flag is forced off while a direction is shown, so it is only set when
            // _showMarker is true and _showDirection is false.
            String b2 = GetBoolString(_showMarker && !_showDirection);

            // _centerY goes to lat and _centerX to lng.
            String url = String.Format("{0}?lat={1}&lng={2}&zoom={3}&type={4}&scalebar={5}&marker={6}",
                _baseURL, lat, lon, _zoomLevel, maptype, b1, b2);

            // The imgdir parameter is appended only when a direction is shown.
            if (_showDirection)
            {
                String par = String.Format("&imgdir={0}", UtilConverter.ToStringE(_direction));
                url += par;
            }

            return url;
        }

        public override bool SupportMapType
        {
            get { return false; }
        }

        public override bool SupportScalebar
        {
            get { return true; }
        }

        public override bool SupportDirection
        {
            get { return true; }
        }

        public override int MinZoomLevel
        {
            get { return 3; }
        }

        public override int MaxZoomLevel
        {
            get { return 19; }
        }
    }
}
