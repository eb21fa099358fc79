using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// 数据拆分一个图形的方法.
    /// 释意为: 用一个或多个折线分割一份内容生成两份内容.
    /// </summary>
    public class SplitShapeOperation
    {
        /// <summary>
        /// 曲折线的数据. 曲折线默认是水平的. 
        /// *注意* 必须在线的外接矩形内, 否则拆分无效.
        /// </summary>
        JaggedLineData _jaggedLine;

        /// <summary>
        /// 拆分方向.
        /// </summary>
        LineOrientation _splitDirection;

        /// <summary>
        /// 开始拆分的位置. 在 [0, 1] 范围内,表示相对于 _jaggedLine 外接矩形的比例.
        /// 比如 _jaggedLine 为一条水平线段, _startPos 为 0.2f, 表示该线段 x 坐标小于线段外接矩形 x 坐标组合 20%的位置处.
        /// 默认为 0.5f.
        /// </summary>
        double _startPos;

        /// <summary>
        /// 结束拆分的位置. 类似 _startPos.
        /// 默认也为 0.5f, 与 _startPos 值的总和就为 1.0f, 表示结果为一个折线. 否则那么结果为两个折线.
        /// </summary>
        double _endPos;

        /// <summary>
        /// 拆分的目标.
        /// </summary>
        SplitResult _splitResult;

        /// <summary>
        /// Defaults to a horizontal split keeping the first part, at 0.5 + 0.5 = 1.0, a single
        /// polyline by the field note. JaggedLine is non-null after construction.
        /// </summary>
        public SplitShapeOperation()
        {
            _jaggedLine = new JaggedLineData();
            _splitDirection = LineOrientation.Horizontal;
            _startPos = 0.5f;
            _endPos = 0.5f;
            _splitResult = SplitResult.FirstPart;
        }

        public void CopyFrom(SplitShapeOperation data)
        {
            if (data == null)
            {
                return;
            }

            // Copies into the existing line object rather than taking data's reference, so
            // this.JaggedLine must be non-null here.
            this.JaggedLine.CopyFrom(data.JaggedLine);
            this.SplitDirection = data.SplitDirection;
            // Set through the properties, so the copied positions pass the same clamp as any other
            // assignment.
            this.StartPosition = data.StartPosition;
            this.EndPosition = data.EndPosition;
            this.SplitResult = data.SplitResult;
        }

        /// <summary>
        /// 曲折线的数据. 曲折线默认是水平的. 
        /// *注意* 必须在线的外接矩形内, 否则拆分无效.
        /// </summary>
        public JaggedLineData JaggedLine
        {
            get
            {
                return _jaggedLine;
            }

            set
            {
                // Unlike CopyFrom, the setter stores the given reference, sharing the object with
                // the caller.
                _jaggedLine = value;
            }
        }
 
        /// <summary>
        /// 拆分方向.
        /// </summary>
        public LineOrientation SplitDirection
        {
            get
            {
                return _splitDirection;
            }

            set
            {
                _splitDirection = value;
            }
        }

        /// <summary>
        /// 开始拆分的位置. 在 [0, 1] 范围内,表示相对于 _jaggedLine 外接矩形的比例.
        /// 比如 _jaggedLine 为一条水平线段, _startPos 为 0.2f, 表示该线段 x 坐标小于线段外接矩形 x 坐标组合 20%的位置处.
        /// 默认为 0.5f.
        /// </summary>
        public double StartPosition
        {
            get
            {
                return _startPos;
            }

            set
            {
                _startPos = value;
                // Clamped to [0, 1] after storing. Example: a horizontal line whose bounding box
                // spans x = 100 to 300 with StartPosition 0.2 splits at x = 100 + 0.2 × 200 = 140.
                UtilValueRange.ClampDouble(ref _startPos, 0.0f, 1.0f);
            }
        }

        /// <summary>
        /// 结束拆分的位置. 类似 _startPos.
        /// 默认也为 0.5f, 与 _startPos 值的总和就为 1.0f, 表示结果为一个折线. 否则那么结果为两个折线.
        /// </summary>
        public double EndPosition
        {
            get
            {
                return _endPos;
            }

            set
            {
                _endPos = value;
                // Clamped independently of StartPosition; nothing here requires the two to sum to
                // 1.
                UtilValueRange.ClampDouble(ref _endPos, 0.0f, 1.0f);
            }
        }

        /// <summary>
        /// 拆分的目标.
        /// </summary>
        public SplitResult SplitResult
        {
            get
            {
                return _splitResult;
            }

            set
            {
                _splitResult = value;
            }
        }
    } 
}
