using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// Points on an elliptical arc of the ellipse inscribed in a rectangle. Angles are in degrees, measured clockwise
    /// from the positive x axis (y pointing down), as in Graphics.DrawArc; the first and last points lie on the arc ends.
    /// </summary>
    internal static class InterpolationArc
    {
        private const double SegmentLength = 4.0;

        public static List<PointF> GetPoints(RectangleF r, double startAngle, double sweepAngle)
        {
            double a = r.Width / 2.0, b = r.Height / 2.0;
            double xc = r.X + a, yc = r.Y + b;
            // 每段大约 SegmentLength 长, 至少 4 段.
            double arcLength = Math.PI * (a + b) * Math.Abs(sweepAngle) / 360.0;
            int steps = Math.Max(4, Math.Min(720, (int)Math.Ceiling(arcLength / SegmentLength)));
            List<PointF> pts = new List<PointF>(steps + 1);
            for (int i = 0; i <= steps; i++)
            {
                double angle = (startAngle + sweepAngle * i / steps) * Math.PI / 180.0;
                // GDI+ 的椭圆角度: 点在从中心出发、与 x 轴成 angle 的射线上.
                double t = Math.Atan2(Math.Sin(angle) * a, Math.Cos(angle) * b);
                pts.Add(new PointF((float)(xc + a * Math.Cos(t)), (float)(yc + b * Math.Sin(t))));
            }
            return pts;
        }
    }

    /// <summary>
    /// Points around the whole ellipse inscribed in a rectangle, clockwise from angle 0.
    /// </summary>
    internal static class InterpolationOval
    {
        public static List<PointF> GetPoints(RectangleF r)
        {
            return InterpolationArc.GetPoints(r, 0, 360);
        }
    }

    /// <summary>
    /// Quarter circles around a centre, in clockwise order (y pointing down): RightBottom spans 0..90 degrees,
    /// LeftBottom 90..180, LeftTop 180..270 and RightTop 270..360.
    /// </summary>
    internal static class InterpolationCircle
    {
        public static List<PointF> GetQuarter(double xCenter, double yCenter, double radius, EightWayDirection direction,
            bool includeEndPoints = true)
        {
            double start;
            switch (direction)
            {
                case EightWayDirection.RightBottom: start = 0; break;
                case EightWayDirection.LeftBottom: start = 90; break;
                case EightWayDirection.LeftTop: start = 180; break;
                case EightWayDirection.RightTop: start = 270; break;
                default: return new List<PointF>();
            }
            RectangleF r = new RectangleF((float)(xCenter - radius), (float)(yCenter - radius), (float)(radius * 2), (float)(radius * 2));
            List<PointF> pts = InterpolationArc.GetPoints(r, start, 90);
            if (!includeEndPoints && pts.Count >= 2)
            {
                pts.RemoveAt(pts.Count - 1);
                pts.RemoveAt(0);
            }
            return pts;
        }
    }
}
