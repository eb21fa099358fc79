/*
 * Turns the block arrow into a double-headed arrow. It keeps the base class's rectangle, fraction
 * setters, point caching and drawing, and replaces only outline construction, area and cloning.
 * The outline is a ten-point polygon with a head at each end, built only for LeftRight and UpDown.
 * The head fraction applies to each end separately, so the shaft is the rectangle length minus two
 * head lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 双向箭头
    /// </summary>
    [Serializable]
    public class ShapeBlockArrowDouble : ShapeBlockArrow
    {
        #region 构造函数
        /// <summary>
        /// 构造函数，默认创建一个左右方向的双向箭头
        /// </summary>
        public ShapeBlockArrowDouble()
        {
            // The base constructor has already run, so the fraction defaults and outline lists
            // come from it. Only the type and direction are replaced here.
            _type = ShapeType.ShapeBlockArrowDouble;
            _direction = ArrowDirection.LeftRight;
        }
        /// <summary>
        /// 构造函数，创建一个指定方向的双向箭头
        /// </summary>
        /// <param name="direction">指定的方向</param>
        public ShapeBlockArrowDouble(ArrowDirection direction)
        {
            // Like the default constructor, this leaves the outline unbuilt until the first
            // rebuild.
            _type = ShapeType.ShapeBlockArrowDouble;
            _direction = direction;
        }
        #endregion

        #region Shape 成员

        /// <summary>
        /// 克隆函数
        /// </summary>
        /// <returns>克隆体</returns>
        public override object Clone()
        {
            // The new instance starts as LeftRight, then takes the copied direction. The final
            // rebuild applies the copied common data.
            ShapeBlockArrowDouble newShape = new ShapeBlockArrowDouble();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
            newShape.Direction = _direction;
            newShape.CopyCommonDataFrom(this);
            newShape.UpdateOutlinePoints();
            return newShape;
        }

        /// <summary>
        /// Clone without effect resources
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            // Copies the same geometry as Clone but uses the effect-free common copy and does no
            // final rebuild.
            ShapeBlockArrowDouble newShape = new ShapeBlockArrowDouble();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
            newShape.Direction = _direction;
            newShape.CopyCommonDataWithoutEffectFrom(this);
            return newShape;
        }

        #endregion

        #region 工具函数

        /// <summary>
        /// 构造双箭头的边界
        /// </summary>
        /// <param name="r">矩形</param>
        /// <param name="pts">箭头的边界点</param>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            // The single-direction values of the base class are not handled here and leave the
            // list unchanged.
            switch (_direction)
            {
                case ArrowDirection.LeftRight:
                    ConstructOutlinePointsLeftRight(r, pts);
                    break;
                case ArrowDirection.UpDown:
                    ConstructOutlinePointsUpDown(r, pts);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 计算图形面积
        /// </summary>
        /// <returns>计算图形面积</returns>
        public override double CalcArea()
        {
            // Any direction other than LeftRight or UpDown returns 0.
            double dArea = 0.0d;

            switch (_direction)
            {
                // The area is the shaft between the heads plus two triangles. For rect 100x40,
                // BaseWidth 0.5 and HeadWidth 0.2, the shaft is 20 thick and each head is 20 long,
                // so 20*(100-40) + 40*20 = 1200 + 800 = 2000.
                case ArrowDirection.LeftRight:
                    {
                        // calculate the head width and base width
                        double areaBaseWidth = _rect.Height * _baseWidth,
                               areaHeadWidth = _rect.Width * _headWidth;

                        // calculate the total area
                        dArea = areaBaseWidth * (_rect.Width - areaHeadWidth * 2) + _rect.Height * areaHeadWidth;
                    }
                    // end of case ArrowDirection.LeftRight
                    break;
                case ArrowDirection.UpDown:
                    {
                        // calculate the head width and base width
                        double areaBaseWidth = _rect.Width * _baseWidth;
                        // The vertical case swaps width and height: the heads are measured along
                        // the height and the shaft thickness across the width.
                        double areaHeadWidth = _rect.Height * _headWidth;

                        // calculate the total area
                        dArea = areaBaseWidth * (_rect.Height - areaHeadWidth * 2) + _rect.Width * areaHeadWidth;
                    }
                    // end of case ArrowDirection.UpDown
                    break;
            }
            return dArea;
        }

        #region 私有函数

        /// <summary>
        /// 构造左右箭头的边界
        /// </summary>
        /// <param name="r">矩形</param>
        /// <param name="pts">箭头的边界点</param>
        private void ConstructOutlinePointsLeftRight(RectangleF r, List<PointF> pts)
        {
            System.Diagnostics.Debug.Assert(pts != null);
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            // Starts at the left tip and walks round. For rect (0,0,100,40), BaseWidth 0.5 and
            // HeadWidth 0.2 the points are (0,20), (20,0), (20,10), (80,10), (80,0), (100,20),
            // (80,40), (80,30), (20,30), (20,40).
            double baseWidth = r.Height * (1 - _baseWidth) / 2;

            // create the outline of the left-right arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)left, (float)((top + bottom) / 2)));
            // 2nd
            pts.Add(new PointF((float)(left + r.Width * _headWidth), (float)top));
            // 3rd
            pts.Add(new PointF(pts[1].X, (float)(top + baseWidth)));
            // 4th
            pts.Add(new PointF((float)(left + r.Width * (1 - _headWidth)), pts[2].Y));
            // 5th
            pts.Add(new PointF(pts[3].X, (float)top));
            // 6th
            pts.Add(new PointF((float)right, pts[0].Y));
            // 7th
            pts.Add(new PointF(pts[3].X, (float)bottom));
            // 8th
            pts.Add(new PointF(pts[3].X, (float)(bottom - baseWidth)));
            // 9th
            pts.Add(new PointF(pts[1].X, pts[7].Y));
            // 10th
            pts.Add(new PointF(pts[1].X, (float)bottom));
            // sideless
        }
        /// <summary>
        /// 构造上下箭头的边界
        /// </summary>
        /// <param name="r">矩形</param>
        /// <param name="pts">箭头的边界点</param>
        private void ConstructOutlinePointsUpDown(RectangleF r, List<PointF> pts)
        {
            System.Diagnostics.Debug.Assert(pts != null);
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            double baseWidth = r.Width * (1 - _baseWidth) / 2;
            // Starts at the top tip. For rect (0,0,40,100), BaseWidth 0.5 and HeadWidth 0.2 the
            // gap is 10 and each head is 20, giving (20,0), (40,20), (30,20), (30,80), (40,80),
            // (20,100), (0,80), (10,80), (10,20), (0,20).
            double headWidth = r.Height * _headWidth;

            // create the outline of the up-down arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)((left + right) / 2), (float)top));
            // 2nd
            pts.Add(new PointF((float)right, (float)(top + headWidth)));
            // 3rd
            pts.Add(new PointF((float)(right - baseWidth), (float)(top + headWidth)));
            // 4th
            pts.Add(new PointF((float)(right - baseWidth), (float)(bottom - headWidth)));
            // 5th
            pts.Add(new PointF((float)right, (float)(bottom - headWidth)));
            // 6th
            pts.Add(new PointF((float)((left + right) / 2), (float)bottom));
            // 7th
            pts.Add(new PointF((float)left, (float)(bottom - headWidth)));
            // 8th
            pts.Add(new PointF((float)(left + baseWidth), (float)(bottom - headWidth)));
            // 9th
            pts.Add(new PointF((float)(left + baseWidth), (float)(top + headWidth)));
            // 10th
            pts.Add(new PointF((float)left, (float)(top + headWidth)));
            // sideless
        }
        #endregion

    }
}
