using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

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
    public class Transformer
    {
        /// <summary>
        /// Rotation, per-axis scale and translation about a center. The angle goes straight to
        /// Math.Cos, so it is in radians here, unlike SimpleTransformer.
        /// </summary>
        private TransMatrix _matrix;
        private double _xCenter;
        private double _yCenter;

        public Transformer(double fAngle, double xScale, double yScale, double xTranslate, double yTranslate,
            double xCenter, double yCenter)
        {
            _xCenter = xCenter;
            _yCenter = yCenter;

            double ca = Math.Cos(fAngle);
            double sa = Math.Sin(fAngle);

            // Scale multiplies each output axis after rotation. With angle 0, scale (2,1) and
            // center (10,10), the point (12,10) becomes (14,10).
            _matrix.a = ca * xScale;
            _matrix.b = -sa * xScale;
            _matrix.c = xTranslate;
            _matrix.d = sa * yScale;
            _matrix.e = ca * yScale;
            _matrix.f = yTranslate;
        }

        public void TransformPoint(ref double x, ref double y)
        {
            double newX, newY;
            double normalX, normalY;

            normalX = x - _xCenter;
            normalY = y - _yCenter;

            // The translation is added before the center is restored, so it moves the result in
            // absolute units, unaffected by scale.
            newX = normalX * _matrix.a + normalY * _matrix.b + _matrix.c;
            newY = normalX * _matrix.d + normalY * _matrix.e + _matrix.f;

            x = newX + _xCenter;
            y = newY + _yCenter;
        }

        public void TransformPoint(ref Point pt)
        {
            double x = pt.X;
            double y = pt.Y;

            TransformPoint(ref x, ref y);

            // Rounds by adding 0.5 and truncating toward zero. 2.6 gives 3 and -2.3 gives -1, but
            // -2.7 gives -2.
            pt.X = (int)(x + 0.5);
            pt.Y = (int)(y + 0.5);

        }

        public void TransformPoint(ref PointF pt)
        {
            double x = pt.X;
            double y = pt.Y;

            TransformPoint(ref x, ref y);

            pt.X = (float)x;
            pt.Y = (float)y;

        }
        public void TransformPoints(List<Point> pts)
        {
            // A null list or array is treated as empty.
            for (int i = 0, count = pts == null ? 0 : pts.Count; i < count; i++)
            {
                Point pt = pts[i];
                TransformPoint(ref pt);
                pts[i] = pt;
            }
        }

        public void TransformPoints(Point[] pts)
        {
            for (int i = 0, count = pts == null ? 0 : pts.Length; i < count; i++)
            {
                Point pt = pts[i];
                TransformPoint(ref pt);
                pts[i] = pt;
            }
        }

        private void TranslatePoint(ref double x, ref double y)
        {
            x = x + _matrix.c;
            y = y + _matrix.f;
        }
    }
}
