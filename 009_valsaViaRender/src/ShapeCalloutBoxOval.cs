/*
 * Draws an oval callout: an ellipse whose outline opens toward a tip point and runs out to that
 * tip. ConstructGraphicsPath builds the outline for normal drawing, mask drawing and the solid
 * shadow, which offsets box and tip first. It falls back to a plain ellipse when the tip lies
 * inside the ellipse or IntersectEllipseLine finds no base point, and hands boxes no more than 1
 * wide or high to dedicated helpers. The size of the opening comes from CalcOvalBasePoints, either
 * from a fixed cone angle or, when that angle is negative, from a base width laid along the
 * ellipse at the base point.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    // 椭圆形情况下的箭头区域绘制规则：
    // ptBase两侧箭头底边的宽度由_sizeTipBase确定。
    // _sizeTipBase可以是负值，表示相对长度；也可以是正值，表示绝对长度。
    // 若_tipConeAngle不小于0，则以椭圆中心到箭头的方向为基准，
    // 两侧各留出_tipConeAngle/2度作为箭头的开口，其余部分绘制圆弧。
    public class ShapeCalloutBoxOval : ShapeCalloutBoxRect
    {
        /// <summary>
        /// Upper limit, in degrees, that the ConeAngleForTipBase setter clamps to.
        /// </summary>
        private const double MaxConeAngle = 90;

        /// <summary>
        /// The negative default selects the base-width mode in CalcOvalBasePoints.
        /// </summary>
        private double _tipConeAngle = -1;

        public ShapeCalloutBoxOval()
        {
            _type = ShapeType.Shape_8080_OvalCallout;
        }

        /// <summary>
        /// Only the upper end is clamped, since negative values are meaningful and select
        /// base-width mode. Example: setting 120 stores 90; setting -5 stores -5.
        /// </summary>
        public double ConeAngleForTipBase
        {
            get { return _tipConeAngle; }
            set
            {
                _tipConeAngle = value;
                if (_tipConeAngle > MaxConeAngle)
                {
                    _tipConeAngle = MaxConeAngle;
                }
            }
        }

        public override object Clone()
        {
            ShapeCalloutBoxOval shape = new ShapeCalloutBoxOval();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.TipBaseSize = _sizeTipBase;
            shape.ConeAngleForTipBase = _tipConeAngle;
            shape.CopyCommonDataFrom(this);

            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxOval shape = new ShapeCalloutBoxOval();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.TipBaseSize = _sizeTipBase;
            shape.ConeAngleForTipBase = _tipConeAngle;
            shape.CopyCommonDataWithoutEffectFrom(this);

            return shape;
        }

        /// <summary>
        /// Box and tip are copied into locals before conversion, so the shape's stored coordinates
        /// stay unchanged; the style is derived from the shape's style for the requested mask type.
        /// </summary>
        public override void DrawShapeMask(Graphics g,
                                           IImageSpaceConverter imageSpaceConverter,
                                           ShapeMaskType maskType)
        {
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            using (GraphicsPath gp = ConstructGraphicsPath(r, ptTip))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, gp, r, styleSettings);
            }
        }

        /// <summary>
        /// Tests against the ellipse itself rather than its bounding rectangle, so a tip in a
        /// corner of the box still gets drawn as a pointer.
        /// </summary>
        protected override bool IsPointInBox(RectangleF r, PointF pt)
        {
            return UtilGraphic.IsPointInEllipse(r, pt);
        }

        protected override void DrawContent(Graphics g,
                                            IImageSpaceConverter imageSpaceConverter,
                                            RectangleF r,
                                            PointF ptTip)
        {
            using (GraphicsPath gp = ConstructGraphicsPath(r, ptTip))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, gp, r, _styleSettings);
            }
        }

        protected override void DrawContent(Graphics g,
                                            IImageSpaceConverter imageSpaceConverter,
                                            RectangleF r,
                                            PointF ptTip,
                                            IShapeBodyDrawer bodyDrawer)
        {
            using (GraphicsPath gp = ConstructGraphicsPath(r, ptTip))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, gp, bodyDrawer);
            }
        }

        /// <summary>
        /// The content region is the bare ellipse, with no tip.
        /// </summary>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(r);
            return gp;
        }

        /// <summary>
        /// Box and tip are shifted by the same view-space offset, so the shadow has the same
        /// outline as the body. Both are value parameters, so the caller's values are untouched.
        /// </summary>
        protected override void DrawSolidContentShadow(Graphics g,
                                                       IImageSpaceConverter imageSpaceConverter,
                                                       RectangleF r,
                                                       PointF ptTip)
        {
            double dOffsetX;
            double dOffsetY;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out dOffsetX, out dOffsetY);
            r.Offset((float) dOffsetX, (float) dOffsetY);
            UtilGraphic.TranslatePoint(ref ptTip, (float) dOffsetX, (float) dOffsetY);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            using (GraphicsPath gp = ConstructGraphicsPath(r, ptTip))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, gp, r, styleSettings);
            }
        }

        /// <summary>
        /// Zero gives no base, a positive value is an absolute length, and a negative value is a
        /// percentage of the box's smaller side. Example: -20 on a 50 by 80 box gives 0.2 * 50 =
        /// 10. Unlike DetermineTipSize, the result is not clamped.
        /// </summary>
        private float DetermineTheTipSize(Rectangle rBox)
        {
            float dTipSize = 0;
            float fTipSize = (float) _sizeTipBase;
            if (fTipSize == 0)
            {
                dTipSize = 0;
            }
            else if (fTipSize > 0)
            {
                dTipSize = fTipSize;
            }
            else
            {
                dTipSize = Math.Min(rBox.Height, rBox.Width);

                dTipSize = (float) ((-1*fTipSize/100.0)*dTipSize);
            }

            return dTipSize;
        }

        /// <summary>
        /// The checks run in a fixed order: tip inside the ellipse, then thin boxes, then the
        /// intersection. Only after all three pass is the arc computed.
        /// </summary>
        private GraphicsPath ConstructGraphicsPath(RectangleF rBox, PointF ptTip)
        {
            GraphicsPath gp = new GraphicsPath();
            //1 处理特殊情况和退化情况
            if (IsPointInBox(rBox, ptTip))
            {
                gp.AddEllipse(rBox);
                return gp;
            }

            if (rBox.Width <= 1)
            {
                CreateGraphicsPathForBoxNoWidth(gp, rBox, ptTip);
                return gp;
            }
            if (rBox.Height <= 1)
            {
                CreateGraphicsPathForBoxNoHeight(gp, rBox, ptTip);
                return gp;
            }
            //2 求椭圆与箭头的交点ptBase
            double angleStart;
            double angleSweep;
            PointF ptBase;
            // Without a base point there is no direction for the opening, so the plain ellipse is
            // used.
            if (!UtilGraphic.IntersectEllipseLine(rBox, ptTip, out ptBase))
            {
                gp.AddEllipse(rBox);
                return gp;
            }

            //3 计算ptBase两边圆弧的起始角度和扫过角度
            CalcOvalBasePoints(rBox, _sizeTipBase, _tipConeAngle, ptBase, ptTip, out angleStart, out angleSweep);
            // The arc covers all of the ellipse except the opening. The line from the arc's end to
            // the tip forms one side of the pointer, and CloseAllFigures adds the other side from
            // the tip back to the arc's start.
            gp.AddArc(rBox, (float) angleStart, (float) angleSweep);
            //连接圆弧整体
            PointF pt = gp.GetLastPoint();
            gp.AddLine(pt.X, pt.Y, ptTip.X, ptTip.Y);
            gp.CloseAllFigures();

            return gp;
        }

        /// <summary>
        /// Reads box, tip, base size and cone angle from the shape. It returns false, with both
        /// angles 0, for a null shape or when there is no intersection. It does not apply the
        /// inside-ellipse or thin-box checks that ConstructGraphicsPath makes.
        /// </summary>
        public static bool CalcOvalBasePoints(ShapeCalloutBoxOval shape,
                                              out double angleStart,
                                              out double angleSweep)
        {
            angleStart = 0;
            angleSweep = 0;
            if (shape == null)
            {
                return false;
            }
            PointF ptTip = shape.Tip;
            RectangleF rBox = shape.BodyBox;
            //1 求ptBase
            PointF ptBase;
            if (!UtilGraphic.IntersectEllipseLine(rBox, ptTip, out ptBase))
            {
                return false;
            }
            CalcOvalBasePoints(rBox, shape.TipBaseSize, shape.ConeAngleForTipBase,
                               ptBase, ptTip, out angleStart, out angleSweep);
            return true;
        }

        public static void CalcOvalBasePoints(RectangleF rBox,
                                              double sizeTipBase,
                                              double tipConeAngle,
                                              PointF ptBase,
                                              PointF ptTip,
                                              out double angleStart,
                                              out double angleSweep)
        {
            angleStart = 0;
            angleSweep = 0;

            // A negative cone angle means the opening is set by base width rather than by angle.
            if (tipConeAngle < 0)
            {
                PointF pt0;
                PointF pt1;
                float sizeTip = DetermineTipSize(sizeTipBase, rBox, ptBase);
                CalcDefaultBasePoints(ptBase, sizeTip, rBox, out pt0, out pt1,
                                      out angleStart, out angleSweep);
            }
            else
            {
                // The opening is centred on the direction from the box centre to the tip. Example:
                // tip at 0 degrees and a cone of 60 give a start of 30 and a sweep of 300, leaving
                // 30 degrees open on each side of the tip direction.
                double dTemp = (rBox.Left + rBox.Right)/2f;
                double dTemp2 = (rBox.Top + rBox.Bottom)/2f;
                PointF ptCenter = new PointF((float) dTemp, (float) dTemp2);
                double baseAngle = UtilGraphic.CalcLineAngleDegree(ptCenter, ptTip);
                angleStart = baseAngle + tipConeAngle/2;
                angleSweep = 360 - tipConeAngle;
            }
        }

        /// <summary>
        /// Finds two ellipse points sizeTip apart around ptBase and measures their angles from the
        /// box centre. d is the angle from pt1 to pt0, normalised to 0 up to 360. The shorter of
        /// the two arcs between the points is always the one left open. Example: dA0=100 and dA1=80
        /// give d=20, so the arc starts at 100 and sweeps 340. Swapped, dA0=80 and dA1=100 give
        /// d=340, so the arc starts at dA1=100 and sweeps 340, leaving the same gap.
        /// </summary>
        private static void CalcDefaultBasePoints(PointF ptBase,
                                                  float sizeTip,
                                                  RectangleF rBox,
                                                  out PointF pt0,
                                                  out PointF pt1,
                                                  out double angleStart,
                                                  out double angleSweep)
        {
            pt0 = pt1 = new Point();
            double d;
            CalloutBoxHelper.FindTipPointsOnEllipse(rBox, sizeTip, ptBase, out pt0, out pt1);
            PointF ptCenter = new PointF();
            ptCenter.X = (rBox.Left + rBox.Right)/2f;
            ptCenter.Y = (rBox.Top + rBox.Bottom)/2f;
            double dA0 = UtilGraphic.CalcLineAngleDegree(ptCenter, pt0);
            double dA1 = UtilGraphic.CalcLineAngleDegree(ptCenter, pt1);
            d = dA0 - dA1;
            if (d < 0)
            {
                d = d + 360;
            }
            if (d < 180)
            {
                angleStart = dA0;
                angleSweep = 360 - d; // 圆弧绘制是顺时针方向
            }
            else
            {
                // The swap keeps pt0 as the arc's starting point in both branches.
                UtilGraphic.SwapPoints(ref pt0, ref pt1);
                angleStart = dA1;
                angleSweep = d; // 圆弧绘制是顺时针方向
            }
        }

        /// <summary>
        /// Uses the same zero, absolute and percentage rule as DetermineTheTipSize, then caps the
        /// result at the box's smaller side. Example: 200 on a 50 by 80 box becomes 50, and -20
        /// gives 10.
        /// </summary>
        private static float DetermineTipSize(double tipBaseSize, RectangleF rBox, PointF ptBase)
        {
            float sizeTip = 0;
            float fTipSize = (float) tipBaseSize;
            if (fTipSize == 0)
            {
                sizeTip = 0;
            }
            else if (fTipSize > 0)
            {
                sizeTip = fTipSize;
            }
            else
            {
                float min = Math.Min(rBox.Width, rBox.Height);

                sizeTip = (float) ((-1*fTipSize/100.0)*min);
            }
            float minSize = Math.Min(rBox.Width, rBox.Height); //根据CalcDefaultBasePoints计算Tips坐标过大时会有问题
            if (sizeTip > minSize)
            {
                sizeTip = minSize;
            }

            return sizeTip;
        }
    }
}
