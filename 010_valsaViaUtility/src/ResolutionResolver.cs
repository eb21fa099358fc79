using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class ResolutionResolver
    {
        private const double ZoomFactorMax = 3.0d;
        private const double ZoomFactorLow = 0.3d;

        /// <summary>
        /// Zoom of 3 or more gives High, 0.3 or less gives Low, and anything between gives
        /// Mid. Zero or negative zoom also gives Mid.
        /// </summary>
        public static ResolutionLevel DetermineResolution(double zoomFactor)
        {
            if (0.0d >= zoomFactor)
            {
                return ResolutionLevel.Mid;
            }

            ResolutionLevel targetLevel = ResolutionLevel.Mid;

            if (zoomFactor >= ZoomFactorMax) //zoom in 3 times
            {
                targetLevel = ResolutionLevel.High;
            }
            else if (zoomFactor <= ZoomFactorLow) //zoom out more than three times
            {
                targetLevel = ResolutionLevel.Low;
            }
            else //standard
            {
                targetLevel = ResolutionLevel.Mid;
            }

            return targetLevel;
                                
        }

        public static ResolutionLevel DetermineResolution(IImageSpaceConverter imageSpaceConverter)
        {
            // A null converter counts as zoom 1, which gives Mid.
            var zoomFactor = imageSpaceConverter == null ? 1.0d : imageSpaceConverter.ZoomFactor;

            return DetermineResolution(zoomFactor);
        }

    }
}
