/*
 * Builds a polyline outline of a rounded rectangle as a list of points. The radius is first
 * clamped to half the shorter side. A radius of zero or less falls back to the rectangle's four
 * corners from UtilGraphic.GetCorners. Otherwise it walks the top, right, bottom and left edges in
 * that order, adding each edge's two straight endpoints and then the quarter arc from
 * InterpolationCircle.GetQuarter that turns toward the next edge.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    internal static class InterpolationRoundRect
    {
        public static List<PointF> GetPoints(RectangleF r, float cornerRadius)
        {
            List<PointF> pts = null;

            // If the corner radius is too large, consider it as max I can have
            float min = r.Width > r.Height ? r.Height : r.Width;
            // Example: a 100 x 40 rectangle with radius 30 gives min 40, so the radius becomes 20;
            // at exactly half, the two points of each short side land on the same spot (right
            // side: Y+20 twice).
            if (cornerRadius > min / 2)
            {
                cornerRadius = min / 2;
            }

            // if the corner radius is too small, just get 4 points
            if (cornerRadius <= 0)
            {
                pts = UtilGraphic.GetCorners(r);
                return pts;
            }

            pts = new List<PointF>();
            List<PointF> arc;

            // top & upper right corner
            AddPoint(pts, r.X + cornerRadius, r.Y);
            AddPoint(pts, r.Right - cornerRadius, r.Y);
            // Each arc is centred one radius in from its corner, e.g. (Right-r, Y+r) for the upper
            // right, so it joins the end of the current edge to the start of the next one.
            arc = InterpolationCircle.GetQuarter(r.Right - cornerRadius, r.Y + cornerRadius, cornerRadius, EightWayDirection.RightTop, false);
            pts.AddRange(arc);

            // right & lower right corner
            AddPoint(pts, r.Right, r.Y + cornerRadius);
            AddPoint(pts, r.Right, r.Bottom - cornerRadius);
            arc = InterpolationCircle.GetQuarter(r.Right - cornerRadius, r.Bottom - cornerRadius, cornerRadius, EightWayDirection.RightBottom, false);
            pts.AddRange(arc);

            // bottom & lower left corner
            AddPoint(pts, r.Right - cornerRadius, r.Bottom);
            AddPoint(pts, r.X + cornerRadius, r.Bottom);
            arc = InterpolationCircle.GetQuarter(r.X + cornerRadius, r.Bottom - cornerRadius, cornerRadius, EightWayDirection.LeftBottom, false);
            pts.AddRange(arc);

            // left & upper left corner
            AddPoint(pts, r.X, r.Bottom - cornerRadius);
            AddPoint(pts, r.X, r.Y + cornerRadius);
            arc = InterpolationCircle.GetQuarter(r.X + cornerRadius, r.Y + cornerRadius, cornerRadius, EightWayDirection.LeftTop, false);
            pts.AddRange(arc);

            return pts;
        }

        /// <summary>
        /// Takes doubles and narrows them to float for PointF.
        /// </summary>
        private static void AddPoint(List<PointF> pts, double x, double y)
        {
            pts.Add(new PointF((float)x, (float)y));
        }
    }
}
