/*
 * Builds zigzag polylines between two points. Vertices are placed along a horizontal run from
 * ptFrom and alternate between half the wave height on either side of the base line; the list then
 * goes to SimpleTransformer with ptFrom and the angle of ptFrom→ptTo. GenerateCurve puts every
 * vertex, end points included, off the base line. GenerateCurve2 starts and ends on the base line,
 * with one peak centred in each ridge. Degenerate input yields just the two end points.
 */
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Utility;

namespace valsaVia.Curve
{
    public class ZigZagLine
    {
        #region public function

        public static List<PointF> GenerateCurve(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight)
        {
            double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            if (dist <= 0 || ridges <= 0 || waveHeight <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            // Vertices are evenly spaced over ridges + 1 intervals, since lengthEdge works out to
            // dist / (ridges + 1); dist 100 with 3 ridges gives key 2, lengthRidge 50 and
            // lengthEdge 25, so x = 0, 25, 50, 75, 100.
            double key = (ridges + 1) / 2.0;
            double lengthRidge = dist / key;
            double lengthEdge = lengthRidge / 2;
            if (lengthRidge <= 1e-06 || waveHeight <= 1e-06)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            List<PointF> pts = new List<PointF>();

            double x = ptFrom.X;
            double y = ptFrom.Y;
            double xend = ptTo.X;

            double yDown = y - waveHeight / 2;
            double yUp = y + waveHeight / 2;

            //From
            bool bForwardDownside = !flipped;
            // The first vertex sits half the wave height off the base line rather than at ptFrom;
            // unflipped, it is at y - waveHeight / 2.
            pts.Add(new PointF((float)x, (float)(bForwardDownside ? yDown : yUp)));

            //Middle - Toggled
            bForwardDownside = !bForwardDownside;
            for (int i = 0; i < ridges; i++)
            {
                //x coordinate update
                double xa = x + (i + 1) * lengthEdge;

                //y coordinate update
                double yy = bForwardDownside ? yDown : yUp;

                pts.Add(new PointF((float)xa, (float)yy));

                // After the loop the flag already names the next side, so the end point continues
                // the alternation: 3 ridges unflipped give down, up, down, up, down.
                bForwardDownside = !bForwardDownside;
            }//for i

            //To - Ignore a toggle
            pts.Add(new PointF((float)(x + (dist)), (float)((bForwardDownside ? yDown : yUp))));

            //Rotate
            double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
            RotatePoints(pts, ptFrom, angle);

            return pts;
        }

        public static List<PointF> GenerateCurve2(PointF ptFrom, PointF ptTo, bool flipped, int ridges, double waveHeight)
        {
            double dist = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            if (dist <= 0 || ridges <= 0 || waveHeight <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            // Each ridge gets its own interval with one vertex at its centre: dist 100 and 2
            // ridges give (0, y), (25, down), (75, up), (100, y) before rotation.
            double lengthRidge = dist / ridges;
            double lenghtEdge = lengthRidge / 2;
            if (lengthRidge <= 1e-06 || waveHeight <= 1e-06)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }

            List<PointF> pts = new List<PointF>();

            double x = ptFrom.X;
            double y = ptFrom.Y;
            double xend = ptTo.X;

            double yDown = y - waveHeight / 2;
            double yUp = y + waveHeight / 2;

            //From
            pts.Add(new PointF((float)x, (float)y));

            //Middle - Toggled
            bool bForwardDownside = !flipped;
            for (int i = 0; i < ridges; i++)
            {
                //x coordinate update
                double xa = x + i * lengthRidge + lenghtEdge;

                //y coordinate update
                double yy = bForwardDownside ? yDown : yUp;

                pts.Add(new PointF((float)xa, (float)yy));

                bForwardDownside = !bForwardDownside;
            }//for i

            //To - Ignore a toggle
            pts.Add(new PointF((float)(x + (dist)), (float)y));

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
