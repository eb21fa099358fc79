/*
 * Computes areas of rectangles, circles, ellipses, polygons and pie sectors in pixels, and
 * converts a pixel area into squared units using an image scale. Every method is static, and they
 * share no state. ConvertPixelsToUnits is the step a caller applies afterward to turn any of the
 * pixel results into a unit area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 提供面积相关测量操作数据结构。
    /// </summary>
    public class AreaMeasurementHelper
    {
        public static double CalcAreaForRect(RectangleF r)
        {
            return r.Width * r.Height;
        }

        public static double CalcAreaForRect(double width, double height)
        {
            return width * height;
        }

        public static double CalcAreaForCircle(double radius)
        {
            return Math.PI * radius * radius;
        }

        public static double CalcAreaForOval(RectangleF r)
        {
            // Half the width and half the height are the ellipse's semi-axes. For example, a 4 x 2
            // rectangle gives PI * 2 * 1, about 6.28.
            double rx = r.Width / 2;
            double ry = r.Height / 2;

            return Math.PI * rx * ry;
        }

        /// <summary>
        /// 计算多边形的面积。
        /// </summary>
        /// <param name="pts">调用者应保证该参数不为空。</param>
        public static double CalcAreaForPolygon(List<PointF> pts)
        {
            // Uses the shoelace formula. A null list, or one with fewer than three points,
            // encloses no area and returns 0.
            int nCount = pts == null ? 0 : pts.Count;
            if (nCount <= 2)
            {
                return 0;
            }

            double lf = 0;
            double rt = 0;
            int i;
            for (i = 0; i < nCount - 1; i++)
            {
                lf = lf + pts[i].X * pts[i + 1].Y;
            }
            // Wraps from the last point back to the first so the closing edge is counted without
            // the caller repeating the first point.
            lf = lf + pts[nCount - 1].X * pts[0].Y;

            for (i = 0; i < nCount - 1; i++)
            {
                rt = rt + pts[i + 1].X * pts[i].Y;
            }
            rt = rt + pts[0].X * pts[nCount - 1].Y;

            // Abs makes the result the same for clockwise and counter-clockwise order. For the
            // square (0,0),(1,0),(1,1),(0,1), lf = 2 and rt = 0, so the area is 1.
            return Math.Abs(lf - rt) / 2;
        }

        public static double CalcAreaForPie(double radius, double sweepAngle)
        {
            // The sweep goes through UtilValue.NormalizeRotation before its share of 360 degrees
            // is taken. A normalized sweep of 90 gives a quarter of the circle's area.
            sweepAngle = UtilValue.NormalizeRotation(sweepAngle);
            return Math.PI * radius * radius * (sweepAngle / 360.0);
        }

        /// <summary>
        /// 将以像素为单位的面积转换为以尺度指定的单位表示的面积。
        /// </summary>
        /// <param name="area">以像素表示的面积。</param>
        /// <param name="scale">图像单位尺度信息。</param>
        public static double ConvertPixelsToUnits(double area, ImageLengthScaleInfo scale)
        {
            if (area <= 0 || scale == null)
            {
                return 0;
            }

            // Area scales with the square of the linear factor. For example, 100 square pixels at
            // 0.5 units per pixel gives 25 square units.
            double factor = scale.UnitsPerPixel;

            return area * factor * factor;
        }
    }
}
