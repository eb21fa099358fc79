/*
 * Static helpers around an IImageSpaceConverter. They read the canvas rectangle in image
 * coordinates and map rectangles, points, sizes and distances from image space to view space. They
 * also test rectangles for overlap with the canvas or the visible view. Most methods call the
 * converter without checking for null. ConvertPointFromViewToImage, ConvertPointsFromViewToImage
 * and ConvertDistanceFromImageToView return their input unchanged when the converter is null. One
 * shared ImageSpaceConverter is exposed as a default.
 */
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    public static class ImageSpaceConverterHelper
    {
        /// <summary>
        /// The converter reports the canvas as integers, and they are widened into a float
        /// rectangle in image coordinates.
        /// </summary>
        public static RectangleF GetCanvasRegion(IImageSpaceConverter imageSpaceConverter)
        {
            int canvasX, canvasY, canvasWidth, canvasHeight;
            imageSpaceConverter.GetCanvas(out canvasX, out canvasY, out canvasWidth, out canvasHeight);

            return new RectangleF(canvasX, canvasY, canvasWidth, canvasHeight);
        }

        /// <summary>
        /// Both corners are converted, and the size is taken as the difference between the
        /// converted corners. It is not found by scaling width and height.
        /// </summary>
        public static RectangleF GetCanvasRegionInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            RectangleF canvas = GetCanvasRegion(imageSpaceConverter);

            float left, top;
            imageSpaceConverter.ImageToView(canvas.X, canvas.Y, out left, out top);

            float right, bottom;
            imageSpaceConverter.ImageToView(canvas.Right, canvas.Bottom, out right, out bottom);

            return new RectangleF(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Returns true on any overlap, not only on full containment. Rectangles that only share an
        /// edge do not count, because IntersectsWith uses strict comparisons.
        /// </summary>
        public static bool IsRectangleInCanvas(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF canvas = GetCanvasRegion(imageSpaceConverter);

            return r.IntersectsWith(canvas);
        }

        /// <summary>
        /// The view rectangle starts at 0,0 and spans the converter's ViewWidth and ViewHeight. The
        /// rectangle is first mapped into view coordinates.
        /// </summary>
        public static bool IsRectangleInView(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF view = new RectangleF(0, 0, imageSpaceConverter.ViewWidth, imageSpaceConverter.ViewHeight);

            RectangleF newR = ImageToView(imageSpaceConverter, r);
            return view.IntersectsWith(newR);
        }

        /// <summary>
        /// The position comes from the converted top-left corner. Width and height are scaled
        /// separately through DistanceImageToView.
        /// </summary>
        public static RectangleF ImageToView(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF newRect = new RectangleF();
            float left = 0, top = 0;
            float right = 0, bottom = 0;

            imageSpaceConverter.ImageToView(r.Left, r.Top, out left, out top);
            newRect.X = left; newRect.Y = top;

            imageSpaceConverter.ImageToView(r.Right, r.Bottom, out right, out bottom);
            newRect.Width = (float)imageSpaceConverter.DistanceImageToView((double)r.Width);
            newRect.Height = (float)imageSpaceConverter.DistanceImageToView((double)r.Height);

            return newRect;
        }

        public static PointF ImageToView(IImageSpaceConverter imageSpaceConverter, PointF pt)
        {
            float left, top;

            imageSpaceConverter.ImageToView(pt.X, pt.Y, out left, out top);

            return new PointF(left, top);
        }

        public static SizeF ImageToView(IImageSpaceConverter imageSpaceConverter, SizeF sz)
        {
            double width = sz.Width;
            double height = sz.Height;

            width = imageSpaceConverter.DistanceImageToView(width);
            height = imageSpaceConverter.DistanceImageToView(height);

            return new SizeF((float)width, (float)height);
        }

        /// <summary>
        /// With a null converter the point is returned unchanged.
        /// </summary>
        public static PointF ConvertPointFromViewToImage(IImageSpaceConverter imageSpaceConverter, PointF pt)
        {
            float x = pt.X;
            float y = pt.Y;

            if (imageSpaceConverter != null)
            {
                imageSpaceConverter.ViewToImage(pt.X, pt.Y, out x, out y);
            }

            return new PointF(x, y);
        }

        /// <summary>
        /// Entries are replaced in place. A null list or converter leaves everything untouched.
        /// </summary>
        public static void ConvertPointsFromViewToImage(IImageSpaceConverter imageSpaceConverter, List<PointF> pts)
        {
            if (imageSpaceConverter == null || pts == null)
            {
                return;
            }

            for (int i = 0, iCnt = pts.Count; i < iCnt; i++)
            {
                pts[i] = ConvertPointFromViewToImage(imageSpaceConverter, pts[i]);
            }
        }

        /// <summary>
        /// Multiplies by ZoomFactor directly. For example, a distance of 5 at zoom 2 gives 10.
        /// </summary>
        public static double ConvertDistanceFromImageToView(IImageSpaceConverter imageSpaceConverter, double distance)
        {
            if (imageSpaceConverter != null)
            {
                distance = distance * imageSpaceConverter.ZoomFactor;
            }

            return distance;
        }

        public static ImageSpaceConverter DefaultImageSpaceConverter
        {
            get
            {
                return _defaultImageSpaceConverter;
            }
        }

        /// <summary>
        /// One instance is created when the class is initialized and shared by every caller of
        /// DefaultImageSpaceConverter.
        /// </summary>
        static ImageSpaceConverter _defaultImageSpaceConverter = new ImageSpaceConverter();
    }
}
