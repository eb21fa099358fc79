/*
 * Static helpers that move points, point lists, rectangles, distances and margins from image space
 * into view space, plus one point from view back to image, through an IImageSpaceConverter. A null
 * converter acts as identity, so values are left as they were or copied through unchanged.
 * Distances are converted by mapping two points on the x axis and taking their difference, so only
 * the horizontal scale applies, and margins reuse that for all four sides. Arrays and ref
 * arguments are updated in place, while the List overload builds a new list.
 */
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class CoordHelper
    {
        /// <summary>
        /// Converts in place through ref; with a null converter pt keeps its image-space value.
        /// </summary>
        public static void ConvertPoint2ViewCoord(IImageSpaceConverter imageSpaceConverter, ref PointF pt)
        {
            float x = 0;
            float y = 0;

            if(imageSpaceConverter != null) {
                imageSpaceConverter.ImageToView(pt.X, pt.Y, out x, out y);
                pt.X = x;
                pt.Y = y;
            }
        }

		/// <summary>
		/// Returns a converted copy rather than changing the argument; the arrow drawer uses it to
		/// bring a view point back into image space.
		/// </summary>
		public static PointF ConvertPointFromViewToImage(IImageSpaceConverter imageSpaceConverter, PointF pt)
		{
			float x = 0;
			float y = 0;

			PointF ptOut = pt;
			if (imageSpaceConverter != null)
			{
				imageSpaceConverter.ViewToImage(pt.X, pt.Y, out x, out y);
				ptOut.X = x;
				ptOut.Y = y;
			}

			return ptOut;
		} // ConvertPointFromViewToImage

        public static void ConvertPoints2ViewCoord(IImageSpaceConverter imageSpaceConverter, PointF[] points)
        {
			// A null converter returns before the loop, so the array stays in image coordinates.
			if (imageSpaceConverter == null) return;

            float x = 0;
            float y = 0;
            // A null array is treated as empty.
            int count = (points == null) ? 0 : points.Length;
            for (int i = 0; i < count; i++) {
                imageSpaceConverter.ImageToView(points[i].X, points[i].Y, out x, out y);
                points[i].X = x;
                points[i].Y = y;
            }
        }

		/// <summary>
		/// vPointsOut is always a new list, empty when vPointsIn is null, and vPointsIn itself is
		/// never modified.
		/// </summary>
		public static void ConvertPoints2ViewCoord(IImageSpaceConverter imageSpaceConverter, List<PointF> vPointsIn, out List<PointF> vPointsOut)
		{
			float x = 0;
			float y = 0;
			vPointsOut = new List<PointF>();
			int count = (vPointsIn == null) ? 0 : vPointsIn.Count;
			vPointsOut.Capacity = count;

			if (imageSpaceConverter == null)
			{
				for (int i = 0; i < count; i++)
				{
					vPointsOut.Add(vPointsIn[i]);
				} // for
			}
			else
			{
				for (int i = 0; i < count; i++)
				{
					imageSpaceConverter.ImageToView(vPointsIn[i].X, vPointsIn[i].Y, out x, out y);
					vPointsOut.Add(new PointF(x, y));
				} // for
			} // if
		}

        /// <summary>
        /// Converts a length rather than a position: mapping 0 and distance along x and subtracting
        /// cancels any translation, so if ImageToView maps x to 2x+10, distance 5 gives 20-10 = 10.
        /// The y outputs are ignored.
        /// </summary>
        public static float ConvertDistance2ViewCoord(IImageSpaceConverter imageSpaceConverter, float distance)
        {
            float x = 0;
            float y = 0;

            float x2 = 0;
            float y2 = 0;

            float w = distance;

            if (imageSpaceConverter != null) {
                imageSpaceConverter.ImageToView(0, 0, out x, out y);
                imageSpaceConverter.ImageToView(distance, 0, out x2, out y2);

                w = x2 - x;
            }
            return w;
        }

        public static void ConvertRectangle2ViewCoord(IImageSpaceConverter imageSpaceConverter, ref RectangleF rect)
        {
            float x = 0;
            float y = 0;

            float x2 = 0;
            float y2 = 0;

            if(imageSpaceConverter != null)
            {
                // Opposite corners are mapped separately and width and height become their
                // differences, so they come out negative if the converter reverses an axis.
                imageSpaceConverter.ImageToView(rect.Left, rect.Top, out x, out y);
                imageSpaceConverter.ImageToView(rect.Right, rect.Bottom, out x2, out y2);

                rect.X = x;
                rect.Y = y;
                rect.Width = x2 - x;
                rect.Height = y2 - y;
            }
        }

		/// <summary>
		/// Every side, Top and Bottom included, is scaled as a horizontal distance.
		/// </summary>
		public static void ConvertMargin2ViewCoord(IImageSpaceConverter imageSpaceConverter, ref Margin margin)
		{
			if (imageSpaceConverter != null)
			{
				margin.Left = ConvertDistance2ViewCoord(imageSpaceConverter, margin.Left);
				margin.Top = ConvertDistance2ViewCoord(imageSpaceConverter, margin.Top);
				margin.Right = ConvertDistance2ViewCoord(imageSpaceConverter, margin.Right);
				margin.Bottom = ConvertDistance2ViewCoord(imageSpaceConverter, margin.Bottom);
			} // if
		}
    }
}
