/*
 * Static helpers that map rectangles, points and point lists between image, view and canvas
 * coordinates, passing each point through an IImageSpaceConverter. Rectangles converted from image
 * space convert both corners and take the differences as the size. Rectangles converted from view
 * space convert only the top-left corner and scale width and height with DistanceViewToImage.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using System.Drawing;

namespace valsaVia.Editor
{
    public class CoordConverterHelper
    {
        // 图像坐标 -> 视坐标
        public static RectangleF Image2View(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF rect = new RectangleF();

            float x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            imageSpaceConverter.ImageToView(r.Left, r.Top, out x1, out y1);
            rect.X = x1;
            rect.Y = y1;

            imageSpaceConverter.ImageToView(r.Right, r.Bottom, out x2, out y2);
            // Width and height are corner differences, so a converter that flips an axis produces
            // a negative size rather than a normalized rectangle.
            rect.Width = x2 - x1;
            rect.Height = y2 - y1;

            return rect;
        }

        // 图像坐标 -> 画布坐标
        public static RectangleF Image2Canvas(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF rect = new RectangleF();

            float x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            imageSpaceConverter.ImageToCanvas(r.Left, r.Top, out x1, out y1);
            rect.X = x1;
            rect.Y = y1;

            imageSpaceConverter.ImageToCanvas(r.Right, r.Bottom, out x2, out y2);
            rect.Width = x2 - x1;
            rect.Height = y2 - y1;

            return rect;
        }

        // 图像坐标列表 -> 视坐标列表
        public static List<PointF> Image2View(IImageSpaceConverter imageSpaceConverter, List<PointF> vPoints)
        {
            List<PointF> ptsScreen = new List<PointF>();
            // A null list returns null, and an empty list returns an empty list.
            if (vPoints == null)
                return null;

            // 设置列表容量
            ptsScreen.Capacity = vPoints.Count;

            float xScreen, yScreen;

            foreach (PointF pt in vPoints)
            {
                imageSpaceConverter.ImageToView(pt.X, pt.Y, out xScreen, out yScreen);
                ptsScreen.Add(new PointF(xScreen, yScreen));
            }

            return ptsScreen;
        }

        // 图像坐标点 -> 视坐标点		
        public static PointF Image2View(IImageSpaceConverter imageSpaceConverter, PointF pt)
        {
            float xView, yView;
            imageSpaceConverter.ImageToView(pt.X, pt.Y, out xView, out yView);
            return new PointF(xView, yView);
        }

        // 视坐标点 -> 图像坐标点
        public static PointF View2Image(IImageSpaceConverter imageSpaceConverter, PointF pt)
        {
            float xImage, yImage;
            imageSpaceConverter.ViewToImage(pt.X, pt.Y, out xImage, out yImage);
            return new PointF(xImage, yImage);
        }

        // 视坐标 -> 图像坐标
        public static RectangleF View2Image(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF rect = new RectangleF();

            float xImage, yImage;
            imageSpaceConverter.ViewToImage(r.Left, r.Top, out xImage, out yImage);
            rect.X = xImage;
            rect.Y = yImage;

            // Here the bottom-right corner is never converted. The size comes from the converter's
            // distance method instead.
            rect.Width = (float)imageSpaceConverter.DistanceViewToImage(r.Width);
            rect.Height = (float)imageSpaceConverter.DistanceViewToImage(r.Height);

            return rect;
        }

        // 视坐标 -> 画布坐标
        public static RectangleF View2Canvas(IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            RectangleF rect = new RectangleF();

            float xCanvas = 0, yCanvas = 0;
            imageSpaceConverter.ViewToCanvas(r.Left, r.Top, out xCanvas, out yCanvas);
            rect.X = xCanvas;
            rect.Y = yCanvas;

            // Width and height are scaled with DistanceViewToImage, the same scaling View2Image
            // uses, while the origin is converted to canvas coordinates.
            rect.Width = (float)imageSpaceConverter.DistanceViewToImage(r.Width);
            rect.Height = (float)imageSpaceConverter.DistanceViewToImage(r.Height);

            return rect;
        }

        /// <summary>
        /// Converts a view distance to image units by passing (0,0) and (dist,0) through View2Image
        /// and subtracting the X values. Example: if view x 0 maps to image x 10 and view x 50 maps
        /// to image x 35, a distance of 50 becomes 25. Only the horizontal axis is sampled.
        /// </summary>
        public static float DistanceView2Image(IImageSpaceConverter imageSpaceConverter, float dist)
        {
            PointF p1 = new PointF(0, 0),
                p2 = new PointF(dist, 0);
            p1 = View2Image(imageSpaceConverter, p1);
            p2 = View2Image(imageSpaceConverter, p2);
            return p2.X - p1.X;
        }
    }
}
