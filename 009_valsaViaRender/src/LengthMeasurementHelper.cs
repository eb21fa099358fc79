/*
 * Turns shape geometry into LengthMeasurement values. Polylines are measured point to point with
 * UtilGraphic.CalcDistForPoints, and rectangles and ellipses get fixed segment lists.
 * ConvertPixelsToUnits rescales an existing measurement in place. The array and two-point
 * overloads all lead into the List-based CalcLengthForLines, whose withEachSegment flag decides
 * whether the result holds one entry per segment or a single entry with the total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;


namespace valsaVia.Render
{
    /// <summary>
    /// 计算长度的公共帮助类
    /// </summary>
    public class LengthMeasurementHelper
    {
        /// <summary>
        /// 计算直线的长度
        /// </summary>
        /// <param name="ptStart">起点</param>
        /// <param name="ptEnd">终点</param>
        /// <returns>直线长度</returns>
        public static LengthMeasurement CalcLengthForLine(PointF ptStart, PointF ptEnd)
        {
            // C# prefers the overload with no omitted optional arguments, so a call with just two
            // points lands here rather than in the four-parameter version, and the result is one
            // total entry.
            return CalcLengthForLines(new List<PointF>() { ptStart, ptEnd }, false, false);
        }

        /// <summary>
        /// 计算多段直线的长度
        /// </summary>
        /// <param name="pts">点坐标数组</param>
        /// <param name="closed">是否是闭合的</param>
        /// <returns>长度</returns>
        public static LengthMeasurement CalcLengthForLines(List<PointF> pts, bool closed = false, bool withEachSegment = true)
        {
            // Fewer than two points, including a null list, cannot form a segment, so null is
            // returned rather than an empty measurement.
            int count = ((pts == null) ? 0 : pts.Count);
            if (count <= 1)
            {
                return null;
            }

            double fTemp = 0;
            double fSum = 0;
            LengthMeasurement seData = new LengthMeasurement();

            // Segment i runs from point i-1 to point i, so four points give three segments.
            for (int i = 1; i < count; i++)
            {
                fTemp = UtilGraphic.CalcDistForPoints(pts[i - 1], pts[i]);
                fSum += fTemp;

                if (withEachSegment)
                {
                    seData.AddSegment(fTemp);
                }
            }

            // 是否闭合
            if (closed)
            {
                // Closing adds the segment from the last point back to the first, so three closed
                // points give three segments instead of two.
                fTemp = UtilGraphic.CalcDistForPoints(pts[count - 1], pts[0]);
                fSum += fTemp;

                if (withEachSegment)
                {
                    seData.AddSegment(fTemp);
                }
            }

            // In total mode the segment lengths were only summed in the loop, so the single total
            // entry is added here at the end; segments of 3, 4 and 5 give one entry of 12.
            if (!withEachSegment)
            {
                seData.AddSegment(fSum);
            }

            return seData;
        }

        /// <summary>
        /// 计算多段直线的长度
        /// </summary>
        /// <param name="pts">点坐标数组</param>
        /// <param name="closed">是否是闭合的</param>
        /// <returns>长度</returns>
        public static LengthMeasurement CalcLengthForLines(PointF[] pts, bool closed = false, bool withEachSegment = true)
        {
            List<PointF> ptsS = new List<PointF>();
            
            // A null array returns null before the copy; an array of zero or one point reaches the
            // List overload and gets null there.
            if (pts == null)
            {
                return null;
            }

            foreach (PointF pt in pts)
            {
                ptsS.Add(pt);
            }

            return CalcLengthForLines(ptsS, closed, withEachSegment);
        }

        /// <summary>
        /// 计算直线的长度
        /// </summary>
        /// <param name="ptStart">起点</param>
        /// <param name="ptEnd">终点</param>
        /// <param name="closed">是否是闭合的</param>
        /// <returns>直线长度</returns>
        public static LengthMeasurement CalcLengthForLine(PointF ptStart, PointF ptEnd, 
            bool closed = false, bool withEachSegment = true)
        {
            return CalcLengthForLines(new List<PointF>() { ptStart, ptEnd }, closed, withEachSegment);
        }

        /// <summary>
        /// 计算椭圆周长
        /// </summary>
        /// <param name="r">外切矩形</param>
        /// <returns>椭圆周长</returns>
        public static LengthMeasurement CalcPerimeterForEllipse(RectangleF r)
        {
            LengthMeasurement data = new LengthMeasurement();

            double fTemp = UtilGraphic.CalcPerimeterForEllipse(r);
            data.SetOneSegment(fTemp);

            return data;
        }

        /// <summary>
        /// 计算矩形的周长
        /// </summary>
        /// <param name="r">矩形</param>
        /// <returns>矩形的周长</returns>
        public static LengthMeasurement CalcPerimeterForRectangle(RectangleF r)
        {
            // Segments are added as width, height, width, height, walking the four sides; a 10 by
            // 4 rectangle yields 10, 4, 10, 4 for a total of 28.
            LengthMeasurement retResult = new LengthMeasurement();
            retResult.AddSegment(r.Width);
            retResult.AddSegment(r.Height);

            retResult.AddSegment(r.Width);
            retResult.AddSegment(r.Height);

            return retResult;
        }

        /// <summary>
        /// 把以像素为单位的长度转化为实际单位
        /// </summary>
        /// <param name="data">长度数据（默认为像素为单位）</param>
        /// <param name="scale">每个像素的长度</param>
        public static void ConvertPixelsToUnits(LengthMeasurement data, ImageLengthScaleInfo scale)
        {
            if (data == null || scale == null)
            {
                return;
            }

            // Each entry is multiplied in place by the units per pixel, so a 50 pixel segment at
            // 0.2 units per pixel becomes 10; a null argument leaves the data unchanged.
            double val = scale.UnitsPerPixel;
            for (int i = 0, size = data.Count; i < size; ++i)
            {
                data[i] = data[i] * val;
            }
        }
    }
}
