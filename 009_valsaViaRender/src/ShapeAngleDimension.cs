/*
 * Holds the data for an angle dimension shape: a centre point, two points on the circle, an angle
 * value and text settings. SetData and SetValue fill that state separately, and Draw passes the
 * same Graphics and converter to three private steps in a fixed order: edge lines, text, then arc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeAngleDimension : Shape
    {
        #region 私有变量
        private double _value = 0.0;  //角度值
        private Point _ptCenter = new Point();  //圆心
        private Point _ptStart = new Point();  //圆周开始点
        private Point _ptEnd = new Point();  //圆周结束点
        private string _text = null;  //文本描述
        private bool _textRotateWithLine = true;  //文本随线旋转
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeAngleDimension()
           : base()
        {
            // The base constructor runs first, so this assignment replaces whatever shape type it
            // set.
            _type = ShapeType.Angle;
        }
        #endregion

        #region IShape 成员
        /// <summary>
        /// 绘制图元
        /// </summary>
        /// <param name="g">GDI+绘图表面</param>
        public override void Draw(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // With no Graphics surface, nothing is drawn and no error is raised.
            if (g == null)
            {
                return;
            }

            // Each later step paints over the earlier ones on the same surface, so the arc ends up
            // above the text and the edge lines.
            DrawAngleEdgeLine(g, imageSpaceConverter);
            DrawAngleText(g, imageSpaceConverter);
            DrawArcLine(g, imageSpaceConverter);
        }

        /// <summary>
        /// 克隆图元
        /// </summary>
        public override object Clone()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 克隆图元（不包括特效资源）
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 图元范围
        /// </summary>
        public override RectangleF Extent
        {
            get { throw new NotSupportedException(); }
        }

        //设置数据
        public void SetData(Point ptCenter, Point ptStart, Point ptEnd)
        {
            // Point is a struct, so the values are copied. Nothing checks that the start and end
            // points differ from the centre. _value is not computed from these points; it only
            // changes through SetValue.
            _ptCenter = ptCenter;
            _ptStart = ptStart;
            _ptEnd = ptEnd;
        }

        public void SetValue(double value)
        {
            _value = value;
        }

        public void SetStartArrowHead(ArrowHeadType type, Int32 size)
        {
        }

        public void SetEndArrowHead(ArrowHeadType type, Int32 size)
        {
        }
        #endregion

        #region 私有方法
        //绘制角度边线
        private void DrawAngleEdgeLine(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            Point[] ptList = new Point[3] { _ptCenter, _ptStart, _ptEnd };
        }

        private void DrawAngleText(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {

        }

        private void DrawArcLine(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
        }
        #endregion
    }
}
