/*
 * Helpers for colours, point lists and rectangles used in drawing code. They compare and average
 * colours channel by channel, copy PointF lists element by element, and turn float rectangles into
 * integer ones by rounding or check whether they are integral already.
 */
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Utility
{
    public class UtilData
    {
        /// <summary>
        /// Alpha is ignored, so two colours with the same RGB but different transparency count as
        /// identical.
        /// </summary>
        public static bool AreRGBIdentical(Color cr1, Color cr2)
        {
            return ((cr1.R == cr2.R) && (cr1.G == cr2.G) && (cr1.B == cr2.B));
        }

        /// <summary>
        /// The channel sums are kept in long, and each average is truncated by integer division,
        /// e.g. reds 10 and 11 average to 10. An empty array makes n zero and the division throws;
        /// a null array throws on Length.
        /// </summary>
        public static Color CalcAverageColor(Color[] vColors)
        {
            int i;
            int n = vColors.Length;
            long sumRed = 0;
            long sumGreen = 0;
            long sumBlue = 0;
            long sumAlpha = 0;
            for (i = 0; i < n; i++)
            {
                sumAlpha += vColors[i].A;
                sumRed += vColors[i].R;
                sumGreen += vColors[i].G;
                sumBlue += vColors[i].B;
            }
            int newAlpha = (int)(sumAlpha / n);
            int newRed = (int)(sumRed / n);
            int newGreen = (int)(sumGreen / n);
            int newBlue = (int)(sumBlue / n);

            return Color.FromArgb(newAlpha, newRed, newGreen, newBlue);
        }

        /// <summary>
        /// PointF is a value type, so the new list shares no points with the source; a null source
        /// gives null rather than an empty list.
        /// </summary>
        public static List<PointF> ClonePoints(List<PointF> pts)
        {
            List<PointF> rval = null;
            if (pts != null)
            {
                rval = new List<PointF>();
                rval.Capacity = pts.Count;
                foreach (PointF ptSrc in pts)
                {
                    rval.Add(ptSrc);
                }
            }

            return rval;
        }

        /// <summary>
        /// Replaces the contents of ptsTo and keeps the same list instance; if either list is null,
        /// nothing changes.
        /// </summary>
        public static void CopyTo(List<PointF> ptsFrom, List<PointF> ptsTo)
        {
            if ((ptsFrom != null) && (ptsTo != null))
            {
                ptsTo.Clear();
                foreach (PointF ptSrc in ptsFrom)
                {
                    ptsTo.Add(ptSrc);
                }
            }
        }

        /// <summary>
        /// Adding 0.5 before the int cast rounds halves up for positive values, e.g. 2.5 gives 3
        /// and 2.4 gives 2; the cast truncates toward zero, so -1.7 gives -1.
        /// </summary>
        public static Rectangle RectF2Rect(RectangleF fRect)
        {
            Rectangle rect = new Rectangle();
            rect.X = (int)(fRect.X + 0.5);
            rect.Y = (int)(fRect.Y + 0.5);
            rect.Width = (int)(fRect.Width + 0.5);
            rect.Height = (int)(fRect.Height + 0.5);
            return rect;
        }

        public static bool IsIntegerRectangle(RectangleF fRect)
        {
            return (UtilValue.IsInt32(fRect.X) && 
                UtilValue.IsInt32(fRect.Top) && 
                UtilValue.IsInt32(fRect.Width) && 
                UtilValue.IsInt32(fRect.Height));
        }
    }
}
