/*
 * Builds an L-shaped arrow whose twelve-point outline has an upward head over a vertical shaft on
 * the left and a rightward head at the end of a horizontal shaft near the bottom. Drawing, caching
 * and the fraction setters come from the block arrow. The layout never reads Direction. The area
 * comes from building the outline afresh and measuring it as a polygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// L型箭头
    /// </summary>
    [Serializable]
    public class ShapeBlockArrowL : ShapeBlockArrow
    {
        #region 构造函数
        /// <summary>
        /// 构造函数，默认方向的箭头
        /// </summary>
        public ShapeBlockArrowL()
        {
            // Direction keeps the base default, which the L outline does not read.
            _type = ShapeType.ShapeBlockArrowL;
        }
        #endregion

        #region Shape 成员

        /// <summary>
        /// 克隆函数
        /// </summary>
        /// <returns>克隆体</returns>
        public override object Clone()
        {
            // Direction is not copied here; the L outline does not depend on it.
            ShapeBlockArrowL newShape = new ShapeBlockArrowL();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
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
            ShapeBlockArrowL newShape = new ShapeBlockArrowL();
            newShape.SetData(this._rect.X, this._rect.Y, this._rect.Right, this._rect.Bottom);
            newShape.BaseWidth = _baseWidth;
            newShape.HeadWidth = _headWidth;
            newShape.CopyCommonDataWithoutEffectFrom(this);
            return newShape;
        }
        #endregion

        #region 工具函数
        /// <summary>
        /// 构造箭头的边界
        /// </summary>
        /// <param name="r">矩形</param>
        /// <param name="pts">箭头的轮廓点</param>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            // calculate the head width and base width
            double left = r.Left;
            double top = r.Top;
            double right = r.Right;
            double bottom = r.Bottom;
            // For a 100x100 rect at the origin with HeadWidth 0.2 and BaseWidth 0.5: headWidth 20,
            // baseWidth 12.5, tailWidth 20, sideWidth 12.5. The points are (0,20), (25,0),
            // (50,20), (37.5,20), (37.5,62.5), (80,62.5), (80,50), (100,75), (80,100), (80,87.5),
            // (12.5,87.5), (12.5,20).
            double headWidth = r.Height * _headWidth;
            // The gaps use half the rectangle because each shaft lies within one half. The
            // vertical shaft is centred on left + width/4, and the horizontal one on top + 3/4 of
            // the height.
            double baseWidth = r.Width / 2f * (1 - _baseWidth) / 2;
            double tailWidth = r.Width * _headWidth;
            double sideWidth = r.Height / 2f * (1 - _baseWidth) / 2;

            // create the outline of an L-shaped arrow
            // sideless
            pts.Clear();
            // 1st
            pts.Add(new PointF((float)left, (float)(top + headWidth)));
            // 2nd
            pts.Add(new PointF((float)(left + r.Width / 4f), (float)top));
            // 3rd
            pts.Add(new PointF((float)((left + right) / 2), pts[0].Y));
            // 4th
            pts.Add(new PointF((float)(pts[2].X - baseWidth), pts[0].Y));
            // 5th
            pts.Add(new PointF(pts[3].X, (float)((top + bottom) / 2 + sideWidth)));
            // 6th
            pts.Add(new PointF((float)(right - tailWidth), pts[4].Y));
            // 7th
            pts.Add(new PointF(pts[5].X, (float)((top + bottom) / 2)));
            // 8th
            pts.Add(new PointF((float)right, (float)(top + 3 * (bottom - top) / 4)));
            // 9th
            pts.Add(new PointF(pts[5].X, (float)bottom));
            // 10th
            pts.Add(new PointF(pts[5].X, (float)(bottom - sideWidth)));
            // 11th
            pts.Add(new PointF((float)(left + baseWidth), pts[9].Y));
            // 12th
            pts.Add(new PointF(pts[10].X, pts[0].Y));
            // sideless
        }
        #endregion

        #region 计算图形面积
        /// <summary>
        /// 计算图形面积
        /// </summary>
        /// <returns>计算图形面积</returns>
        public override double CalcArea()
        {
            // Builds into a fresh list so the cached outlines are left untouched while measuring.
            List<PointF> pts = new List<PointF>();
            ConstructOutlinePoints(_rect, pts);
            return AreaMeasurementHelper.CalcAreaForPolygon(pts);
        }

        #endregion

    }
}
