/*
 * Describes a cross by its rectangle and two internal ratios from ShapeBlock. Each ratio times
 * half the width or half the height gives the half-thickness of the vertical or the horizontal
 * arm. ConstructOutlinePoints turns these values into a closed 12-point outline, and CalcArea
 * computes the area of that same outline arithmetically. Clones copy the rectangle first and the
 * ratios after it.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// 十字形的类
    /// </summary>
    public class ShapeCross : ShapeBlock
    {
        #region //构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeCross() : base() 
        {
            _type = ShapeType.Cross;
        }
        #endregion

        #region //复制与克隆函数

        /// <summary>
        /// 复制
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            ShapeCross aShape = new ShapeCross();

            aShape.SetData(_rect);

            aShape.CXInternal = _cxInternal;
            aShape.CYInternal = _cyInternal;

            aShape.CopyCommonDataFrom(this);
            // Round-corner points are rebuilt once the ratios and the common data are in place on
            // the copy.
            aShape.UpdateRoundCornerPoints();
            return aShape;
        }

        /// <summary>
        /// 复制时忽略阴影发光等效果资源
        /// </summary>
        /// <returns></returns>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeCross aShape = new ShapeCross();

            aShape.SetData(_rect);

            aShape.CXInternal = _cxInternal;
            aShape.CYInternal = _cyInternal;

            aShape.CopyCommonDataWithoutEffectFrom(this);

            return aShape;
        }
        #endregion

        #region //长度和面积计算

        /// <summary>
        /// 计算面积
        /// </summary>
        /// <returns></returns>
        public override double CalcArea()
        {
            // The area is the rectangle minus its four empty corner blocks. Example: width 100,
            // height 60 and ratios 0.4 and 0.5 give half-thicknesses of 20 and 15 and corner
            // blocks of 30 by 15, so the result is 6000 - 4 × 450 = 4200.
            double dbWidth = _rect.Width;
            double dbInternalHorzSize, dbInternalVertSize;
            double dbHeight = _rect.Height;
            CalcInternalSize(_rect, out dbInternalHorzSize, out dbInternalVertSize);
            double dbSubHorzSize = dbWidth / 2d - dbInternalHorzSize;
            double dbSubVertSize = dbHeight / 2d - dbInternalVertSize;

            return dbWidth * dbHeight - dbSubHorzSize * dbSubVertSize * 4;
        }
        #endregion

        #region //内部函数

        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            PointF rectCenter = UtilGraphic.CalcRectangleFCenter(r);

            double dbCenterX = rectCenter.X;
            double dbCenterY = rectCenter.Y;
            double dbInternalHorzSize, dbInternalVertSize;
            CalcInternalSize(r, out dbInternalHorzSize, out dbInternalVertSize);

            double dbRectLeft = r.Left;
            double dbRectTop = r.Top;
            double dbRectRight = r.Right;
            double dbRectBottom = r.Bottom;

            // The list is cleared and refilled in place, starting on the left edge above the
            // center and walking around the cross. Later points reuse coordinates of earlier ones,
            // so shared edges get identical values.
            pts.Clear();
            pts.Add(new PointF((float)dbRectLeft, (float)(dbCenterY - dbInternalVertSize)));
            pts.Add(new PointF((float)(dbCenterX - dbInternalHorzSize), pts[0].Y));
            pts.Add(new PointF(pts[1].X, (float)dbRectTop));
            pts.Add(new PointF((float)(dbCenterX + dbInternalHorzSize), (float)dbRectTop));
            pts.Add(new PointF(pts[3].X, pts[1].Y));
            pts.Add(new PointF((float)dbRectRight, pts[4].Y));
            pts.Add(new PointF(pts[5].X, (float)(dbCenterY + dbInternalVertSize)));
            pts.Add(new PointF(pts[4].X, pts[6].Y));
            pts.Add(new PointF(pts[4].X, (float)dbRectBottom));
            pts.Add(new PointF(pts[2].X, pts[8].Y));
            pts.Add(new PointF(pts[2].X, pts[6].Y));
            pts.Add(new PointF(pts[0].X, pts[6].Y));
        }

        private void CalcInternalSize(RectangleF r, out double cx, out double cy)
        {
            // The ratios scale half the rectangle, so a ratio of 1 makes the arm span the whole
            // rectangle and 0 gives a zero-thickness arm.
            cx = _cxInternal * r.Width / 2d;
            cy = _cyInternal * r.Height / 2d;
        }
        #endregion
    }
}
