/*
 * Plain option holders for block, arrow callout, elbow line and rounded corner shapes. Each class
 * seeds its fields from Constants defaults and exposes them through pass-through properties that
 * store any value without range checks. ElbowLineData adds a field-by-field copy, and
 * ArrowCalloutData adds a memberwise clone.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 相对于块区域的数据配置
    /// </summary>
    public class BlockData
    {
        /// <summary>
        /// 块内部宽度占整个控制区域的百分比
        /// </summary>
        private double _cxInternal;
        /// <summary>
        ///  块内部高度占整个控制区域的百分比
        /// </summary>
        private double _cyInternal;


        /// <summary>
        /// 构造函数
        /// </summary>
        public BlockData()
        {
            // Both fractions start from the same default, so a new block has equal inner width and
            // height shares.
            _cxInternal = Constants.DefaultInternalSize;
            _cyInternal = Constants.DefaultInternalSize;
        }

        #region 属性
        /// <summary>
        /// 取得/设置块内部宽度占整个控制区域的百分比
        /// </summary>
        public double CXInternal
        {
            get { return _cxInternal; }
            // No clamping is done: a value outside a percentage range is stored as given.
            set { _cxInternal = value; }
        }
        /// <summary>
        /// 取得/设置块内部高度占整个控制区域的百分比
        /// </summary>
        public double CYInternal
        {
            get { return _cyInternal; }
            set { _cyInternal = value; }
        }
        #endregion
    }
    /// <summary>
    /// 标注之箭头数据(多边形)
    /// </summary>
    public class ArrowCalloutData : BlockArrowData, ICloneable
    {
        /// <summary>
        /// These field initialisers run before the BlockArrowData constructor, so the arrow
        /// defaults are already in place when the empty constructor below runs.
        /// </summary>
        protected double _arrowLength = Constants.DefaultBlockArrowLength;	//箭头长度(箭头长度是箭头在主轴方向的宽度)
        protected double _arrowWidth = Constants.DefaultBlockArrowWidth;	//箭头宽度(非主轴方向)
        protected double _tipPosition = Constants.DefaultBlockArrowTipPosition;	//箭尖位置

        /// <summary>
        /// 取得/设置箭头长度(箭头长度是箭头在主轴方向的宽度)
        /// </summary>
        public double ArrowLength
        {
            get { return _arrowLength; }
            set { _arrowLength = value; }
        }
        /// <summary>
        /// 取得/设置箭头宽度(箭头宽度为箭头在垂直主轴方向的宽度)
        /// </summary>
        public double ArrowWidth
        {
            get { return _arrowWidth; }
            set { _arrowWidth = value; }
        }
        /// <summary>
        /// 取得/设置箭尖位置
        /// </summary>
        public double TipPosition
        {
            get { return _tipPosition; }
            set { _tipPosition = value; }
        }

        public ArrowCalloutData()
        {
        }

        #region ICloneable 成员

        /// <summary>
        /// MemberwiseClone makes a shallow copy of every field, including those declared in
        /// BlockArrowData; the three arrow values are doubles, so the clone holds them
        /// independently.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }

    /// <summary>
    /// 弯折线配置类
    /// </summary>
    public class ElbowLineData
    {
        private PointF _pt1;
        private PointF _pt2;
        /// <summary>
        /// Starts from a Constants default, and CopyFrom carries it along with the type and both
        /// points.
        /// </summary>
        private double _midPointPosition;      //作为一个属性,需要表明类型是全局属性
        private ElbowLineType _elbowType;		//使用enum属性

        /// <summary>
        /// 构造函数
        /// </summary>
        public ElbowLineData()
        {
            _pt1 = new PointF();
            _pt2 = new PointF();

            // The elbow type is not set here and keeps the enum's default value, while both points
            // start at (0,0).
            _midPointPosition = Constants.DefaultElbowLineMidPointPosition;
        }

        /// <summary>
        /// 取得/设置弯折点坐标
        /// </summary>
        public PointF Point1
        {
            get { return _pt1; }
            set { _pt1 = value; }
        }
        /// <summary>
        /// 取得/设置弯折点坐标
        /// </summary>
        public PointF Point2
        {
            get { return _pt2; }
            set { _pt2 = value; }
        }
        /// <summary>
        /// 取得/设置顶点比例配置
        /// </summary>
        public double MidPointPosition
        {
            get { return _midPointPosition; }
            set { _midPointPosition = value; }
        }
        /// <summary>
        /// 取得/设置弯折配置类型
        /// </summary>
        public ElbowLineType ElbowType
        {
            get { return _elbowType; }
            set { _elbowType = value; }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <param name="data">需要进行拷贝的ElbowLineData对象实例</param>
        public void CopyFrom(ElbowLineData data)
        {
            // A null source leaves this instance unchanged. PointF is a struct, so the copied
            // points are not shared with the source.
            if (data != null)
            {
                this.ElbowType = data.ElbowType;
                this.Point1 = data.Point1;
                this.Point2 = data.Point2;
                this.MidPointPosition = data.MidPointPosition;
            }
        }
    }

    /// <summary>
    /// 矩形弧度配置
    /// </summary>
    public class RectCornerRadiusData
    {
        /// <summary>
        /// 矩形角弧度1
        /// </summary>
        private double _cornerRadius1;
        /// <summary>
        /// 矩形角弧度2
        /// </summary>
        private double _cornerRadius2;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RectCornerRadiusData()
        {
            // Both corners start from the same default radius; the setters store any value,
            // including negatives.
            _cornerRadius1 = Constants.DefaultCornerRadius;
            _cornerRadius2 = Constants.DefaultCornerRadius;
        }

        /// <summary>
        /// 取得/设置矩形角弧度1
        /// </summary>
        public double CornerRadius1
        {
            get { return _cornerRadius1; }
            set { _cornerRadius1 = value; }
        }
        /// <summary>
        /// 取得/设置矩形角弧度2
        /// </summary>
        public double CornerRadius2
        {
            get { return _cornerRadius2; }
            set { _cornerRadius2 = value; }
        }
    }
}
