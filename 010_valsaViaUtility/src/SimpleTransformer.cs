/*
 * Rotates 2-D points about a fixed center by an angle in degrees, using a sine and cosine computed
 * once in Init. TransformPoint and TransformPoints return points in the original frame: they
 * subtract the center, rotate, then add the center back. The AroundCenter variants leave results
 * relative to the center. TransformRectangle returns the four rotated corners, and
 * TransformExtents passes rotated inclusive corners to UtilGraphic.CalcExtents. After the
 * parameterless constructor, sine and cosine stay zero, so every point collapses onto the center
 * until Init is called.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Utility
{
    /// <summary>
    /// 1、几何变换相关参数定义：
    /// Alpha: 旋转角度
    /// sca_x、sca_y：缩放系数
    /// Trs_dx、Trs_dy: 平移量
    /// 变换矩阵：
    /// M =  
    /// |    cos(a)  |  0 0     |            1  0  0     |           1  0   dx     |
    ///   |  0             | 1 0     |  * |  0  sca_y 0    | *|  0  1   dy     |
    ///   | -sin(a)   |  0 0     |            0  0  1     |           0  0    1     |
    /// 2、几何变换程序处理步骤：
    ///    (1)、对原始图像数据，执行围绕图像中心的缩放操作, ori--->zoomed,
    ///           由于坐标变换矩阵需要知道数据的宽高，所以做此步的目的是等效于做过此变换后，动态将数据值改变了，而不是向归一坐标系变换
    ///    (2)、由于上步基础上，再能保持原始图像中心，所以接下来，执行以以缩放后的图像中心为中心的旋转变换。
    ///            zoomed--->rotated
    ///    (3)、执行上述变换后，再执行坐标平移变换。
    /// 3、正变换公式：
    /// (1)、接收输出图像数据并产生输出图像数据
    ///     x_dst, y_dst --->  x_zoomed, y_zoomed
    ///     x_zoomed = x_dst - center_dst_x
    ///     y_zoomed = y_dst - center_dst_y
    /// (2)、图像数据绕中心旋转
    ///     x_rotated = x_zoomed*cos(a) - y_zoomed*sin(a)
    ///     y_rotated = x_zoomed*sin(a) + y_zoomed*cos(a)
    /// 计算公式为：
    /// (3)、图像中心移到新位置（由原始图像的两者大小决定）
    ///     x_tar = x_rotated + center_tar_x;
    ///     y_tar = y_rotated + center_tar_y;
    /// 经(1)、(2)、(3)，可将源图像数据变换到目标图像数据
    /// 4、逆变换公式
    /// (1)、将输入的目标图像数据，转到变换后归一的原图像数据坐标
    ///     x_rotated = x_tar - center_tar_x
    ///     y_rotated = y_tar - center_tar_y
    /// 计算公式为：
    /// (2)、让变换后的图像数据，反向旋转到未旋转之前
    ///     x_zoomed = x_rotated*cos(a) + y_rotated*sin(a)
    ///     y_zoomed = y_rotated*cos(a) - x_rotated*sin(a);
    /// (3)、以反向思维，变回未缩放之前的原图像坐标
    ///     x_dst = x_zoomed + center_dst_x
    ///     y_dst = y_zoomed + center_dst_y
    /// 则目标图像数据(x_tar, y_tar) 通过上述公式，获得源图像数据(x_src, y_src) 
    /// </summary>
    public class SimpleTransformer
    {
        /// <summary>
        /// The angle is kept in degrees; the transforms use only its sine and cosine.
        /// </summary>
        double _angle;
        double _xCenter;
        double _yCenter;
        double _sinA;
        double _cosA;

        public SimpleTransformer() { }
        public SimpleTransformer(double angle, double xCenter = 0, double yCenter = 0)
        {
            Init(angle, xCenter, yCenter);
        }

        public void Init(double angle, double xCenter = 0, double yCenter = 0)
        {
            _angle = angle;
            _xCenter = xCenter;
            _yCenter = yCenter;

            // Degrees are converted to radians. For example, 90 gives a sine of 1 and a cosine of
            // about 6e-17, not exactly 0.
            double AngleRadian = UnitConverter.Degree2Radian(_angle);
            _sinA = Math.Sin(AngleRadian);
            _cosA = Math.Cos(AngleRadian);
        }

        public void TransformPointAroundCenter(ref PointF pt)
        {
            double x = pt.X - _xCenter;
            double y = pt.Y - _yCenter;

            // Counter-clockwise rotation in math axes, which looks clockwise when screen y points
            // down. With center (0,0) and angle 90, point (1,0) moves to about (0,1).
            double tmpX = _cosA * x - _sinA * y;
            double tmpY = _sinA * x + _cosA * y;

            pt.X = (float)tmpX;
            pt.Y = (float)tmpY;
        }

        public void TransformPointsAroundCenter(PointF[] pts)
        {
            for (int i = 0, count = pts == null ? 0 : pts.Length; i < count; i++)
            {
                // PointF is a struct, so each element is copied, transformed through ref and
                // written back. A null array is treated as empty.
                PointF pt = pts[i];
                TransformPointAroundCenter(ref pt);
                pts[i] = pt;
            }
        }

        public void TransformPointsAroundCenter(List<PointF> pts)
        {
            for (int i = 0, count = pts == null ? 0 : pts.Count; i < count; i++)
            {
                PointF pt = pts[i];
                TransformPointAroundCenter(ref pt);
                pts[i] = pt;
            }
        }

        public void RevertTransformPoint(ref PointF pt)
        {
        }

        public void TransformPoint(ref PointF pt)
        {
            double x = pt.X - _xCenter;
            double y = pt.Y - _yCenter;

            double tmpX = _cosA * x - _sinA * y;
            double tmpY = _sinA * x + _cosA * y;

            // Example: with center (10,10) and angle 90, point (11,10) becomes (1,0), rotates to
            // about (0,1) and is returned as (10,11).
            pt.X = (float)(tmpX + _xCenter);
            pt.Y = (float)(tmpY + _yCenter);
        }

        /// <summary>
        /// Same rotation as the PointF overload, but kept in double with no float rounding.
        /// </summary>
        public void TransformPoint(ref double x, ref double y)
        {
            x = x - _xCenter;
            y = y - _yCenter;

            double tmpX = _cosA * x - _sinA * y;
            double tmpY = _sinA * x + _cosA * y;

            x = tmpX + _xCenter;
            y = tmpY + _yCenter;
        }

        public void TransformPoints(PointF[] pts)
        {
            for (int i = 0, count = pts == null ? 0 : pts.Length; i < count; i++)
            {
                PointF pt = pts[i];
                TransformPoint(ref pt);
                pts[i] = pt;
            }
        }

        public void TransformPoints(List<PointF> pts)
        {
            for (int i = 0, count = pts == null ? 0 : pts.Count; i < count; i++)
            {
                PointF pt = pts[i];
                TransformPoint(ref pt);
                pts[i] = pt;
            }
        }

        /// <summary>
        /// Corners run top-left, top-right, bottom-right, bottom-left in screen coordinates, using
        /// Right and Bottom exactly as given.
        /// </summary>
        public List<PointF> TransformRectangle(RectangleF r)
        {
            List<PointF> pts = new List<PointF>();

            pts.Add(new PointF(r.X, r.Y));
            pts.Add(new PointF(r.Right, r.Y));
            pts.Add(new PointF(r.Right, r.Bottom));
            pts.Add(new PointF(r.X, r.Bottom));

            TransformPoints(pts);
            return pts;
        }

        public RectangleF TransformExtents(RectangleF r)
        {
            PointF[] pts = new PointF[4];
            pts[0] = new PointF(r.X, r.Y);
            // Unlike TransformRectangle, these corners use Right-1 and Bottom-1 as inclusive pixel
            // bounds, so a 10-wide rectangle at X 0 spans 0 to 9.
            pts[1] = new PointF(r.Right - 1, r.Y);
            pts[2] = new PointF(r.Right - 1, r.Bottom - 1);
            pts[3] = new PointF(r.X, r.Bottom - 1);
          
            TransformPointsAroundCenter(pts);
            for (int i = 0; i < 4; i++)
            {
                // Adding the center back gives the same points TransformPoints would produce
                // before they are passed to UtilGraphic.CalcExtents.
                pts[i] = new PointF((float)(pts[i].X + _xCenter), (float)(pts[i].Y + _yCenter));
            }
            return UtilGraphic.CalcExtents(pts);
        }
    }
}
