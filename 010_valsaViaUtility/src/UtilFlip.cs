using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Native;

namespace valsaVia.Utility
{
    /// <summary>
    /// Represents utility class used to deal with flip operation.
    /// 绘图对象翻转方法集合
    /// </summary>
    public static class UtilFlip
    {
        #region Determine flip direction
        /// <summary>
        /// Horizontal flip a direction.
        /// 水平翻转水平指向
        /// </summary>
        /// <param name="direction">The original direction - 原始水平指向
        /// </param>
        /// <param name="flip">The flip result - 翻转结果
        /// </param>
        /// <returns>The result - 翻转后新的水平指向</returns>
        public static HorizontalDirection HorizontalFlip(HorizontalDirection direction, FlipResult flip)
        {
            // With NotFlipped or FlipY the direction comes back unchanged; FlipX and FlipXY both
            // swap Left and Right.
            HorizontalDirection result = direction;
            if(flip == FlipResult.FlipX || flip == FlipResult.FlipXY)
            {
                // Any value other than Left maps to Left, so an enum member beyond Left and Right
                // would collapse to Left.
                if(direction == HorizontalDirection.Left)
                {
                    result = HorizontalDirection.Right;
                }
                else
                {
                    result = HorizontalDirection.Left;
                }
            }
            return result;
        }
        /// <summary>
        /// Horizontal flip a direction.
        /// 水平翻转水平指向
        /// </summary>
        /// <param name="direction">The original direction - 原始水平指向
        /// </param>
        /// <returns>The result - 水平方向翻转后的新的水平指向</returns>
        public static HorizontalDirection HorizontalFlip(HorizontalDirection direction)
        {
            // This overload always swaps, so flipping twice returns the original only for Left and
            // Right.
            if(direction == HorizontalDirection.Left)
            {
                return HorizontalDirection.Right;
            }
            else
            {
                return HorizontalDirection.Left;
            }
        }
        /// <summary>
        /// Vertical flip a direction.
        /// 垂直翻转垂直指向
        /// </summary>
        /// <param name="direction">The original direction - 原始垂直指向
        /// </param>
        /// <returns>The result - 垂直方向翻转后的新的垂直指向</returns>
        public static VerticalDirection VerticalFlip(
            VerticalDirection direction)
        {
            // Any value other than Top maps to Top, so applying this twice is only an identity for
            // Top and Bottom.
            if(direction == VerticalDirection.Top)
            {
                return VerticalDirection.Bottom;
            }
            else
            {
                return VerticalDirection.Top;
            }
        }
        /// <summary>
        /// Determine horizontal direction.
        /// 计算水平指向
        /// </summary>
        /// <param name="left">The left - 左侧X
        /// </param>
        /// <param name="top">The top - 上侧Y
        /// </param>
        /// <param name="right">The right - 右侧X
        /// </param>
        /// <param name="bottom">The bottom - 下侧Y
        /// </param>
        /// <param name="originalDirection">The original direction - 原始水平指向
        /// </param>
        /// <returns>The result - 计算出来的新的水平指向</returns>
        public static HorizontalDirection DetermineHorizontalDirection(
            double left,
            double top,
            double right,
            double bottom,
            HorizontalDirection originalDirection = HorizontalDirection.Left)
        {
            HorizontalDirection result = originalDirection;
            // Only a reversed X span changes the result; top and bottom are not read. When right
            // equals left the original direction is kept.
            if(right < left)
            {
                result = originalDirection == HorizontalDirection.Left ? HorizontalDirection.Right : HorizontalDirection.Left;
            }
            return result;
        }
        /// <summary>
        /// Flip line corner.
        /// 翻转RectCorner
        /// </summary>
        /// <param name="corner">The original corner - 原始corner值
        /// </param>
        /// <param name="flip">The flip result - 翻转后的新corner值
        /// </param>
        /// <returns>The result - 返回计算出的新值</returns>
        public static RectCorner FlipRectCorner(RectCorner corner, FlipResult flip)
        {
            RectCorner result = corner;
            
            // Each corner is mirrored on the axes named by the flip: FlipX swaps left and right,
            // FlipY swaps top and bottom, FlipXY does both. NotFlipped and any unlisted corner
            // fall through unchanged.
            switch(corner)
            {
                case RectCorner.TopLeft:
                    switch(flip)
                    {
                        case FlipResult.FlipX:
                            result = RectCorner.TopRight;
                            break;
                        case FlipResult.FlipY:
                            result = RectCorner.BottomLeft;
                            break;
                        case FlipResult.FlipXY:
                            result = RectCorner.BottomRight;
                            break;
                    }
                    break;
                case RectCorner.TopRight:
                    switch(flip)
                    {
                        case FlipResult.FlipX:
                            result = RectCorner.TopLeft;
                            break;
                        case FlipResult.FlipY:
                            result = RectCorner.BottomRight;
                            break;
                        case FlipResult.FlipXY:
                            result = RectCorner.BottomLeft;
                            break;
                    }
                    break;
                case RectCorner.BottomLeft:
                    switch(flip)
                    {
                        case FlipResult.FlipX:
                            result = RectCorner.BottomRight;
                            break;
                        case FlipResult.FlipY:
                            result = RectCorner.TopLeft;
                            break;
                        case FlipResult.FlipXY:
                            result = RectCorner.TopRight;
                            break;
                    }
                    break;
                case RectCorner.BottomRight:
                    switch(flip)
                    {
                        case FlipResult.FlipX:
                            result = RectCorner.BottomLeft;
                            break;
                        case FlipResult.FlipY:
                            result = RectCorner.TopRight;
                            break;
                        case FlipResult.FlipXY:
                            result = RectCorner.TopLeft;
                            break;
                    }
                    break;
            }
            return result;
        }
        #endregion Determine flip direction
        #region Flip method
        /// <summary>
        /// Determine flip result.
        /// 计算翻转结果
        /// </summary>
        /// <param name="flipX">If set to <c>true</c> flip X. - 是否水平翻转
        /// </param>
        /// <param name="flipY">If set to <c>true</c> flip Y. - 是否垂直翻转
        /// </param>
        /// <returns>The resuilt - 翻转结果</returns>
        public static FlipResult DetermineFlipResult(bool flipX = false, bool flipY = false)
        {
            FlipResult result = FlipResult.NotFlipped;
            // The two flags map to the four states, so DetermineFlipResult(true, true) gives
            // FlipXY and two false flags give NotFlipped.
            if(flipX)
            {
                result = flipY ? FlipResult.FlipXY : FlipResult.FlipX;
            }
            else if(flipY)
            {
                result = FlipResult.FlipY;
            }
            return result;
        }
        /// <summary>
        /// Determine flip operation.
        /// 根据矩形外框坐标获取是被水平被翻转还是垂直翻转
        /// </summary>
        /// <param name="left">The left - 矩形左侧X坐标
        /// </param>
        /// <param name="top">The top - 矩形上侧Y坐标
        /// </param>
        /// <param name="right">The right - 矩形右侧X坐标
        /// </param>
        /// <param name="bottom">The bottom - 矩形底部Y坐标
        /// </param>
        /// <returns>The result - 翻转标记
        /// </returns>
        public static FlipResult DetermineFlipResultForBox(
            double left,
            double top,
            double right,
            double bottom)
        {
            // A box counts as flipped on an axis when its far edge lies before its near edge, for
            // example left 100 and right 40 gives FlipX. Equal edges are not a flip.
            bool flipX = left > right;
            bool flipY = top > bottom;
            return DetermineFlipResult(flipX, flipY);
        }
        /// <summary>
        /// Determine position of the specified corner, after a box flipped.
        /// 计算翻转后特定角落的位置
        /// </summary>
        /// <param name="left">The left - 左侧X坐标
        /// </param>
        /// <param name="top">The top - 上侧Y坐标
        /// </param>
        /// <param name="right">The right - 右侧X坐标
        /// </param>
        /// <param name="bottom">The bottom - 下侧Y坐标
        /// </param>
        /// <param name="originalCorner">The original corner - 翻转前的原始角落corner值
        /// </param>
        /// <returns>The corner - 翻转后的corner值</returns>
        public static RectCorner DetermineCornerPosition(
            double left,
            double top,
            double right,
            double bottom,
            RectCorner originalCorner = RectCorner.TopLeft)
        {
            bool flipX = left > right;
            bool flipY = top > bottom;
            // The corner follows the box: with left 100, right 40, top 10 and bottom 50, TopLeft
            // becomes TopRight.
            FlipResult flip = DetermineFlipResult(flipX, flipY);
            return FlipRectCorner(originalCorner, flip);
        }
        /// <summary>
        /// Vertical flip an angle.
        /// 垂直翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double VerticalFlipAngle(double angle)
        {
            // Mirroring across the horizontal axis negates the angle. For example 30 gives 330
            // after normalizing, and 0 stays 0.
            return(UtilValue.NormalizeRotation(360 - angle));
        }
        /// <summary>
        /// Vertical flip an angle.
        /// 垂直翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double VerticalFlipAngle2(double angle)
        {
            // This variant uses the 180 minus angle formula that HorizontalFlipAngle uses, for
            // callers whose angles are measured with the axes swapped. For example 30 gives 150.
            return(UtilValue.NormalizeRotation(180 - angle));
        }
        /// <summary>
        /// Horizontal flip an angle.
        /// 水平翻转角度
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double HorizontalFlipAngle(double angle)
        {
            // Mirroring across the vertical axis reflects the angle about 90 degrees. For example
            // 30 gives 150 and 90 stays 90.
            return(UtilValue.NormalizeRotation(180 - angle));
        }
        /// <summary>
        /// Horizontal flip an angle.
        /// 水平翻转角度
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double HorizontalFlipAngle2(double angle)
        {
            // This variant uses the 360 minus angle formula that VerticalFlipAngle uses, pairing
            // with VerticalFlipAngle2. For example 30 gives 330.
            return(UtilValue.NormalizeRotation(360 - angle));
        }
        /// <summary>
        /// Flip an angle by x and y.
        /// X\Y翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double XYFlipAngle(double angle)
        {
            // Flipping both axes is a half turn. For example 30 gives 210.
            return(UtilValue.NormalizeRotation(180 + angle));
        }
        /// <summary>
        /// Flip an angle by x and y.
        /// X\Y翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double XYFlipAngle2(double angle)
        {
            return(UtilValue.NormalizeRotation(180 + angle));
        }
        /// <summary>
        /// Flip an angle.
        /// 翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <param name="flip">The flip result - 翻转结果
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double FlipAngle(double angle, FlipResult flip)
        {
            double result;
        
            // NotFlipped still normalizes, so callers always get an angle in the range
            // UtilValue.NormalizeRotation returns.
            switch(flip)
            {
                case FlipResult.FlipX:
                    result = HorizontalFlipAngle(angle);
                    break;
                case FlipResult.FlipY:
                    result = VerticalFlipAngle(angle);
                    break;
                case FlipResult.FlipXY:
                    result = XYFlipAngle(angle);
                    break;
                default:
                    result = UtilValue.NormalizeRotation(angle);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flip an angle.
        /// 翻转角度值
        /// </summary>
        /// <param name="angle">The original angle - 原始角度值
        /// </param>
        /// <param name="flip">The flip result - 翻转结果
        /// </param>
        /// <returns>The result - 翻转后的角度值</returns>
        public static double FlipAngle2(double angle, FlipResult flip)
        {
            double result;

            // Same as FlipAngle but with the X and Y formulas exchanged; FlipXY is identical in
            // both.
            switch(flip)
            {
                case FlipResult.FlipX:
                    result = HorizontalFlipAngle2(angle);
                    break;
                case FlipResult.FlipY:
                    result = VerticalFlipAngle2(angle);
                    break;
                case FlipResult.FlipXY:
                    result = XYFlipAngle2(angle);
                    break;
                default:
                    result = UtilValue.NormalizeRotation(angle);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flips the arrow.
        /// 翻转Arrow标记
        /// </summary>
        /// <param name="direction">The orginal direction - 原始的direction值
        /// </param>
        /// <param name="flip">The flip - 翻转结果
        /// </param>
        /// <returns>The result - 翻转后的新direction值</returns>
        public static ArrowDirection FlipArrow(ArrowDirection direction, FlipResult flip)
        {
            ArrowDirection result = direction;
            // FlipX swaps Left and Right and FlipY swaps Up and Down, as in the other flips of
            // this class. FlipXY reverses all four.
            switch(flip)
            {
                case FlipResult.FlipY:
                    if(direction == ArrowDirection.Up)
                    {
                        result = ArrowDirection.Down;
                    }
                    else if (direction == ArrowDirection.Down)
                    {
                        result = ArrowDirection.Up;
                    }
                    break;
                case FlipResult.FlipX:
                    if (direction == ArrowDirection.Left)
                    {
                        result = ArrowDirection.Right;
                    }
                    else if (direction == ArrowDirection.Right)
                    {
                        result = ArrowDirection.Left;
                    }
                    break;
                case FlipResult.FlipXY:
                    switch (direction)
                    {
                        case ArrowDirection.Down:
                            result = ArrowDirection.Up;
                            break;
                        case ArrowDirection.Up:
                            result = ArrowDirection.Down;
                            break;
                        case ArrowDirection.Right:
                            result = ArrowDirection.Left;
                            break;
                        case ArrowDirection.Left:
                            result = ArrowDirection.Right;
                            break;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flip points.
        /// 翻转顶点列
        /// </summary>
        /// <param name="pts">Points collection to flip - 要翻转的顶点集合
        /// </param>
        /// <param name="flip">The flip result - 翻转操作
        /// </param>
        /// <returns>If flip succeed - 翻转操作是否成功</returns>
        public static bool FlipPoints(List<PointF> pts, FlipResult flip)
        {
            // A single point would flip onto itself inside its own extents, so one or zero points
            // return false and leave the list unchanged.
            int count = pts == null ? 0 : pts.Count;
            if(count <= 1 || flip == FlipResult.NotFlipped)
            {
                return false;
            }

            double minX;
            double minY;
            double maxX;
            double maxY;

            // Points are mirrored inside their own bounding box, so the extents stay the same. For
            // example, with minX 10 and maxX 40, X 15 becomes 10 + 40 - 15 = 35.
            UtilGraphic.CalcExtents(pts, out minX, out minY, out maxX, out maxY);

            switch(flip)
            {
                case FlipResult.FlipX:
                    for(int i = 0; i < count; i++)
                    {
                        // Points are replaced in place, so the caller's list is changed; the
                        // double math is truncated back to float.
                        double x = minX + maxX - pts[i].X;
                        double y = pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    break;
                case FlipResult.FlipY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = pts[i].X;
                        double y = minY + maxY - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    break;
                case FlipResult.FlipXY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = minX + maxX - pts[i].X;
                        double y = minY + maxY - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// Flip points corrodinate.
        /// 翻转顶点列坐标
        /// </summary>
        /// <param name="pts">Points collection to flip - 要翻转的顶点集合
        /// </param>
        /// <param name="flip">The flip result - 翻转操作
        /// </param>
        /// <param name="rBox">The r box - 外框坐标
        /// </param>
        /// <returns>If flip succeed - 翻转操作是否成功</returns>
        public static bool FlipPoints(
            List<PointF> pts,
            FlipResult flip,
            RectangleF rBox)
        {
            bool result = false;
            int count = pts == null ? 0 : pts.Count;
            // Unlike the extents overload, a single point is flipped here because the box is
            // supplied.
            if(count <= 0 || flip == FlipResult.NotFlipped)
            {
                return false;
            }

            double minX = rBox.Left;
            double minY = rBox.Top;

            double maxX = rBox.Right;
            double maxY = rBox.Bottom;

            switch(flip)
            {
                case FlipResult.FlipX:
                    for(int i = 0; i < count; i++)
                    {
                        // Mirror about the box centre: left 0 and right 100 send X 20 to 80. A
                        // point outside the box lands outside on the other side.
                        double x = minX + maxX - pts[i].X;
                        double y = pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
                case FlipResult.FlipY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = pts[i].X;
                        double y = minY + maxY - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
                case FlipResult.FlipXY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = minX + maxX - pts[i].X;
                        double y = minY + maxY - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flip points corrodinate.
        /// 翻转顶点列坐标
        /// </summary>
        /// <param name="pts">Points collection to flip - 要翻转的顶点集合
        /// </param>
        /// <param name="flip">The flip result - 翻转操作
        /// </param>
        /// <param name="ptCenter">The PT center.- 中点坐标</param>
        /// <returns>If flip succeed - 翻转操作是否成功</returns>
        public static bool FlipPoints(
            List<PointF> pts,
            FlipResult flip,
            PointF ptCenter)
        {
            bool result = false;
            int count = pts == null ? 0 : pts.Count;
            if(count <= 0 || flip == FlipResult.NotFlipped)
            {
                return false;
            }

            double centerX = ptCenter.X;
            double centerY = ptCenter.Y;

            switch(flip)
            {
                case FlipResult.FlipX:
                    for(int i = 0; i < count; i++)
                    {
                        // Reflect through the given centre: centre X 50 sends X 20 to 80.
                        double x = centerX * 2.0 - pts[i].X;
                        double y = pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
                case FlipResult.FlipY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = pts[i].X;
                        double y = centerY * 2.0 - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
                case FlipResult.FlipXY:
                    for(int i = 0; i < count; i++)
                    {
                        double x = centerX * 2.0 - pts[i].X;
                        double y = centerY * 2.0 - pts[i].Y;

                        pts[i] = new PointF((float)x, (float)y);
                    }
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Apply flip.
        /// 由原始flip和一次新的flip操作计算新的flip结果
        /// </summary>
        /// <param name="originalFlip">The original flip - 原始flip状态
        /// </param>
        /// <param name="flipOperation">The flip operation - 新的flip操作
        /// </param>
        /// <returns>The flip - 新的原始flip状态</returns>
        public static FlipResult ApplyFlip(
            FlipResult originalFlip,
            FlipResult flipOperation)
        {
            FlipResult result = originalFlip;

            // Flips compose like XOR of the two axis bits: the same flip twice cancels, and FlipX
            // then FlipY gives FlipXY. The order of the two arguments does not matter.
            switch(originalFlip)
            {
                case FlipResult.NotFlipped:
                    result = flipOperation;
                    break;
                case FlipResult.FlipX:
                    switch(flipOperation)
                    {
                        case FlipResult.FlipX:
                            result = FlipResult.NotFlipped;
                            break;
                        case FlipResult.FlipY:
                            result = FlipResult.FlipXY;
                            break;
                        case FlipResult.FlipXY:
                            result = FlipResult.FlipY;
                            break;
                    }
                    break;
                case FlipResult.FlipY:
                    switch(flipOperation)
                    {
                        case FlipResult.FlipX:
                            result = FlipResult.FlipXY;
                            break;
                        case FlipResult.FlipY:
                            result = FlipResult.NotFlipped;
                            break;
                        case FlipResult.FlipXY:
                            result = FlipResult.FlipX;
                            break;
                    }
                    break;
                case FlipResult.FlipXY:
                    switch(flipOperation)
                    {
                        case FlipResult.FlipX:
                            result = FlipResult.FlipY;
                            break;
                        case FlipResult.FlipY:
                            result = FlipResult.FlipX;
                            break;
                        case FlipResult.FlipXY:
                            result = FlipResult.NotFlipped;
                            break;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flip point.
        /// 翻转原始顶点坐标
        /// </summary>
        /// <param name="center">The center - 原始顶点坐标集合
        /// </param>
        /// <param name="pt">The pt - 新顶点坐标
        /// </param>
        /// <param name="flip">The flip - 翻转标记
        /// </param>
        /// <returns>If flip succeed - 翻转操作是否成功</returns>
        public static bool FlipPoint(PointF center, ref PointF pt, FlipResult flip)
        {
            bool result = false;
            // A point at the centre is its own mirror, so it is left as is and false is returned
            // even when a flip is requested.
            if(UtilValue.PointsIdentical(center, pt))
            {
                return false;
            }

            // NotFlipped and unlisted values leave pt untouched and return false.
            switch(flip)
            {
                case FlipResult.FlipX:
                    {
                        double deltaX = pt.X - center.X;
                        pt = new PointF((float)(center.X - deltaX), pt.Y);
                        result = true;
                    }
                    break;
                case FlipResult.FlipY:
                    {
                        double deltaY = pt.Y - center.Y;
                        pt = new PointF(pt.X, (float)(center.Y - deltaY));
                        result = true;
                    }
                    break;
                case FlipResult.FlipXY:
                    {
                        double deltaX = pt.X - center.X;
                        double deltaY = pt.Y - center.Y;
                        pt = new PointF((float)(center.X - deltaX), (float)(center.Y - deltaY));
                        result = true;
                    }
                    break;
            }
            return result;
        }
        #endregion Flip method
    }
}
