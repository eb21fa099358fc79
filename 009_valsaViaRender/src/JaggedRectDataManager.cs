/*
 * Turns a rectangle into four edge polylines. Each side is either straight or shaped by a wavy or
 * irregular line generator, chosen from that side's pattern type in the shared JaggedRectData.
 * UpdateRectangle stores the new rectangle and passes each patterned side's generator that side's
 * two corners and its settings. The Get*Line methods then read the generator's points back. The
 * getters only reflect the rectangle and patterns as of the last UpdateRectangle call, so it must
 * be called again after either changes. Whenever a side yields no points, the getter falls back to
 * the bare corner pair, so a side never comes back empty.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
    /// <summary>
    /// 锯齿矩形数据管理器.
    /// </summary>
    public class JaggedRectDataManager
    {
        /// <summary>
        /// Per-side pattern settings. The PatternType is read again at every call, so it decides
        /// each time which generator a side uses.
        /// </summary>
        private JaggedRectData _data; //锯齿矩形数据.

        /// <summary>
        /// One wavy generator per side. All four exist from construction even when a side is not
        /// wavy, and only the generators of wavy sides get updated.
        /// </summary>
        private WavyLineManager _wavyLineLeft, _wavyLineTop, _wavyLineRight, _wavyLineBottom; //波浪线的四边.

        /// <summary>
        /// Irregular generators in the same per-side layout. A side never uses both kinds, since
        /// the wavy test always comes first.
        /// </summary>
        private IrregularLineManager _irregularLineLeft, _irregularLineTop, _irregularLineRight, _irregularLineBottom; //不规则线的四边.

        /// <summary>
        /// Starts as an empty rectangle, so before the first UpdateRectangle all four corners are
        /// (0,0) and a straight side is a pair of points at the origin.
        /// </summary>
        private RectangleF _rect; // 锯齿矩形的实际大小.

        /// <summary>
        /// 构造函数.
        /// </summary>
        /// <param name="data">锯齿矩形数据.</param>
        public JaggedRectDataManager(JaggedRectData data)
        {
            _rect = new RectangleF();
            _data = data;

            _wavyLineLeft = new WavyLineManager();
            _wavyLineTop = new WavyLineManager();
            _wavyLineRight = new WavyLineManager();
            _wavyLineBottom = new WavyLineManager();

            _irregularLineLeft = new IrregularLineManager();
            _irregularLineTop = new IrregularLineManager();
            _irregularLineRight = new IrregularLineManager();
            _irregularLineBottom = new IrregularLineManager();
        }


        /// <summary>
        /// 获取锯齿矩形顶边坐标集.
        /// </summary>
        /// <param name="resolution">分辨率等级.</param>
        /// <param name="reverseOrder">是否需要反向顺序.</param>
        /// <returns>返回锯齿矩形顶边坐标集.</returns>
        public List<PointF> GetTopLine(ResolutionLevel resolution, bool reverseOrder = false)
        {
            // The top side runs left to right, from LeftTop to RightTop, and reverseOrder turns it
            // right to left. The generated points and the fallback pair follow the same direction
            // because UpdateRectangle fed the generator the same corner order.
            List<PointF> ptList = new List<PointF>();
            JaggedEdgeType type = _data.TopSide.PatternType;

            if (JaggedLineHelper.IsWavyLine(type))
            {
                ptList = _wavyLineTop.GetPoints(resolution);
            }
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                ptList = _irregularLineTop.GetPoints(false);
            }
            //其余情况下，顶边没有变化.
            if (ptList.Count <= 0)
            {
                // Reached for plain sides, and also for a patterned side whose generator returned
                // no points.
                UtilCollections.AddPointsToList(ptList, new[] { this.LeftTop, this.RightTop });
            }

            if (reverseOrder)
            {
                // List.Reverse works in place, so the caller gets the same list object that was
                // just obtained, now reversed.
                ptList.Reverse();
            }
            return ptList;
        }


        /// <summary>
        /// 获取锯齿矩形左边侧坐标集.
        /// </summary>
        /// <param name="resolution">分辨率等级.</param>
        /// <param name="reverseOrder">是否需要反向顺序.</param>
        /// <returns>返回锯齿矩形左边侧坐标集.</returns>
        public List<PointF> GetLeftLine(ResolutionLevel resolution, bool reverseOrder = false)
        {
            // The left side runs bottom to top, from LeftBottom to LeftTop. A clockwise outline in
            // screen coordinates is therefore: top forward, right reversed, bottom reversed, left
            // forward.
            List<PointF> ptList = new List<PointF>();
            JaggedEdgeType type = _data.LeftSide.PatternType;

            if (JaggedLineHelper.IsWavyLine(type))
            {
                ptList = _wavyLineLeft.GetPoints(resolution);
            }
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                ptList = _irregularLineLeft.GetPoints(false);
            }
            //其余情况下，左边没有变化.
            if (ptList.Count <= 0)
            {
                UtilCollections.AddPointsToList(ptList, new[] { this.LeftBottom, this.LeftTop });
            }

            if (reverseOrder)
            {
                ptList.Reverse();
            }
            return ptList;
        }

        /// <summary>
        /// 获取锯齿矩形右边侧坐标集.
        /// </summary>
        /// <param name="resolution">分辨率等级.</param>
        /// <param name="reverseOrder">是否需要反向顺序.</param>
        /// <returns>返回锯齿矩形右边侧坐标集.</returns>
        public List<PointF> GetRightLine(ResolutionLevel resolution, bool reverseOrder = false)
        {
            // The right side also runs bottom to top, from RightBottom to RightTop, so both
            // vertical sides share one direction.
            List<PointF> ptList = new List<PointF>();
            JaggedEdgeType type = _data.RightSide.PatternType;
            if (JaggedLineHelper.IsWavyLine(type))
            {
                ptList = _wavyLineRight.GetPoints(resolution);
            }
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                ptList = _irregularLineRight.GetPoints(false);
            }
            //其余情况下，右边没有变化.
            if (ptList.Count <= 0)
            {
                UtilCollections.AddPointsToList(ptList, new[] { this.RightBottom, this.RightTop });
            }

            if (reverseOrder)
            {
                ptList.Reverse();
            }
            return ptList;
        }

        /// <summary>
        /// 获取锯齿矩形在底边处的坐标集.
        /// </summary>
        /// <param name="resolution">分辨率等级.</param>
        /// <param name="reverseOrder">是否需要反向顺序.</param>
        /// <returns>返回锯齿矩形在底边处的坐标集.</returns>
        public List<PointF> GetBottomLine(ResolutionLevel resolution, bool reverseOrder = false)
        {
            // The bottom side runs left to right like the top, from LeftBottom to RightBottom.
            List<PointF> ptList = new List<PointF>();
            JaggedEdgeType type = _data.BottomSide.PatternType;

            if (JaggedLineHelper.IsWavyLine(type))
            {
                ptList = _wavyLineBottom.GetPoints(resolution);
            }
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                ptList = _irregularLineBottom.GetPoints(false);
            }
            //其余情况下，底边没有变化.
            if (ptList.Count <= 0)
            {
                UtilCollections.AddPointsToList(ptList, new[] { this.LeftBottom, this.RightBottom });
            }
            if (reverseOrder)
            {
                ptList.Reverse();
            }
            return ptList;
        }

        /// <summary>
        /// 更新锯齿矩形的最新大小(非用户大小).
        /// </summary>
        /// <param name="r">锯齿矩形的大小.</param>
        public void UpdateRectangle(RectangleF r)
        {
            // The rectangle has to be stored first, because the corner properties read _rect and
            // every generator update below takes its endpoints from them.
            _rect = r;

            // Holds the irregular pattern name. It is reassigned right before each use, so a name
            // never carries over from one side to the next.
            string patName = string.Empty;

            // For each side the wavy test comes before the irregular one; a side matching neither
            // gets no update and stays straight. The endpoint pairs passed here must match the
            // fallback pairs in the getters: left and right bottom-to-top, top and bottom
            // left-to-right.
            if (JaggedLineHelper.IsWavyLine(_data.LeftSide.PatternType))
            {
                this._wavyLineLeft.UpdateWave(this.LeftBottom, this.LeftTop, _data.LeftSide.WavyLineData);
            }
            else if (JaggedLineHelper.IsIrregularLine(_data.LeftSide.PatternType))
            {
                patName = JaggedLineHelper.GetIrregularLinePatternName(_data.LeftSide.PatternType);
                this._irregularLineLeft.UpdateLine(this.LeftBottom, this.LeftTop, patName, _data.LeftSide.IrregularLineData);
            }

            if (JaggedLineHelper.IsWavyLine(_data.TopSide.PatternType))
            {
                this._wavyLineTop.UpdateWave(this.LeftTop, this.RightTop, _data.TopSide.WavyLineData);
            }
            else if (JaggedLineHelper.IsIrregularLine(_data.TopSide.PatternType))
            {
                patName = JaggedLineHelper.GetIrregularLinePatternName(_data.TopSide.PatternType);
                this._irregularLineTop.UpdateLine(this.LeftTop, this.RightTop, patName, _data.TopSide.IrregularLineData);
            }

            if (JaggedLineHelper.IsWavyLine(_data.RightSide.PatternType))
            {
                this._wavyLineRight.UpdateWave(this.RightBottom, this.RightTop, _data.RightSide.WavyLineData);
            }
            else if (JaggedLineHelper.IsIrregularLine(_data.RightSide.PatternType))
            {
                patName = JaggedLineHelper.GetIrregularLinePatternName(_data.RightSide.PatternType);
                this._irregularLineRight.UpdateLine(this.RightBottom, this.RightTop, patName, _data.RightSide.IrregularLineData);
            }

            if (JaggedLineHelper.IsWavyLine(_data.BottomSide.PatternType))
            {
                this._wavyLineBottom.UpdateWave(this.LeftBottom, this.RightBottom, _data.BottomSide.WavyLineData);
            }
            else if (JaggedLineHelper.IsIrregularLine(_data.BottomSide.PatternType))
            {
                patName = JaggedLineHelper.GetIrregularLinePatternName(_data.BottomSide.PatternType);
                this._irregularLineBottom.UpdateLine(this.LeftBottom, this.RightBottom, patName, _data.BottomSide.IrregularLineData);
            }
        }

        /// <summary>
        /// 获取矩形的左上角坐标.
        /// </summary>
        public PointF LeftTop
        {
            // Top is the smaller Y in GDI+ coordinates. For the rectangle (10,20,100,50), LeftTop
            // is (10,20) and RightBottom is (110,70).
            get { return new PointF(_rect.Left, _rect.Top); }
        }
        /// <summary>
        /// 获取矩形的右上角坐标.
        /// </summary>
        public PointF RightTop
        {
            get { return new PointF(_rect.Right, _rect.Top); }
        }
        /// <summary>
        /// 获取矩形的左下角坐标.
        /// </summary>
        public PointF LeftBottom
        {
            get { return new PointF(_rect.Left, _rect.Bottom); }
        }
        /// <summary>
        /// 获取矩形右下角坐标.
        /// </summary>
        public PointF RightBottom
        {
            get { return new PointF(_rect.Right, _rect.Bottom); }
        }
    }
}
