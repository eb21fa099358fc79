/*
 * Copies arrays of Point or PointF element by element into new arrays of the same length.
 */
using System.Drawing;

namespace valsaVia.Render
{
    class UtilHelper
    {
        // 克隆一组点
        public static Point[] ClonePoints(Point[] pts)
        {
            int i;
            int nCount = (pts == null) ? 0 : pts.Length;
            // Null input and zero-length input both return null rather than an empty array, so
            // callers must null-check the result.
            if (nCount <= 0)
            {
                return null;
            }

            Point[] ptsNew = new Point[nCount];
            for (i = 0; i < nCount; i++)
            {
                ptsNew[i] = new Point(pts[i].X, pts[i].Y);
            }
            return ptsNew;
        }

        // 克隆一组浮点数据点
        public static PointF[] CloneFloatPoints(PointF[] pts)
        {
            int i;
            int nCount = (pts == null) ? 0 : pts.Length;
            // Same rule as ClonePoints: null or empty input yields null.
            if (nCount <= 0)
            {
                return null;
            }

            PointF[] ptsNew = new PointF[nCount];
            for (i = 0; i < nCount; i++)
            {
                ptsNew[i] = new PointF(pts[i].X, pts[i].Y);
            }
            return ptsNew;
        }
    }
}
