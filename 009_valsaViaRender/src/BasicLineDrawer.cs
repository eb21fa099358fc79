using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 基本线条绘制器
    /// </summary>
    public static class BasicLineDrawer
    {
        /// <summary>
        /// 绘制一条折线
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="pts">点列表</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        /// <param name="lineJoin">线段的连接方式，对于简单形状请总是指定为Round</param>
        /// <param name="startRoundCap">设置线段的首端线帽</param>
        /// <param name="endRoundCap">设置线段的尾端线帽</param>
        public static void DrawLine(Graphics g, List<PointF> pts, BasicLine basicLine, double factor = 1,
            LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            // Polylines need at least two points; a zero or negative factor draws nothing at all.
            if ((pts?.Count ?? 0) <= 1 || factor <= 0)
            {
                return;
            }
            // The pen is disposed straight after drawing, since GDI+ pens hold unmanaged handles.
            using (var pen = UtilPen.CreatePen(basicLine, factor, lineJoin, startRoundCap, endRoundCap))
            {
                g.DrawLines(pen, pts.ToArray());
            }
        }
        /// <summary>
        /// 绘制一条闭合的多边形折线
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="pts">点列表</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        public static void DrawPolygon(Graphics g, List<PointF> pts, BasicLine basicLine, double factor = 1)
        {
            // Two points make a degenerate polygon, which GDI+ draws as a line.
            if ((pts?.Count ?? 0) <= 1 || factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor))
            {
                g.DrawPolygon(pen, pts.ToArray());
            }
        }
        /// <summary>
        /// 绘制直线
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="pt0">点1</param>
        /// <param name="pt1">点2</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        public static void DrawLine(Graphics g, PointF pt0, PointF pt1, BasicLine basicLine, double factor = 1)
        {
            if (factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor))
            {
                g.DrawLine(pen, pt0, pt1);
            }
        }
        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="r">矩形范围</param>
        /// <param name="cornerRadius">RadiusX属性控制矩形隅角的直径水平。RadiusY 属性控制矩形隅角的直径垂直</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        public static void DrawRectangle(Graphics g, RectangleF r, float cornerRadius, BasicLine basicLine, double factor = 1)
        {
            if (factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor))
            {
                DrawHelper.DrawRectangleWithPen(g, pen, r, cornerRadius);
            }
        }

        /// <summary>
        /// 绘画圆曲线
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="r">圆的角度范围</param>
        /// <param name="angleStart">起始角度</param>
        /// <param name="angleSweep">遍历角度</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        /// <param name="lineJoin">线段的连接方式，对于简单形状请总是指定为Round</param>
        /// <param name="startRoundCap">设置线段的首端线帽</param>
        /// <param name="endRoundCap">设置线段的尾端线帽</param>
        public static void DrawArc(Graphics g, RectangleF r, double angleStart, double angleSweep, BasicLine basicLine, double factor = 1,
            LineJoin lineJoin = LineJoin.Round, bool startRoundCap = false, bool endRoundCap = false)
        {
            if (factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor, lineJoin, startRoundCap, endRoundCap))
            {
                // Only this method checks for a null pen before drawing.
                if (pen != null)
                {
                    // GDI+ measures angles in degrees clockwise from the x axis, because y points
                    // downwards.
                    g.DrawArc(pen, r, (float)angleStart, (float)angleSweep);
                }
            }
        }
        /// <summary>
        /// 绘制椭圆
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="r">椭圆的范围</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        public static void DrawOval(Graphics g, RectangleF r, BasicLine basicLine, double factor = 1)
        {
            if (factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor))
            {
                g.DrawEllipse(pen, r);
            }
        }
        /// <summary>
        /// 绘画路径
        /// </summary>
        /// <param name="g">目标Graphics</param>
        /// <param name="path">使用路线</param>
        /// <param name="basicLine">线条属性</param>
        /// <param name="factor">线宽调整系数</param>
        public static void DrawPath(Graphics g, GraphicsPath path, BasicLine basicLine, double factor = 1)
        {
            if (factor <= 0)
            {
                return;
            }
            using (var pen = UtilPen.CreatePen(basicLine, factor))
            {
                g.DrawPath(pen, path);
            }
        }
    }
}
