/*
 * Builds a map page URL from the MapUrlBuilder fields in the same way as the other builder, but
 * without a type parameter. Its overrides report no scalebar support, direction support, and a
 * maximum zoom of 18. The remaining capabilities come from MapUrlBuilder.
 */
using System;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    class OpenStreetMapUrlBuilder : MapUrlBuilder
    {
        public OpenStreetMapUrlBuilder()
        { }

        public override String ConstructURL()
        {
            String lat = UtilConverter.ToStringE(_centerY);
            String lon = UtilConverter.ToStringE(_centerX);
            String b1 = GetBoolString(_hasScalebar);
            // The marker flag is off whenever a direction is shown; in that case the direction
            // goes in imgdir instead.
            String b2 = GetBoolString(_showMarker && !_showDirection);

            String url = String.Format("{0}?lat={1}&lng={2}&zoom={3}&scalebar={4}&marker={5}",
                _baseURL, lat, lon, _zoomLevel, b1, b2);

            // The imgdir parameter is added only when _showDirection is true.
            if (_showDirection)
            {
                String par = String.Format("&imgdir={0}", UtilConverter.ToStringE(_direction));
                url += par;
            }

            return url;
        }

        public override bool SupportScalebar
        {
            get { return false; }
        }

        public override bool SupportDirection
        {
            get { return true; }
        }

        public override int MaxZoomLevel
        {
            get { return 18; }
        }
    }
}
