/*
 * Draws a rectangular callout whose leader is a bent line: a polyline from a base point on the
 * box, through a free middle point, to the tip. The middle point is stored as an absolute model
 * coordinate alongside the tip, so translate, flip and clone each carry it along explicitly. Each
 * drawing entry converts the rectangle, tip, middle point and base point to view coordinates, then
 * paints shadow, glow and content in that order. The body is either styled from settings or
 * painted by a supplied body drawer, clipped to the rounded box outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
    /// <summary>
    /// 带标注线的折线矩形气泡形状
    /// </summary>
    public class ShapeCalloutBoxRectLine2 : ShapeCalloutBoxRectLine
    {
        /// <summary>
        /// 中间的拐点
        /// </summary>
        protected PointF _ptMid;


        /// <summary>
        /// 构造函数
        /// </summary>
        public ShapeCalloutBoxRectLine2()
        {
            _type = ShapeType.CalloutRectBoxLine2;
            _hasBorder = true;
            // The middle point starts at (0, 0) until it is set through MidPoint or
            // SetCalloutBoxRectLineData; the border is on by default.
            _ptMid = new PointF();
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="hasBorder">是否有边框</param>
        public ShapeCalloutBoxRectLine2(bool hasBorder)
        {
            _type = ShapeType.CalloutRectBoxLine2;
            _hasBorder = hasBorder;
            _ptMid = new PointF();
        }


        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, (IShapeBodyDrawer)null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Returns early when there is no Graphics or no rectangle. All geometry is copied before
        /// conversion, so the stored model values stay unchanged. Shadow is painted first and glow
        /// next, so the content drawn last covers both.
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

            PointF ptMid = new PointF(_ptMid.X, _ptMid.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptMid);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            DrawContentShadow(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);

            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, bodyDrawer);
            }
        }

        /// <summary>
        /// Matches DrawShape, except that the rectangle and every converted point, including the
        /// middle point, go through UtilGraphic.RelateToPoint against the converted Center.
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

            PointF ptMid = new PointF(_ptMid.X, _ptMid.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptMid);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);
            UtilGraphic.RelateToPoint(ref r, ptCenter);
            UtilGraphic.RelateToPoint(ref ptTip, ptCenter);
            UtilGraphic.RelateToPoint(ref ptMid, ptCenter);
            UtilGraphic.RelateToPoint(ref ptBase, ptCenter);

            DrawContentShadow(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);

            DrawContentGlow(g, imageSpaceConverter);

            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, bodyDrawer);
            }
        }

        /// <summary>
        /// MidPoint is assigned straight to the field and the tip goes through SetTip. The base
        /// point is copied whole, so its side and position match the source.
        /// </summary>
        public override object Clone()
        {
            ShapeCalloutBoxRectLine2 cdrl = new ShapeCalloutBoxRectLine2();
            cdrl.SetBox(_rect);
            cdrl.MidPoint = _ptMid;
            cdrl.SetTip(_ptTip);
            cdrl.HasBorder = _hasBorder;
            cdrl.BoxBasePoint.CopyFrom(_basePoint);
            cdrl.CopyCommonDataFrom(this);
            return cdrl;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxRectLine2 cdrl = new ShapeCalloutBoxRectLine2();
            cdrl.SetBox(_rect);
            cdrl.MidPoint = _ptMid;
            cdrl.SetTip(_ptTip);
            cdrl.HasBorder = _hasBorder;
            cdrl.BoxBasePoint.CopyFrom(_basePoint);
            cdrl.CopyCommonDataWithoutEffectFrom(this);
            return cdrl;
        }

        /// <summary>
        /// Moves the rectangle, middle point and tip by the same delta. _basePoint holds a side and
        /// a position rather than a coordinate, so it is not moved. A delta of (5, -3) moves a
        /// middle point at (40, 60) to (45, 57).
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X += xDelta;
            _rect.Y += yDelta;
            UtilGraphic.TranslatePoint(ref _ptMid, xDelta, yDelta);
            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);
        }

        /// <summary>
        /// Draws the content with mask-specific style settings only: no shadow, no glow and no body
        /// drawer.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);

            PointF ptMid = new PointF(_ptMid.X, _ptMid.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptMid);

            PointF ptBase = GetBasePointPhysicalPosition();
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptBase);

            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, styleSettings);
        }

        /// <summary>
        /// Mirrors the tip, base point and middle point around the current Center, working on
        /// copies. The copies are written back, and effect resources refreshed, only when at least
        /// one of the three reports a change; otherwise the shape stays as it was.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            PointF ptCenter = Center;
            PointF ptTip = _ptTip;
            PointF ptMidPoint = _ptMid;
            BoxBasePoint basePoint = new BoxBasePoint();
            basePoint.CopyFrom(_basePoint);

            bool tipChanged = UtilFlip.FlipPoint(ptCenter, ref ptTip, flip);
            bool basePointChanged = BoxBasePoint.Flip(basePoint, flip);
            bool midPointChanged = UtilFlip.FlipPoint(ptCenter, ref ptMidPoint, flip);

            if (tipChanged | basePointChanged | midPointChanged)
            {
                MidPoint = ptMidPoint;
                SetTip(ptTip);
                _basePoint.CopyFrom(basePoint);

                UpdateShapeEffectResource(ShapeSettingsType.None);
            }
        }

        /// <summary>
        /// This override is empty, so calling it on this shape does nothing.
        /// </summary>
        protected override void UpdateTipTriangle()
        {

        }

        /// <summary>
        /// Plain field access; unlike SetCalloutBoxRectLineData, setting this refreshes no effect
        /// resources.
        /// </summary>
        public PointF MidPoint
        {
            get
            {
                return _ptMid;
            }
            set
            {
                _ptMid = value;
            }
        }

        /// <summary>
        /// Sets the middle point, tip and base point together, then refreshes effect resources
        /// once, so they reflect all three.
        /// </summary>
        public void SetCalloutBoxRectLineData(PointF ptTip, BoxBasePoint basePoint, PointF midPoint)
        {
            this.MidPoint = midPoint;
            SetTip(ptTip);
            _basePoint.CopyFrom(basePoint);

            UpdateShapeEffectResource(ShapeSettingsType.None);
        }

        #region 绘制

        /// <summary>
        /// The body is drawn from _styleSettings through the three-argument DrawBody, and the
        /// leader is drawn on top of it.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            DrawBody(g, imageSpaceConverter, r);
            DrawLine(g, imageSpaceConverter, ptBase, ptMid, ptTip);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase, StyleSettings styleSettings)
        {
            DrawBody(g, imageSpaceConverter, r, styleSettings);
            DrawLine(g, imageSpaceConverter, ptBase, ptMid, ptTip, styleSettings.LineSettings);
        }

        /// <summary>
        /// The body drawer paints inside a clip built from the rounded outline path; its radius
        /// comes from CalculateActualCornerRadius for the current converter. The same path is
        /// stroked as the border only when _hasBorder is set. The leader is drawn last. Both lines
        /// use the drawer's line settings, and the path is disposed when the using block ends.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase, IShapeBodyDrawer bodyDrawer)
        {
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter);

            using (GraphicsPath gp = ConstructGraphicsPath(r, cornerRadius))
            {
                using (new AutoClipRegionSetter(g, gp, false))
                {
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }

                if (_hasBorder)
                {
                    ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, gp, null, true);
                }
                DrawLine(g, imageSpaceConverter, ptBase, ptMid, ptTip, bodyDrawer.LineSettings);
            }
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptMid, PointF ptTip)
        {
            DrawLine(g, imageSpaceConverter, ptBase, ptMid, ptTip, _styleSettings.LineSettings);
        }

        /// <summary>
        /// The leader is passed as one three-point array, base to middle to tip, rather than as two
        /// separate segments.
        /// </summary>
        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptMid, PointF ptTip, OutlineSettings lineSettings)
        {
            PointF[] pts = new PointF[] { ptBase, ptMid, ptTip };
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, lineSettings);
        }

        /// <summary>
        /// Draws nothing when IsNecessaryToDrawShadow says no. A blur shadow needs no geometry; a
        /// solid one uses the offset copies.
        /// </summary>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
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
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);
            }
        }

        /// <summary>
        /// 绘制固定阴影
        /// </summary>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            // The view-space shadow offset shifts the rectangle and all three points. These are
            // local copies, so the content drawn afterwards stays in place. With an offset of (3,
            // 3), a middle point at (40, 60) is drawn at (43, 63).
            double shadowXOffsetInWindow, shadowYOffsetInWindow;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out shadowXOffsetInWindow, out shadowYOffsetInWindow);
            r.Offset((float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptTip, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptMid, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);
            UtilGraphic.TranslatePoint(ref ptBase, (float)shadowXOffsetInWindow, (float)shadowYOffsetInWindow);

            StyleSettings solidStyle = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, solidStyle);
        }
        #endregion
    }
}
