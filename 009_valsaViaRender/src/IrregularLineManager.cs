/*
 * Builds the point list of an irregular polyline between two points from a stored pattern and
 * keeps it with its height figures. UpdateLine clears the old state, copies the settings and looks
 * up the pattern by name or by type. UpdateLinePoints may add straight lead-in and lead-out pieces
 * for the start and end offsets. GenerateIrregularLinePoints scales the pattern along a horizontal
 * line from the start point, works out the top, bottom and base-point offsets and rotates the
 * points onto the segment. GetPoints and the properties then read the stored results.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 提供一条不规则折线上各点的坐标序列
    /// </summary>
    public class IrregularLineManager
    {
        /// <summary>
        /// The stored points of the last update, in drawing order; the Points property hands out
        /// this same list.
        /// </summary>
        private List<PointF> _pts;
        /// <summary>
        /// The pattern height after scaling; it stays 0 when there is no usable pattern or length.
        /// </summary>
        private double _actualHeight;
        /// <summary>
        /// How far the scaled pattern reaches above its start point, and, in the next field, below
        /// it.
        /// </summary>
        private double _topHeight;
        private double _bottomHeight;
        /// <summary>
        /// A private copy of the last settings; CalculateUpperAndLowerHeight reads its
        /// HorizontalFlip flag.
        /// </summary>
        private IrregularLineSettings _settings;
        /// <summary>
        /// The scaled Y difference between the last and first pattern points, set only for a
        /// flipped pattern.
        /// </summary>
        private double _basePointOffset;

        /// <summary>
        /// 构造函数
        /// </summary>
        public IrregularLineManager()
        {
            _pts = new List<PointF>();
            _actualHeight = 0;
            _topHeight = 0;
            _bottomHeight = 0;
            _basePointOffset = 0;
            _settings = new IrregularLineSettings();
        }

        /// <summary>
        /// 更新不规则折线
        /// </summary>
        /// <param name="ptFrom">起始点</param>
        /// <param name="ptTo">结束点</param>
        /// <param name="patternName">不规则折线名称</param>
        /// <param name="settings">不规则折线参数</param>
        public void UpdateLine(PointF ptFrom, PointF ptTo, string patternName, IrregularLineSettings settings)
        {
            // Clearing first means that an early return leaves an empty point list and zero
            // heights, not the previous line.
            Clear();

            if (settings == null || ptFrom == ptTo)
            {
                return;
            }
            // The copy has to be taken before UpdateLinePoints, because the height calculation
            // further down reads the flip flag from _settings, not from the argument.
            _settings.CopyFrom(settings);
            var irregularLine = IrregularLineCollection.GetIrregularLine(patternName);
            UpdateLinePoints(irregularLine, ptFrom, ptTo, settings.HorizontalFlip, settings.VerticalFlip, settings.Height, settings.OffsetAtStartPoint,
                settings.OffsetAtEndPoint, settings.AutoHeight);
        }

        /// <summary>
        /// 更新不规则折线
        /// </summary>
        /// <param name="ptFrom">起始点</param>
        /// <param name="ptTo">结束点</param>
        /// <param name="type">不规则折线的几种类型</param>
        /// <param name="settings">不规则折线参数</param>
        public void UpdateLine(PointF ptFrom, PointF ptTo, JaggedEdgeType type, IrregularLineSettings settings)
        {
            Clear();

            if (settings == null || ptFrom == ptTo)
            {
                return;
            }
            _settings.CopyFrom(settings);
            var irregularLine = IrregularLineCollection.GetIrregularLine(type);
            UpdateLinePoints(irregularLine, ptFrom, ptTo, settings.HorizontalFlip, settings.VerticalFlip, settings.Height, settings.OffsetAtStartPoint,
                settings.OffsetAtEndPoint, settings.AutoHeight);
        }

        /// <summary>
        /// 获取不规则折线上各点的坐标序列
        /// </summary>
        /// <param name="horizontalFlip">前后对调(intrinsic for pattern)</param>
        /// <returns>不规则折线上各点的坐标序列</returns>
        public List<PointF> GetPoints(bool horizontalFlip = false)
        {
            // An empty list skips the flip branch and gives an empty result.
            int len = _pts.Count;
            // GetPoints always builds a new list, so changes to its result do not touch _pts,
            // unlike the Points property.
            var result = new List<PointF>();
            result.Capacity = len;
            //按照不规则折线类型的转换来调整顺序
            if (horizontalFlip && len > 0)
            {
                // The shift is the X span from first to last point; after reversal the first
                // output point keeps the original first X. For X values 0, 5, 10 the output X
                // values are 0, -5, -10.
                double trunkX = _pts[len - 1].X - _pts[0].X;
                for (int i = len - 1; i >= 0; i--)
                {
                    double x = _pts[i].X - trunkX;
                    double y = _pts[i].Y;
                    result.Add(new PointF((float)x, (float)y));
                }
            }
            else
            {
                result.AddRange(_pts);
            }
            return result;
        }

        /// <summary>
        /// 获取不规则折线上各点的坐标序列
        /// </summary>
        public List<PointF> Points => _pts;
        /// <summary>
        /// 获取不规则折线在轴方向(Y)投影长度
        /// </summary>
        public double Height => _actualHeight;
        /// <summary>
        /// 获取不规则折线在轴方向(Y)上方的投影长度
        /// </summary>
        public double TopHeight => _topHeight;
        /// <summary>
        /// 获取不规则折线在轴方向(Y)下方的投影长度
        /// </summary>
        public double BottomHeight => _bottomHeight;
        /// <summary>
        /// 获取拉伸后图形的基点(1,1)所在各邻边的偏移量
        /// </summary>
        public double BasePointOffset => _basePointOffset;
        /// <summary>
        /// 清除信息
        /// </summary>
        private void Clear()
        {
            // The settings copy is not reset here; it is overwritten on the next successful
            // update.
            _pts.Clear();
            _actualHeight = 0;
            _topHeight = 0;
            _bottomHeight = 0;
            _basePointOffset = 0;
        }
        /// <summary>
        /// 更新折线点
        /// </summary>
        /// <param name="linePoints">折线节点信息</param>
        /// <param name="ptFrom">起点</param>
        /// <param name="ptTo">终点</param>
        /// <param name="horizontalFlip">前后对调(intrinsic for pattern)</param>
        /// <param name="verticalFlip">上下对调(intrinsic for pattern)</param>
        /// <param name="supposedHeight">希望达到的高度</param>
        /// <param name="offsetStart">起始点距离直线左端一定距离</param>
        /// <param name="offsetEnd">结束点距离直线右端一定距离</param>
        /// <param name="autoHeight">是否自动计算不规则折线的高度</param>
        private void UpdateLinePoints(IrregularLinePoints linePoints, PointF ptFrom, PointF ptTo, bool horizontalFlip,
            bool verticalFlip, double supposedHeight, double offsetStart = 0, double offsetEnd = 0, bool autoHeight = true)
        {
            // With no pattern found the point list stays empty after Clear.
            if (linePoints == null)
            {
                return;
            }

            _basePointOffset = 0;
            // When the segment is too short for the offsets, the whole line falls back to a plain
            // two-point line with no pattern.
            if (IsOffsetInRange(ptFrom, ptTo, offsetStart, offsetEnd))
            {
                var ptStart = ptFrom;
                var ptEnd = ptTo;
                // A start offset adds a straight lead-in from ptFrom to ptStart, and the pattern
                // begins at ptStart.
                if (offsetStart > 0)
                {
                    ptStart = UtilGraphic.CalcPointOnLine(ptFrom, ptTo, offsetStart);
                    _pts.Add(ptFrom);
                    _pts.Add(ptStart);
                }

                // The end point is moved back towards ptFrom so the pattern ends offsetEnd before
                // ptTo.
                if (offsetEnd > 0)
                {
                    ptEnd = UtilGraphic.CalcPointOnLine(ptTo, ptFrom, offsetEnd);
                }
                var pts = GenerateIrregularLinePoints(linePoints, ptStart, ptEnd, horizontalFlip, verticalFlip, supposedHeight, autoHeight);
                _pts.AddRange(pts);

                // The matching straight lead-out from ptEnd to ptTo is appended after the pattern
                // points.
                if (offsetEnd > 0)
                {
                    _pts.Add(ptEnd);
                    _pts.Add(ptTo);
                }
            }
            else
            {
                _pts.Add(ptFrom);
                _pts.Add(ptTo);
            }
        }
        /// <summary>
        /// 检查线段的长度是否能容纳不规则折线偏移
        /// </summary>
        /// <param name="ptFrom">起始点</param>
        /// <param name="ptTo">结束点</param>
        /// <param name="offsetStart">起始点距离直线左端一定距离</param>
        /// <param name="offsetEnd">结束点距离直线右端一定距离</param>
        /// <returns>长度是否能容纳偏移</returns>
        private bool IsOffsetInRange(PointF ptFrom, PointF ptTo, double offsetStart, double offsetEnd)
        {
            // Zero or negative offsets on both ends need no length check.
            if (offsetStart <= 0 && offsetEnd <= 0)
            {
                return true;
            }
            double length = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            // The segment must be longer than both offsets plus one unit: for length 30, offsets
            // 10 and 15 pass (30 > 26), while 10 and 20 fail (30 > 31 is false).
            return length > (offsetStart + offsetEnd + 1);
        }

        /// <summary>
        /// 生成折线
        /// </summary>
        /// <param name="linePoints">折线节点信息</param>
        /// <param name="ptFrom">起始点</param>
        /// <param name="ptTo">结束点</param>
        /// <param name="horizontalFlip">前后对调(intrinsic for pattern)</param>
        /// <param name="verticalFlip">上下对调(intrinsic for pattern)</param>
        /// <param name="supposedHeight">希望达到的高度</param>
        /// <param name="autoHeight">是否自动计算不规则折线的高度</param>
        /// <returns>折线点序列</returns>
        private List<PointF> GenerateIrregularLinePoints(IrregularLinePoints linePoints, PointF ptFrom, PointF ptTo, bool horizontalFlip,
            bool verticalFlip, double supposedHeight, bool autoHeight)
        {
            var pts = new List<PointF>();
            // The pattern is laid out along this distance between the already offset start and end
            // points.
            double targetLength = UtilGraphic.CalcDistForPoints(ptFrom, ptTo);
            //计算实际高度
            _actualHeight = DetermineHeight(linePoints.Width, linePoints.Height, targetLength, supposedHeight, autoHeight);
            //长度为0，或者希望达到的高度为0
            if (targetLength <= 0 || _actualHeight <= 0)
            {
                // A zero length, or a zero height from DetermineHeight, gives a straight two-point
                // line and leaves the top, bottom and base offsets at zero.
                return ConstructStraightLine(ptFrom, ptTo);
            }
            // The pattern points come back already flipped horizontally and vertically as
            // requested.
            var originalPts = linePoints.GetPoints(horizontalFlip, verticalFlip);
            //样式文件中无折线节点或者样式文件中折线节点个数小于等于1或者源图形没有高度
            if ((originalPts?.Count ?? 0) <= 1 || linePoints.Height <= 0)
            {
                return ConstructStraightLine(ptFrom, ptTo);
            }
            //按照原图形的长宽比按照需要的长度缩放折线进行缩放
            AddLinePointsTo(originalPts, pts, ptFrom, linePoints.Width, linePoints.Height, targetLength, _actualHeight);

            // Vertical scale from pattern units to drawing units, shared by the bound and
            // base-offset calculations.
            double scale = _actualHeight / linePoints.Height;
            //计算折线图形上下边界
            CalculateUpperAndLowerHeight(originalPts, scale);
            // These figures are taken from the unscaled pattern points and multiplied by the
            // scale, so they do not depend on the rotation applied next.
            _basePointOffset = CalcBasePointOffset(originalPts, scale, horizontalFlip);

            //调整折线的方向(角度)
            double angle = UtilGraphic.CalcLineAngleDegree(ptFrom, ptTo);
            // Points are built along a horizontal line from ptFrom and then turned about ptFrom by
            // the segment angle, so the start stays fixed while the rest follows the segment's
            // direction.
            RotatePoints(pts, ptFrom, angle);
            return pts;
        }

        /// <summary>
        /// 旋转折线
        /// </summary>
        /// <param name="pts">旋转前折线节点信息</param>
        /// <param name="ptOrg">旋转中心</param>
        /// <param name="angle">旋转角度</param>
        private void RotatePoints(List<PointF> pts, PointF ptOrg, double angle)
        {
            var trans = new SimpleTransformer(angle, ptOrg.X, ptOrg.Y);
            trans.TransformPoints(pts);
        }

        /// <summary>
        /// 计算折线图形上下边界
        /// </summary>
        /// <param name="pts">折线节点信息</param>
        /// <param name="verticalScale">竖直缩放系数</param>
        private void CalculateUpperAndLowerHeight(List<PointF> pts, double verticalScale)
        {
            _bottomHeight = 0;
            _topHeight = 0;
            int count = pts?.Count ?? 0;
            if (count >= 1)
            {
                // Bounds are measured from the pattern's starting Y, which is its last point when
                // the flip setting is on.
                double start = _settings.HorizontalFlip ? pts[count - 1].Y : pts[0].Y;
                double min = pts[0].Y;
                double max = pts[0].Y;
                // The else-if is enough because min and max both start at the first Y, so no later
                // value can beat both.
                for (int i = 1; i < count; i++)
                {
                    double y = pts[i].Y;
                    if (y < min)
                    {
                        min = y;
                    }
                    else if (y > max)
                    {
                        max = y;
                    }
                }
                // For Y values 0, -2, 3 with start 0 and scale 2, bottom is (3-0)*2 = 6 and top is
                // (0+2)*2 = 4; larger Y counts as below.
                _bottomHeight = (max - start) * verticalScale;
                _topHeight = (start - min) * verticalScale;
            }
        }

        /// <summary>
        /// 计算要拉伸图形的(1,1)点偏移
        /// </summary>
        /// <param name="pts">折线节点信息</param>
        /// <param name="verticalScale">竖直缩放系数</param>
        /// <param name="horizontalFlip">前后对调(intrinsic for pattern)</param>
        /// <returns>折线图形的(1,1)点偏移</returns>
        private double CalcBasePointOffset(List<PointF> pts, double verticalScale, bool horizontalFlip)
        {
            double result = 0;
            // Without a horizontal flip, or with fewer than two points, the offset stays 0.
            if (horizontalFlip && pts.Count > 1)
            {
                // For first Y 0, last Y 2 and scale 3 the offset is 6.
                result = (pts[pts.Count - 1].Y - pts[0].Y) * verticalScale;
            }
            return result;
        }

        /// <summary>
        /// 生成1根直线
        /// </summary>
        /// <param name="ptFrom">起点</param>
        /// <param name="ptTo">终点</param>
        /// <returns>直线</returns>
        private List<PointF> ConstructStraightLine(PointF ptFrom, PointF ptTo)
        {
            return new List<PointF> { ptFrom, ptTo };
        }
        /// <summary>
        /// 按照原图形的长宽比按照需要的长度缩放折线进行缩放
        /// </summary>
        /// <param name="ptsSrc">折线缩放前折线节点信息</param>
        /// <param name="ptsDest">折线缩放后折线节点信息</param>
        /// <param name="ptFrom">折线起点</param>
        /// <param name="srcLength">折线原始长度</param>
        /// <param name="srcHeight">折线原始高度</param>
        /// <param name="destLength">折线最终长度</param>
        /// <param name="destHeight">折线最终高度</param>
        private void AddLinePointsTo(List<PointF> ptsSrc, List<PointF> ptsDest, PointF ptFrom, double srcLength,
            double srcHeight, double destLength, double destHeight)
        {
            double startX = ptFrom.X;
            double startY = ptFrom.Y;
            // Both divisors are above zero here, because DetermineHeight returns 0 for a
            // non-positive pattern width or height and the caller then draws a straight line
            // instead.
            double lengthScale = destLength / srcLength;
            double heightScale = destHeight / srcHeight;
            foreach (var ptTmp in ptsSrc)
            {
                // X is taken relative to the first pattern point, so the pattern starts exactly at
                // startX; a pattern 10 wide drawn over 50 scales X by 5.
                double resultX = (ptTmp.X - ptsSrc[0].X) * lengthScale + startX;
                // Y is scaled from the pattern's own zero, not from its first point, so a first
                // point at nonzero Y starts off the line; for height 4 scaled to 8, pattern Y 1
                // becomes startY + 2.
                double resultY = ptTmp.Y * heightScale + startY;
                ptsDest.Add(new PointF((float)resultX, (float)resultY));
            }
        }

        /// <summary>
        /// 按照新旧长度计算需要的高度
        /// </summary>
        /// <param name="originalLength">折线原始长度</param>
        /// <param name="originalHeight">折线原始高度</param>
        /// <param name="newLength">折线目标长度</param>
        /// <param name="supposedNewHeight">折线目标高度</param>
        /// <param name="autoHeight">是否自动计算高度</param>
        /// <returns>折线目标高度</returns>
        private double DetermineHeight(double originalLength, double originalHeight, double newLength, double supposedNewHeight, bool autoHeight)
        {
            // Any non-positive size gives height 0, which the caller treats as a straight line.
            if (originalLength <= 0 || newLength <= 0 || originalHeight <= 0)
            {
                return 0;
            }
            if (!autoHeight)
            {
                // With auto height off the requested height is used as given; a zero or negative
                // value also leads to a straight line.
                return supposedNewHeight;
            }
            else
            {
                // Auto height keeps the pattern's aspect ratio: width 20 and height 5 stretched to
                // length 60 gives height 15.
                return (newLength / originalLength) * originalHeight;
            }
        }
    }
}
