/*
 * Builds the point list of a jagged line between two points, passing the work to a wave manager or
 * an irregular-line manager by the stored pattern type. SetData stores the settings; UpdateLine
 * then regenerates points in the matching manager, so it has to run again after the data changes.
 * GetLinePoints reads the current manager's points, falls back to the stored endpoints when none
 * exist, and optionally reverses and shifts them.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
  
    /// <summary>
    /// 波浪线和不规则折线操作管理器
    /// </summary>
    public class JaggedLineManager
    {
        private WavyLineManager _wavyLine;      //波动线管理器
        private IrregularLineManager _irregularLine;//不规则折线管理器
        private JaggedLineData _data;               //数据
        /// <summary>
        /// The last endpoints passed to UpdateLine; they start at the origin and feed the
        /// straight-line fallback in GetLinePoints.
        /// </summary>
        private PointF _ptFrom;
        private PointF _ptTo;
        /// <summary>
        /// 构造函数
        /// </summary>
        public JaggedLineManager()
        {
            _data = new JaggedLineData();
            _ptFrom = new PointF();
            _ptTo = new PointF();
            _wavyLine = new WavyLineManager();
            _irregularLine = new IrregularLineManager();
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="data"></param>
        public void SetData(JaggedLineData data)
        {
            // The field keeps its own instance, filled through CopyFrom, so later changes to the
            // caller's object have no effect until SetData is called again.
            _data.CopyFrom(data);
        }

        /// <summary>
        /// 获取波浪线和不规则折线上各点的坐标序列
        /// </summary>
        /// <param name="resolution">波浪曲线的分辨率级别</param>
        /// <param name="reverseOrder">是否倒序</param>
        /// <param name="offsetX">整体X方向偏移</param>
        /// <param name="offsetY">整体Y方向偏移</param>
        /// <returns>波浪线和不规则折线上各点的坐标序列</returns>
        public List<PointF> GetLinePoints(ResolutionLevel resolution, bool reverseOrder = false, double offsetX = 0, double offsetY = 0)
        {
            var points = new List<PointF>();
            var type = _data.PatternType;
            //波形
            if (JaggedLineHelper.IsWavyLine(type))
            {
                // Only the manager for the current type is read; the other may still hold points
                // from an older type.
                points = _wavyLine.GetPoints(resolution);
            }
            //不规则折线
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                points = _irregularLine.GetPoints();
            }
            // A type in neither group, or a manager with no points, falls back to the stored start
            // and end points.
            if (points.Count <= 0)
            {
                UtilCollections.AddPointsToList(points, _ptFrom, _ptTo);
            }
            if (reverseOrder)
            {
                // For irregular lines the list is a fresh copy from GetPoints, so reversing it
                // leaves the manager's stored points alone.
                points.Reverse();
            }
            // The shift is skipped when both offsets are zero by UtilValue.IsZero.
            if (!UtilValue.IsZero(offsetX) || !UtilValue.IsZero(offsetY))
            {
                int count = points.Count;
                for (int i = 0; i < count; i++)
                {
                    var ptLine = points[i];
                    points[i] = new PointF((float)(ptLine.X + offsetX), (float)(ptLine.Y + offsetY));
                }
            }
            return points;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="ptFrom">起始点</param>
        /// <param name="ptTo">结束点</param>
        public void UpdateLine(PointF ptFrom, PointF ptTo)
        {
            _ptFrom = ptFrom;
            _ptTo = ptTo;
            var type = _data.PatternType;
            //波形
            if (JaggedLineHelper.IsWavyLine(type))
            {
                // Only the manager for the current type is rebuilt; a type in neither group just
                // records the endpoints.
                _wavyLine.UpdateWave(ptFrom, ptTo, _data.WavyLineData);
            }
            else if (JaggedLineHelper.IsIrregularLine(type))
            {
                _irregularLine.UpdateLine(ptFrom, ptTo, type, _data.IrregularLineData);
            }
        }
    }
}
