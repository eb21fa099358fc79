/*
 * Builds corner radii and outline point lists for drawing rounded rectangles. Each list walks from
 * the top-left corner through the top-right, bottom-right and bottom-left corners, giving the two
 * points where the straight edges meet each corner arc.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

using valsaVia.Utility;

namespace valsaVia.Render
{
    // 辅助类，用于简化Shape的draw代码
    public class UtilShapeGraphic
    {
        // 将LogicRadius转换为physical radius
        public static double CalcPhysicalCornerRadius(RectangleF r, double logicalCornerRadius)
        {
            // The logical radius is a fraction of half the shorter side: a 100 x 60 rectangle with
            // 0.5 gives 60 * 0.5 / 2 = 15, and 1.0 makes the corners meet along the short side.
            return Math.Min(r.Width, r.Height) * logicalCornerRadius / 2;
        }

        // 构造MajorPart
        public static List<PointF> ConstructMajorPartForRoundRectangle(RectangleF r, float fRadius)
        {
            // Eight points, two per corner; with r (0, 0, 100, 60) and radius 10 they are (0, 10),
            // (10, 0), (90, 0), (100, 10), (100, 50), (90, 60), (10, 60), (0, 50).
            return new List<PointF>() {
                new PointF(r.X, r.Y + fRadius),
                new PointF(r.X + fRadius, r.Y),
                new PointF(r.Right - fRadius, r.Y),
                new PointF(r.Right, r.Y + fRadius),
                new PointF(r.Right, r.Bottom - fRadius),
                new PointF(r.Right - fRadius, r.Bottom),
                new PointF(r.X + fRadius, r.Bottom),
                new PointF(r.X, r.Bottom - fRadius)
            };
        }

        // 构造十字形区域
        public static List<PointF> ConstructCrossPartForRoundRectangle(RectangleF r, float fRadius)
        {
            // Twelve points that also include each corner's inner point, such as (X + r, Y + r),
            // outlining the rectangle with an r x r square cut from every corner.
            return new List<PointF>() {
                new PointF(r.X, r.Y + fRadius),
                new PointF(r.X + fRadius, r.Y + fRadius),
                new PointF(r.X + fRadius, r.Y),
                new PointF(r.Right - fRadius, r.Y),
                new PointF(r.Right - fRadius, r.Y + fRadius),
                new PointF(r.Right, r.Y + fRadius),
                new PointF(r.Right, r.Bottom - fRadius),
                new PointF(r.Right - fRadius, r.Bottom - fRadius),
                new PointF(r.Right - fRadius, r.Bottom),
                new PointF(r.X + fRadius, r.Bottom),
                new PointF(r.X + fRadius, r.Bottom - fRadius),
                new PointF(r.X, r.Bottom - fRadius)
            };
        }

        // 构造MajorPart, 对角圆角
        public static List<PointF> ConstructMajorPartForDiagonalRoundRectangle(RectangleF r, float fRadius1, float fRadius2)
        {
            // fRadius1 sets the top-left and bottom-right corners, and fRadius2 sets the top-right
            // and bottom-left corners.
            return new List<PointF>(){
                new PointF(r.X, r.Y + fRadius1),
                new PointF(r.X + fRadius1, r.Y),
                new PointF(r.Right - fRadius2, r.Y),
                new PointF(r.Right, r.Y + fRadius2),
                new PointF(r.Right, r.Bottom - fRadius1),
                new PointF(r.Right - fRadius1, r.Bottom),
                new PointF(r.X + fRadius2, r.Bottom),
                new PointF(r.X, r.Bottom - fRadius2)
            };
        }
        // 构造MajorPart, 同侧圆角
        public static List<PointF> ConstructMajorPartForSameSideRoundRectangle(RectangleF r, float fRadius1, float fRadius2)
        {
            // fRadius1 sets both top corners, and fRadius2 sets both bottom corners.
            return new List<PointF>(){
                new PointF(r.X, r.Y + fRadius1),
                new PointF(r.X + fRadius1, r.Y),
                new PointF(r.Right - fRadius1, r.Y),
                new PointF(r.Right, r.Y + fRadius1),
                new PointF(r.Right, r.Bottom - fRadius2),
                new PointF(r.Right - fRadius2, r.Bottom),
                new PointF(r.X + fRadius2, r.Bottom),
                new PointF(r.X, r.Bottom - fRadius2)
            };
        }
    }
}
