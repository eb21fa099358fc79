/*
 * Builds rounded-corner versions of a polyline at three detail levels through RoundCornerLines. It
 * returns the level that matches a zoom factor, or a requested resolution. UpdatePoints always
 * clears first, so a null settings object or a non-positive radius leaves all three lists empty.
 * The resolution properties expose RoundCornerLines' own lists, so Clear and CopyFrom modify them
 * in place.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class RoundCornersManager
    {
        private RoundCornerLines _roundCornerLines;

        public RoundCornersManager()
        {
            _roundCornerLines = new RoundCornerLines();
        }

        public void UpdatePoints(List<PointF> pts, RoundCornersSettings settings, bool closed = false)
        {
            Clear();
            if (settings == null || settings.Radius <= 0)
            {
                return;
            }
            _roundCornerLines.UpdatePoints(pts, settings.Radius, closed);
        }

        public void Clear()
        {
            _roundCornerLines.HighResolutionPoints.Clear();
            _roundCornerLines.MidResolutionPoints.Clear();
            _roundCornerLines.LowResolutionPoints.Clear();
        }

        /// <summary>
        /// Clears first, so a null argument leaves this manager with three empty lists.
        /// </summary>
        public void CopyFrom(RoundCornersManager data)
        {
            this.Clear();
            if (data != null)
            {
                LowResolutionPoints.AddRange(data.LowResolutionPoints);
                MidResolutionPoints.AddRange(data.MidResolutionPoints);
                HighResolutionPoints.AddRange(data.HighResolutionPoints);
            }
        }

        /// <summary>
        /// Fixed thresholds: zoom &lt;= 0 gives mid, &gt;= 3.0 gives high, and &lt;= 0.3 gives low,
        /// so 0.3 itself is low. Anything between 0.3 and 3.0 is mid. The live list is returned,
        /// not a copy.
        /// </summary>
        public List<PointF> GetPoints(double zoomFactor)
        {
            if (zoomFactor <= 0)
            {
                return MidResolutionPoints;
            }
            else if (zoomFactor >= 3.0)
            {
                return HighResolutionPoints;
            }
            else if (zoomFactor <= 0.3)
            {
                return LowResolutionPoints;
            }
            else
            {
                return MidResolutionPoints;
            }
        }

        /// <summary>
        /// Unlike the zoom overload, this returns a copy, so the caller may change it freely.
        /// </summary>
        public List<PointF> GetPoints(ResolutionLevel resolution)
        {
            List<PointF> src;
            switch (resolution)
            {
                case ResolutionLevel.Low: src = LowResolutionPoints; break;
                case ResolutionLevel.High: src = HighResolutionPoints; break;
                default: src = MidResolutionPoints; break;
            }
            List<PointF> pts = new List<PointF>();
            pts.AddRange(src);
            return pts;
        }

        public List<PointF> LowResolutionPoints { get { return _roundCornerLines.LowResolutionPoints; } }

        public List<PointF> MidResolutionPoints { get { return _roundCornerLines.MidResolutionPoints; } }

        public List<PointF> HighResolutionPoints { get { return _roundCornerLines.HighResolutionPoints; } }
    }
}
