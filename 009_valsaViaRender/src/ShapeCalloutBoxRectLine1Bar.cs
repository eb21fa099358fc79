/*
 * Draws a rectangular callout whose body is a plain rectangle crossed by a straight base bar, with
 * one leader line running from a base point on that bar to the tip. The bar spans the full width
 * when horizontal, or the full height when vertical, at the fraction _posBaseBar of the box.
 * GetBasePointPhysicalPosition puts the base point on that same bar, so the leader always starts
 * on it. Each drawing entry converts the rectangle, tip, base point and both bar ends to view
 * coordinates, then paints shadow, glow and content in that order. Clone, flip and the data setter
 * keep the bar fraction, orientation and base point in step.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 带基准线和标注线的矩形气泡形状
    /// </summary>
    public class ShapeCalloutBoxRectLine1Bar : ShapeCalloutBoxRectLine
    {
        /// <summary>
        /// 基准线的横向位置(0-1)
        /// </summary>
        /// <remarks>
        /// 当Orientation为Horizontal时，位置的参考为Y轴。
        /// 当Orientation为Vertical时，位置的参考为X轴。
        /// </remarks>
        private double _posBaseBar;


        /// <summary>
        /// 基准线的方向
        /// </summary>
        private LineOrientation _orientation;


        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeCalloutBoxRectLine1Bar()
        {
            // Defaults are no border and a horizontal bar at fraction 1.0, which puts the bar on
            // the bottom edge (Y + 1.0 × Height). The fields are assigned directly, so the side
            // adjustment in the BarOrientation setter does not run here.
            _type = ShapeType.CalloutRectBoxLine1Bar;
            this._hasBorder = false;
            _posBaseBar = 1.0f;
            _orientation = LineOrientation.Horizontal;
        }


        #region 属性
        /// <summary>
        /// 获取或设置基准线的方向
        /// </summary>
        public LineOrientation BarOrientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;

                // Changing orientation also moves the base point to the matching side: Bottom for
                // a horizontal bar, Left for a vertical one. A caller that needs a particular side
                // must copy the base point after setting this property, as Clone does.
                if (_orientation == LineOrientation.Horizontal)
                {
                    _basePoint.Side = BoxSide.Bottom;
                }
                else
                {
                    _basePoint.Side = BoxSide.Left;
                }
            }
        }


        /// <summary>
        /// 获取或设置基准线横向位置
        /// </summary>
        public double BaseBarPosition
        {
            get
            {
                return _posBaseBar;
            }
            set
            {
                // Any value is stored first, then the stored field is passed to
                // UtilValueRange.ClampDouble with bounds 0 and 1. FlipShape and
                // SetCalloutBoxRectLine1BarData both go through this setter.
                _posBaseBar = value;
                UtilValueRange.ClampDouble(ref _posBaseBar, 0, 1);
            }
        }
        #endregion


        /// <summary>
        /// Passes a null body drawer, which selects the style-settings branch of the three-argument
        /// overload.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, (IShapeBodyDrawer)null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Returns without drawing when there is no Graphics or no rectangle. Each geometry value
        /// is copied before conversion, so the stored model coordinates stay unchanged.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            // The bar ends are computed in model coordinates from _rect and _posBaseBar and
            // converted one by one, not taken from the converted rectangle.
            PointF ptBar0, ptBar1;
            CalcPhysicalPositionForBarPoints(out ptBar0, out ptBar1);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar0);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar1);

            // The shadow is painted first and the glow next, so the content drawn last covers
            // both.
            DrawContentShadow(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1);

            DrawContentGlow(g, imageSpaceConverter);

            // With no body drawer the body is filled from _styleSettings. Otherwise the drawer
            // paints the body and supplies the line settings for the bar and the leader.
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1, bodyDrawer);
            }
        }

        /// <summary>
        /// Matches DrawShape, except that after conversion the rectangle and all four points go
        /// through UtilGraphic.RelateToPoint against Center. Center is converted to view
        /// coordinates first, so both sides of that step are in the same space.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            PointF ptBar0, ptBar1;
            CalcPhysicalPositionForBarPoints(out ptBar0, out ptBar1);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar0);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar1);

            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);
            UtilGraphic.RelateToPoint(ref r, ptCenter);
            UtilGraphic.RelateToPoint(ref ptTip, ptCenter);
            UtilGraphic.RelateToPoint(ref ptBase, ptCenter);
            UtilGraphic.RelateToPoint(ref ptBar0, ptCenter);
            UtilGraphic.RelateToPoint(ref ptBar1, ptCenter);

            DrawContentShadow(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1);

            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1, bodyDrawer);
            }
        }

        /// <summary>
        /// BarOrientation is assigned before BoxBasePoint.CopyFrom because its setter overwrites
        /// the base point's side. Copying afterwards restores the source's side and position
        /// exactly.
        /// </summary>
        public override object Clone()
        {
            ShapeCalloutBoxRectLine1Bar cdrl = new ShapeCalloutBoxRectLine1Bar();
            cdrl.SetBox(_rect);
            cdrl.SetTip(_ptTip);
            cdrl.HasBorder = _hasBorder;
            cdrl.BaseBarPosition = _posBaseBar;
            cdrl.BarOrientation = _orientation;
            cdrl.BoxBasePoint.CopyFrom(_basePoint);
            cdrl.CopyCommonDataFrom(this);
            return cdrl;
        }

        /// <summary>
        /// Follows the same sequence as Clone; only the final common-data copy differs, and it
        /// skips effect resources.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxRectLine1Bar cdrl = new ShapeCalloutBoxRectLine1Bar();
            cdrl.SetBox(_rect);
            cdrl.SetTip(_ptTip);
            cdrl.HasBorder = _hasBorder;
            cdrl.BaseBarPosition = _posBaseBar;
            cdrl.BarOrientation = _orientation;
            cdrl.BoxBasePoint.CopyFrom(_basePoint);
            cdrl.CopyCommonDataWithoutEffectFrom(this);
            return cdrl;
        }

        /// <summary>
        /// Draws the content with style settings derived for the requested mask type. Unlike
        /// DrawShape, it paints no shadow or glow and takes no body drawer.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            CalculateActualCornerRadius(imageSpaceConverter);

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            PointF ptBar0, ptBar1;
            CalcPhysicalPositionForBarPoints(out ptBar0, out ptBar1);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar0);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBar1);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1, styleSettings);
        }

        /// <summary>
        /// Mirrors the base point and the tip around the current Center. The bar fraction is
        /// mirrored only when the flip crosses the bar: a horizontal bar at 0.25 becomes 0.75 under
        /// FlipY or FlipXY. FlipX leaves a horizontal bar alone, because the bar spans the full
        /// width.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            PointF ptCenter = Center;
            BoxBasePoint basePoint = new BoxBasePoint();
            basePoint.CopyFrom(_basePoint);

            BoxBasePoint.Flip(basePoint, flip);
            _basePoint.CopyFrom(basePoint);

            PointF ptTip = _ptTip;
            UtilFlip.FlipPoint(ptCenter, ref ptTip, flip);
            SetTip(ptTip);

            switch (_orientation)
            {
                case LineOrientation.Horizontal:
                    if (flip == FlipResult.FlipY || flip == FlipResult.FlipXY)
                    {
                        this.BaseBarPosition = 1 - this.BaseBarPosition;
                    }
                    break;
                case LineOrientation.Vertical:
                    if (flip == FlipResult.FlipX || flip == FlipResult.FlipXY)
                    {
                        this.BaseBarPosition = 1 - this.BaseBarPosition;
                    }
                    break;
                default:
                    break;
            }

            // Effect resources are refreshed on every call, whether or not anything moved.
            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        /// <summary>
        /// The base point lies on the bar: the coordinate along the bar comes from
        /// _basePoint.Position and the other one from _posBaseBar. For rect (10, 20, 100, 50),
        /// Position 0.3, bar fraction 1.0 and a horizontal bar: x = 10 + 0.3 × 100 = 40 and y = 20
        /// + 1.0 × 50 = 70.
        /// </summary>
        public override PointF GetBasePointPhysicalPosition()
        {
            // Both coordinates stay 0 for any orientation value other than the two handled cases.
            float ptBaseX = 0, ptBaseY = 0;
            switch (_orientation)
            {
                case LineOrientation.Horizontal:
                    ptBaseX = (float)(_rect.X + _basePoint.Position * _rect.Width);
                    ptBaseY = (float)(_rect.Y + _posBaseBar * _rect.Height);
                    break;
                case LineOrientation.Vertical:
                    ptBaseX = (float)(_rect.X + _posBaseBar * _rect.Width);
                    ptBaseY = (float)(_rect.Y + _basePoint.Position * _rect.Height);
                    break;
            }
            PointF ptBase = new PointF(ptBaseX, ptBaseY);

            return ptBase;
        }

        /// <summary>
        /// 计算基准横线的物理坐标
        /// </summary>
        /// <param name="pt0">横线起点</param>
        /// <param name="pt1">横线终点</param>
        public void CalcPhysicalPositionForBarPoints(out PointF pt0, out PointF pt1)
        {
            float ptBar0X = 0, ptBar0Y = 0, ptBar1X = 0, ptBar1Y = 0;
            // A horizontal bar runs from the left edge to the right edge at the bar height; a
            // vertical bar runs from top to bottom at the bar offset. For rect (10, 20, 100, 50)
            // and fraction 0.5, horizontal gives (10, 45) to (110, 45) and vertical gives (60, 20)
            // to (60, 70). The results are model coordinates that callers still convert.
            switch (_orientation)
            {
                case LineOrientation.Horizontal:
                    ptBar0X = _rect.X;
                    ptBar0Y = (float)(_rect.Y + _posBaseBar * _rect.Height);
                    ptBar1X = _rect.Right;
                    ptBar1Y = ptBar0Y;
                    break;
                case LineOrientation.Vertical:
                    ptBar0X = (float)(_rect.X + _posBaseBar * _rect.Width);
                    ptBar0Y = _rect.Y;
                    ptBar1X = ptBar0X;
                    ptBar1Y = _rect.Bottom;
                    break;
            }

            pt0 = new PointF(ptBar0X, ptBar0Y);
            pt1 = new PointF(ptBar1X, ptBar1Y);
        }

        /// <summary>
        /// The bar position goes through the property, so it is clamped. The tip and base point are
        /// set next, and effect resources are refreshed last so they see all three values.
        /// Orientation is left unchanged.
        /// </summary>
        public void SetCalloutBoxRectLine1BarData(PointF ptTip, BoxBasePoint basePoint, double baseBarPosition)
        {
            this.BaseBarPosition = baseBarPosition;
            SetTip(ptTip);
            _basePoint.CopyFrom(basePoint);

            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        #region 绘制
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, PointF ptBar0, PointF ptBar1)
        {
            DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1, _styleSettings);
        }

        /// <summary>
        /// The body (fill and text) is painted first, then the bar, then the leader from base point
        /// to tip, so both lines lie over the body.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, PointF ptBar0, PointF ptBar1, StyleSettings styleSettings)
        {
            DrawBody(g, imageSpaceConverter, r, styleSettings);
            DrawBaseBar(g, imageSpaceConverter, ptBar0, ptBar1, styleSettings.LineSettings);
            DrawLine(g, imageSpaceConverter, ptBase, ptTip, styleSettings.LineSettings);
        }

        /// <summary>
        /// Only the drawer's body painting is wrapped in the clip setter for rectangle r. The bar
        /// and leader are drawn after the using block, with the drawer's line settings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, PointF ptBar0, PointF ptBar1, IShapeBodyDrawer bodyDrawer)
        {
            using (new AutoClipRegionSetter(g, r))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            DrawBaseBar(g, imageSpaceConverter, ptBar0, ptBar1, bodyDrawer.LineSettings);
            DrawLine(g, imageSpaceConverter, ptBase, ptTip, bodyDrawer.LineSettings);
        }

        private void DrawBaseBar(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBar0, PointF ptBar1)
        {
            DrawBaseBar(g, imageSpaceConverter, ptBar0, ptBar1, _styleSettings.LineSettings);
        }

        /// <summary>
        /// The bar is drawn from a fresh OutlineSettings filled by CopyFrom, so DrawLineWithStyle
        /// never receives the caller's object. DrawLine, by contrast, passes its settings directly.
        /// </summary>
        private void DrawBaseBar(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBar0, PointF ptBar1, OutlineSettings lineSettings)
        {
            PointF[] pts = new PointF[2];
            pts[0] = ptBar0;
            pts[1] = ptBar1;

            OutlineSettings tempStyle = new OutlineSettings();
            tempStyle.CopyFrom((IDataSettings)lineSettings);
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, tempStyle);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptTip)
        {
            DrawLine(g, imageSpaceConverter, ptBase, ptTip, _styleSettings.LineSettings);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptTip, OutlineSettings lineSettings)
        {
            PointF[] pts = new PointF[2];
            pts[0] = ptBase;
            pts[1] = ptTip;
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, lineSettings);
        }

        /// <summary>
        /// Nothing is drawn unless IsNecessaryToDrawShadow allows it. A blur shadow is drawn
        /// without this geometry; a solid one uses the offset geometry.
        /// </summary>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, PointF ptBar0, PointF ptBar1)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1);
            }
        }

        /// <summary>
        /// 绘制固定阴影
        /// </summary>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, PointF ptBar0, PointF ptBar1)
        {
            // The offset is computed in view coordinates and applied to the already converted
            // rectangle and points. These are value copies, so the real content drawn afterwards
            // does not move. With an offset of (4, 4), a box at (10, 20) is drawn at (14, 24), and
            // the bar and leader shift the same way.
            double shadowXOffsetInWindow, shadowYOffsetInWindow;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out shadowXOffsetInWindow, out shadowYOffsetInWindow);
            r.Offset((float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptTip, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptBase, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptBar0, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptBar1, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);

            StyleSettings solidStyle = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, ptBar0, ptBar1, solidStyle);
        }

        protected override void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBody(g, imageSpaceConverter, r, _styleSettings);
        }


        /// <summary>
        /// Color and Gradient fills use one brush over the whole rectangle, disposed right after
        /// the fill. Image and CurrentImage hand off to their own fillers, and any other fill type
        /// leaves the body empty. No border is drawn here. The text block is drawn after the switch
        /// in every case, so it lies over the fill.
        /// </summary>
        protected override void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        DrawHelper.FillRectangleWithBrush(g, brush, r);
                    }
                    break;

                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, r);
                    break;

                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, r);
                    break;

                default:
                    break;
            }

            DrawTextBlock(g, imageSpaceConverter, r);
        }
        #endregion
    }
}
