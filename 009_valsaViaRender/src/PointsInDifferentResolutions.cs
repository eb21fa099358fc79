/*
 * Keeps three copies of a polyline, at low, mid and high detail, and returns the one that suits a
 * zoom factor; ResolutionResolver picks the level. The lists are handed out and filled by
 * reference. GetPoints returns the live list, and SetPoints copies the given points into the list
 * already held. Any level other than Low or High maps to the mid list.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    internal class PointsInDifferentResolutions
    {
        private List<PointF> _lowResPoints;
        private List<PointF> _midResPoints;
        private List<PointF> _highResPoints;

        public PointsInDifferentResolutions()
        {
            _lowResPoints = new List<PointF>();
            _midResPoints = new List<PointF>();
            _highResPoints = new List<PointF>();
        }

        public void Clear()
        {
            _lowResPoints.Clear(); _midResPoints.Clear(); _highResPoints.Clear();
        }

        public List<PointF> GetPoints(double zoomFactor)
        {
            List<PointF> pts;
            // Unlike RoundCornersManager.GetPoints, the zoom thresholds here come from
            // ResolutionResolver.
            ResolutionLevel resolution = ResolutionResolver.DetermineResolution(zoomFactor);

            switch (resolution)
            {
                case ResolutionLevel.Low: pts = this.LowResolutionPoints; break;
                case ResolutionLevel.High: pts = this.HighResolutionPoints; break;
                default: pts = this.MidResolutionPoints; break;
            }

            return pts;
        }

        public void SetPoints(ResolutionLevel resolution, List<PointF> pts)
        {
            List<PointF> target;
            switch (resolution)
            {
                case ResolutionLevel.Low: target = this.LowResolutionPoints; break;
                case ResolutionLevel.High: target = this.HighResolutionPoints; break;
                default: target = this.MidResolutionPoints; break;
            }
            // A null list leaves the target untouched, while an empty list clears it.
            if (pts != null)
            {
                target.Clear();
                target.AddRange(pts);
            }
        }

        /// <summary>
        /// Moves every point at all three levels in place, so lists already handed out by GetPoints
        /// see the shift.
        /// </summary>
        public void TranslatePoints(float xDelta, float yDelta)
        {
            UtilGraphic.TranslatePoints(_lowResPoints, xDelta, yDelta);
            UtilGraphic.TranslatePoints(_midResPoints, xDelta, yDelta);
            UtilGraphic.TranslatePoints(_highResPoints, xDelta, yDelta);
        }

        /// <summary>
        /// Assigning a new list replaces the object itself, so lists returned earlier no longer
        /// reflect this instance.
        /// </summary>
        public List<PointF> LowResolutionPoints { get { return _lowResPoints; } set { _lowResPoints = value; } }

        public List<PointF> MidResolutionPoints { get { return _midResPoints; } set { _midResPoints = value; } }

        public List<PointF> HighResolutionPoints { get { return _highResPoints; } set { _highResPoints = value; } }
    }
}
