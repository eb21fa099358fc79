using System.Collections.Generic;
using System.Drawing;

using valsaVia.Utility;

namespace valsaVia.Curve
{
    /// <summary>
    /// Square wave: 2 * ridges + 1 equal segments, where the first segment, the last segment and every
    /// second one in between lie on the base line.
    /// </summary>
    public class SquareLine
    {
        #region public function

        public static List<PointF> GenerateCurve(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight)
        {
            double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            if (dist <= 0 || ridges <= 0 || waveHeight <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            // Segments alternate between the base line and a ridge, leaving a flat lead-in and
            // lead-out. For example, 3 ridges give 7 segments of dist / 7, and the odd count of
            // segments puts the final one on the line.
            int totalSegments = ridges * 2 + 1;
            double lengthRidge = dist / totalSegments;
            if (lengthRidge <= 1e-06 || waveHeight <= 1e-06)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            List<PointF> pts = new List<PointF>();

            double x = ptFrom.X;
            double y = ptFrom.Y;
            double xend = ptTo.X;

            double hh = waveHeight / 2;
            double yDown = y - hh;
            double yUp = y + hh;

            //Seg1
            double xa = x;
            bool bForwardDownside = !flipped;
            bool bFirst = true;
            double yy;
            for (int i = 0; i < totalSegments; ++i)
            {
                //Seg1
                yy = bFirst ? y : (bForwardDownside ? yDown : yUp);
                // Adding both ends of each segment at the same y creates the vertical jumps
                // between segments.
                pts.Add(new PointF((float)xa, (float)yy));

                //Seg2
                xa = x + lengthRidge * (i + 1);
                pts.Add(new PointF((float)xa, (float)yy));

                bFirst = !bFirst;
            }//for i

            //Rotate
            double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
            RotatePoints(pts, ptFrom, angle);

            return pts;
        }

        #endregion

        #region private function

        static void RotatePoints(List<PointF> pts, PointF ptOrg, double angle)
        {
            SimpleTransformer tf = new SimpleTransformer(angle, ptOrg.X, ptOrg.Y);
            tf.TransformPoints(pts);
        }

        static List<PointF> ConstructStraightLine(PointF ptFrom, PointF ptTo)
        {
            List<PointF> pts = new List<PointF>() { ptFrom, ptTo };
            return pts;
        }

        #endregion

    }
}
