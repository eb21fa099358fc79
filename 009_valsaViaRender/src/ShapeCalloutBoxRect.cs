/*
 * Draws and edits a rectangular callout: a box with a tail that points to a tip point. The box and
 * tip are kept in model space in _rect and _ptTip. The body, the solid shadow and the mask each
 * convert copies of them to view coordinates and rebuild a GraphicsPath through
 * ConstructGraphicsPath. That method picks the box side facing the tip, sizes and places the tail
 * base, and hands the points to CalloutBoxHelper. A model-space tail triangle is cached in
 * _ptsTipTriangle; the box, tip and base-position setters recompute it, and whole-shape moves
 * shift it in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Curve;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public class ShapeCalloutBoxRect : ShapeRectangle
    {
        protected PointF _ptTip;						// 矩形对应的指示尾巴的尖端
        /// <summary>
        /// Ordered as tip, then base end pt0, then base end pt1; null while the tip lies inside the
        /// box or the box has no positive width or height.
        /// </summary>
        protected List<PointF> _ptsTipTriangle;			// 尾巴的三角形
        /// <summary>
        /// Example: 0.5 centers the base on the chosen side and 0.25 puts it a quarter of the way
        /// along; the setter caps values at 1, and any negative value keeps the helper-chosen
        /// point.
        /// </summary>
        protected double _tipBasePos;				// <0: 使用默认位置。>=0: 根据这个百分比参数确定底边在矩形边上的位置
        /// <summary>
        /// The default -20 means a base 20% as long as the side it sits on, e.g. 40 on a 200-wide
        /// top side; the setter floors the value at -100.
        /// </summary>
        protected double _sizeTipBase = -20;				// >=0:像素 <0:底边长度百分比


        /// <summary>
        /// The tip starts at (0,0) with square corners and the default base position; the triangle
        /// is computed right away, so it is null unless the inherited box already contains no tip
        /// and has positive size.
        /// </summary>
        public ShapeCalloutBoxRect()
        {
            _type = ShapeType.CalloutRectBox;
            _ptTip = new PointF();
            _isRounded = false;
            _cornerRadius = 0;
            _tipBasePos = -1;
            UpdateTipTriangle();
        }

        #region 实现图形基类中的抽象方法

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Works on copies of the box and tip converted to view space, so drawing never alters the
        /// stored model geometry. The shadow is drawn first, then the glow, then the body, so each
        /// later layer paints over the earlier ones.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if(g == null)
                return;

            RectangleF rBox = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);
            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);
            DrawContentShadow(g, imageSpaceConverter, rBox, ptTip);
            
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, rBox, ptTip);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rBox, ptTip, bodyDrawer);
            }
        }

        /// <summary>
        /// Same layering as DrawShape, but the view-space box and tip are both passed through
        /// RelateToPoint with the view-space center. Both go through the same call, so the tail
        /// keeps its placement relative to the box.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
                return;

            RectangleF rBox = new RectangleF(_rect.X, _rect.Y,_rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);
            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);
            PointF pt = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref pt);
            UtilGraphic.RelateToPoint(ref rBox, pt);
            UtilGraphic.RelateToPoint(ref ptTip, pt);
            DrawContentShadow(g, imageSpaceConverter, rBox, ptTip);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, rBox, ptTip);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rBox, ptTip, bodyDrawer);
            }
        }

        #endregion

        /// <summary>
        /// TipBaseSize is assigned before TipBasePosition because only the position setter
        /// recomputes the triangle, and that recomputation must see the copied base size.
        /// </summary>
        public override object Clone()
        {
            ShapeCalloutBoxRect shape = new ShapeCalloutBoxRect();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.TipBaseSize = _sizeTipBase;
            shape.TipBasePosition = _tipBasePos;
            shape.TipBaseSize = _sizeTipBase;
            shape.IsRounded = _isRounded;
            shape.RoundCornerRadius = _cornerRadius;
            shape.CopyCommonDataFrom(this);
            return shape;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxRect shape = new ShapeCalloutBoxRect();
            shape.SetBox(_rect);
            shape.SetTip(_ptTip);
            shape.TipBaseSize = _sizeTipBase;
            shape.TipBasePosition = _tipBasePos;
            shape.TipBaseSize = _sizeTipBase;
            shape.IsRounded = _isRounded;
            shape.RoundCornerRadius = _cornerRadius;
            shape.CopyCommonDataWithoutEffectFrom(this);
            return shape;
        }

        /// <summary>
        /// Union of the box and the tip. A tip at or past the right or bottom edge extends the
        /// extent to tip+1, matching RectangleF.Contains, which treats those edges as outside.
        /// Example: box (0,0,100,50) with tip (150,20) gives right 151 and extent (0,0,151,50); tip
        /// (-30,70) gives (-30,0,130,71).
        /// </summary>
        public override RectangleF Extent
        {
            get 
            {
                float left = _rect.Left;
                float right = _rect.Right;
                float top = _rect.Top;
                float bottom = _rect.Bottom;
                if (_ptTip.X < left)
                {
                    left = _ptTip.X;
                }
                else if (_ptTip.X >= right)
                {
                    right = _ptTip.X + 1;
                }
                if (_ptTip.Y < top)
                {
                    top = _ptTip.Y;
                }
                else if (_ptTip.Y >= bottom)
                {
                    bottom = _ptTip.Y + 1;
                }
                return new RectangleF(left, top, right - left, bottom - top);
            }
        }
        
        public override RectangleF BodyBox
        {
            get
            {
                return _rect;
            }
            // Replacing the box moves the tail base, so the cached triangle is rebuilt.
            set
            {
                _rect = value;
                UpdateTipTriangle();
            }
        }

        /// <summary>
        /// Box, tip and triangle all shift by the same delta, so the triangle's shape is unchanged
        /// and it is moved in place rather than recomputed.
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X = _rect.X + xDelta;
            _rect.Y = _rect.Y + yDelta;
            _ptTip.X += xDelta;
            _ptTip.Y += yDelta;
            UtilGraphic.TranslatePoints(_ptsTipTriangle, xDelta, yDelta);
        }

        /// <summary>
        /// Only the box moves and the tip stays fixed, so the tail base and triangle have to be
        /// recomputed.
        /// </summary>
        public override void TranslateMainBody(double xDelta, double yDelta)
        {
            _rect.X = (float)(_rect.X + xDelta);
            _rect.Y = (float)(_rect.Y + yDelta);
            UpdateTipTriangle();
        }

        /// <summary>
        /// Center of the box alone; the tip does not pull it, so flips and the transformed drawing
        /// pivot on the box.
        /// </summary>
        public override PointF Center
        {
            get
            {
                return UtilGraphic.CalcRectangleFCenter(BodyBox);
            }
        }

        /// <summary>
        /// Fills the whole callout path with the fill brush, then draws the current image clipped
        /// to the box rectangle only, so the image never spills into the tail.
        /// </summary>
        protected override void FillCurrentImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter, GraphicsPath objGP,RectangleF r)
        {
            if (objGP != null)
            {
                using (Brush brush = DrawHelper.CreateBrush(_styleSettings.FillSettings))
                {
                    if (brush != null)
                    {
                        g.FillPath(brush, objGP);
                    }
                }
            }
            if (_picBox != null)
            {
                using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
                {
                    FillWithCurImageHelper.DrawImage(g, _picBox.GetImage(), imageSpaceConverter, r, _styleSettings.FillSettings.FillWithCurrentImageSettings);
                }
            }
        }

        /// <summary>
        /// Expects view-space input. A tip inside the box yields a plain rounded rectangle (square
        /// if the radius is 0). Boxes at most 1 wide or high get a degenerate line-plus-spike
        /// figure. Otherwise the tail base is found, sized, pulled clear of rounded corners, and
        /// the outline is drawn with or without rounded corners.
        /// </summary>
        protected GraphicsPath ConstructGraphicsPath(RectangleF rBox, PointF ptTip, float cornerRadius)
        {

            GraphicsPath objGP = new GraphicsPath();
            if (IsPointInBox(rBox, ptTip))				// 如果tip在矩形内，则什么也不做，当作圆角矩形来处理
            {
                DrawHelper.DrawRoundRectOnPath(objGP, rBox, cornerRadius);
            }
            else
            {
                if (rBox.Width <= 1)
                {
                    CreateGraphicsPathForBoxNoWidth(objGP, rBox, ptTip);
                    return objGP;
                }
                if (rBox.Height <= 1)
                {
                    CreateGraphicsPathForBoxNoHeight(objGP, rBox, ptTip);
                    return objGP;
                }

                // 绘制路径
                PointF ptBase;
                BoxSide side;
                GetStartingPointOnBox(rBox, ptTip, out ptBase, out side);
                float sizeTip = DetermineTipSize(rBox, side, ptBase);
                // Only this path applies the corner adjustment; UpdateTipTriangle does not, so
                // with rounded corners the cached triangle can differ from the drawn tail.
                AdjustTipStartingPoint(ref ptBase, sizeTip, cornerRadius, rBox);
                PointF pt0;
                PointF pt1;
                CalcBasePoints(ptBase, side, sizeTip, cornerRadius, rBox, out pt0, out pt1);
                if (cornerRadius <= 0)				// 没有圆角
                {
                    CalloutBoxHelper.DrawCalloutBoxRectOnPath(objGP, rBox, ptTip, pt0, pt1, side);
                }
                else
                {
                    CalloutBoxHelper.DrawCalloutBoxRoundRectOnPath(objGP, rBox, ptTip, pt0, pt1, cornerRadius, side);
                }
            }
            return objGP;
        }

        /// <summary>
        /// RectangleF.Contains includes the left and top edges and excludes the right and bottom
        /// ones, so a tip exactly on the right or bottom edge still gets a tail. Overriding this
        /// changes both drawing and the cached triangle.
        /// </summary>
        protected virtual bool IsPointInBox(RectangleF r, PointF pt)
        {
            return r.Contains(pt);
        }

        /// <summary>
        /// Plain rectangle without the tail; used as the clip region for image fills.
        /// </summary>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            GraphicsPath objGp = new GraphicsPath();
            objGp.AddRectangle(r);
            return objGp;
        }

        /// <summary>
        /// The corner radius is recomputed for the current converter on every draw, and the path is
        /// disposed after each use.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip)
        {
            float actualCornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            using (GraphicsPath objGP = ConstructGraphicsPath(r, ptTip, actualCornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, objGP, r, _styleSettings);
            }
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, IShapeBodyDrawer bodyDrawer)
        {
            float actualCornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            using (GraphicsPath objGP = ConstructGraphicsPath(r, ptTip, actualCornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, objGP, bodyDrawer);
            }
        }

        /// <summary>
        /// Same view-space geometry as the body, but drawn with style settings derived for the
        /// requested mask type; no shadow or glow is drawn here.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            float actualCornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            RectangleF rBox = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rBox);
            PointF ptTip = new PointF(_ptTip.X, _ptTip.Y);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptTip);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            using (GraphicsPath objGP = ConstructGraphicsPath(rBox, ptTip, actualCornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, objGP, rBox, styleSettings);
            }
        }

        /// <summary>
        /// The blur branch takes no geometry, so only the solid branch depends on the box and tip
        /// passed in.
        /// </summary>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip)
        {
            if (IsNecessaryToDrawShadow() == false)
            {
                return;
            }
            if (IsBlurShadow == true)		// 虚影绘制
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else							// 绘制实心阴影
            {
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip);
            }
        }

        /// <summary>
        /// The box and tip are value-type copies, so offsetting them moves the whole callout, tail
        /// included, for the shadow without affecting the unshifted values the caller then uses for
        /// the body.
        /// </summary>
        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip)
        {
            float actualCornerRadius = CalculateActualCornerRadius(imageSpaceConverter);
            double xDelta;
            double yDelta;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xDelta, out yDelta);
            r.Offset((float)xDelta, (float)yDelta);
            UtilGraphic.TranslatePoint(ref ptTip, (float)xDelta, (float)yDelta);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);

            using (GraphicsPath objGP = ConstructGraphicsPath(r, ptTip, actualCornerRadius))
            {
                DrawGraphicsPathContent(g, imageSpaceConverter, objGP, r, styleSettings);
            }
        }

        /// <summary>
        /// Only the tip is flipped, around the box center; the box is symmetric about that center.
        /// Nothing changes when FlipPoint returns false; otherwise the effect resources are
        /// refreshed for the new outline.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            PointF center = Center;
            PointF ptNew = _ptTip;
            if (UtilFlip.FlipPoint(center, ref ptNew, flip))
            {
                SetTip(ptNew);
                UpdateShapeEffectResource(ShapeSettingsType.All);
            }
        }

        public virtual void SetBox(RectangleF r)
        {
            _rect = r;
            UpdateTipTriangle();
        }

        public virtual void SetBox(float left, float top, float right, float bottom)
        {
            UtilGraphic.UpdateRectangle(ref _rect,left, top, right, bottom, true);
            UpdateTipTriangle();
        }

        /// <summary>
        /// Unlike SetTipAndUpdateResource, this leaves effect resources untouched; callers that
        /// need the shadow or glow to follow must refresh them.
        /// </summary>
        public virtual void SetTip(PointF ptTip)
        {
            _ptTip = ptTip;
            UpdateTipTriangle();
        }

        public virtual void SetTip(float x, float y)
        {
            _ptTip.X = x;
            _ptTip.Y = y;
            UpdateTipTriangle();
        }


        public virtual PointF Tip
        {
            get
            {
                return _ptTip;
            }
            set
            {
                _ptTip = value;
                UpdateTipTriangle();
            }
        }

        public virtual void SetTipAndUpdateResource(PointF ptTip)
        {
            SetTip(ptTip);
            UpdateShapeEffectResource(ShapeSettingsType.All);
        }

        /// <summary>
        /// Returns the live list, not a copy; it is null when there is no tail, and
        /// UpdateTipTriangle overwrites its entries in place while it holds three points.
        /// </summary>
        public List<PointF> TipTriangle
        {
            get
            {
                return this._ptsTipTriangle;
            }
        }

        public double TipBaseSize
        {
            get
            {
                return _sizeTipBase;
            }
            // No upper clamp and no triangle recomputation here; positive pixel sizes larger than
            // the side are cut down later by DetermineTipSize.
            set
            {
                _sizeTipBase = value;
                if (_sizeTipBase < -100)
                    _sizeTipBase = -100;
            }
        }

        public double TipBasePosition
        {
            get
            {
                return _tipBasePos;
            }
            set
            {
                _tipBasePos = value;
                if (_tipBasePos > 1)
                    _tipBasePos = 1;
                UpdateTipTriangle();
            }
        }

        /// <summary>
        /// Model-space helper giving the base center and one base end: the end lies half the base
        /// length before the center along the side, clamped so it never passes the box's top or
        /// left edge. Example: side Right, center Y 50, height 100, size -20 gives 50 +
        /// (-20/200)*100 = 40; size 30 gives 35; a center at Y 5 with size 30 gives -10, clamped to
        /// 0. A size of exactly 0 takes the percentage branch and returns the center.
        /// </summary>
        public void CalcTipBasePoints(out PointF ptBaseCenter, out PointF ptBaseWidth,out BoxSide side)
        {
            GetStartingPointOnBox(_rect, _ptTip, out ptBaseCenter, out side);
            // adjust base center
            if (_tipBasePos >= 0)
            {
                switch (side)
                {
                    case BoxSide.Left:
                    case BoxSide.Right:
                        ptBaseCenter.Y = (float)(_rect.Y + _tipBasePos * _rect.Height);
                        break;
                    case BoxSide.Top:
                    case BoxSide.Bottom:
                        ptBaseCenter.X = (float)(_rect.X + _tipBasePos * _rect.Width);
                        break;
                    default:
                        break;
                }
            }

            // adjust base width
            ptBaseWidth = ptBaseCenter;
            switch (side)
            {
                case BoxSide.Left:
                case BoxSide.Right:
                    if (_sizeTipBase > 0)
                    {
                        ptBaseWidth.Y = (float)(ptBaseCenter.Y - _sizeTipBase / 2);
                    }
                    else
                    {
                        ptBaseWidth.Y = (float)(ptBaseCenter.Y + _sizeTipBase / 200.0 * _rect.Height);
                    }
                    if (ptBaseWidth.Y < _rect.Y)
                    {
                        ptBaseWidth.Y = _rect.Y;
                    }
                    break;
                case BoxSide.Top:
                case BoxSide.Bottom:
                    if (_sizeTipBase > 0)
                    {
                        ptBaseWidth.X = (float)(ptBaseCenter.X - _sizeTipBase / 2);
                    }
                    else
                    {
                        ptBaseWidth.X = (float)(ptBaseCenter.X + _sizeTipBase / 200.0 * _rect.Width);
                    }
                    if (ptBaseWidth.X < _rect.X)
                    {
                        ptBaseWidth.X = _rect.X;
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Works in model space with the stored corner radius. It leaves the triangle null when the
        /// tip is inside or the box has no area; note the 0 threshold here versus the 1 threshold
        /// in ConstructGraphicsPath.
        /// </summary>
        protected virtual void UpdateTipTriangle()
        {
            RectangleF rBox = _rect;
            PointF ptTip = _ptTip;

            if (IsPointInBox(rBox, ptTip) == true || rBox.Width <= 0 || rBox.Height <= 0)
            {
                _ptsTipTriangle = null;
                return;
            }

            PointF ptBase;
            BoxSide side;
            GetStartingPointOnBox(rBox, ptTip, out ptBase, out side);
            float sizeTip = DetermineTipSize(rBox, side, ptBase);
            PointF pt0;
            PointF pt1;
            CalcBasePoints(ptBase, side, sizeTip, (float)_cornerRadius, rBox, out pt0, out pt1);

            // A three-point list is reused in place so references obtained through TipTriangle
            // stay current.
            if (_ptsTipTriangle == null || _ptsTipTriangle.Count != 3)
            {
                _ptsTipTriangle = new List<PointF>();
                _ptsTipTriangle.Add(ptTip);
                _ptsTipTriangle.Add(pt0);
                _ptsTipTriangle.Add(pt1);
            }
            else
            {
                _ptsTipTriangle[0] = ptTip;
                _ptsTipTriangle[1] = pt0;
                _ptsTipTriangle[2] = pt1;
            }
        }


        /// <summary>
        /// Converts the stored encoding to a length on the chosen side and caps it at that side's
        /// length. Example: -20 on a 200-wide top side gives 40; 300 on the same side gives 200.
        /// Positive sizes are used as-is in whatever space the box is in, while percentages scale
        /// with it.
        /// </summary>
        protected virtual float DetermineTipSize(RectangleF rBox, BoxSide side, PointF ptBase)
        {
            float sizeTip = (float)CalcPhysicalTipBaseSize(rBox, side, _sizeTipBase);
            float size;
            switch (side)
            {
                case BoxSide.Top:
                case BoxSide.Bottom:
                    size = rBox.Width;
                    break;
                case BoxSide.Left:
                case BoxSide.Right:
                default:
                    size = rBox.Height;
                    break;
            }
            if (sizeTip > size)
            {
                sizeTip = size;
            }
            return sizeTip;
        }

        /// <summary>
        /// Fills the callout path with the fill brush, then paints the embedded image clipped to
        /// the box rectangle. Stretch is skipped when the resource manager has no image drawer,
        /// Tile fills the rectangle with a zoom-aware texture brush, and any other fill type adds
        /// nothing.
        /// </summary>
        protected void FillImageContent(Graphics g, IImageSpaceConverter imageSpaceConverter,RectangleF r,GraphicsPath path)
        {
            if (path != null)
            {
                using (Brush brush = DrawHelper.CreateBrush(_styleSettings.FillSettings))
                {
                    if (brush != null)
                    {
                        g.FillPath(brush, path);
                    }
                }
            }
            using (new AutoClipRegionSetter(g, this.CreateGraphicsPathForContent(r)))
            {
                ImageFillType imageFillType = _styleSettings.FillSettings.EmbeddedImage.ImageFillType;
                switch (imageFillType)
                {
                    case ImageFillType.Stretch:
                        {
                            ImageDrawer imgDraw = null;
                            imgDraw = _resManager.GetImageDrawer(ImageResourceType.ShapeFill);
                            if (imgDraw == null)
                            {
                                break;
                            }
                            imgDraw.Draw(g, r, _styleSettings.FillSettings.EmbeddedImage.Alpha, _styleSettings.FillSettings.EmbeddedImage.StretchSettings, imageSpaceConverter.ZoomFactor);
                            break;
                        }
                    case ImageFillType.Tile:
                        using (Brush brush2 = DrawHelper.CreateTextureBrush(_resManager.GetImage(ImageResourceType.ShapeFill), _styleSettings.FillSettings.EmbeddedImage.TileSettings, imageSpaceConverter.ZoomFactor))
                        {
                            if (brush2 != null)
                            {
                                g.FillRectangle(brush2, r);
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Zero-area figure for a box collapsed to a vertical segment at its left edge. Example:
        /// left 10, top 0, bottom 40, tip (50,20) traces (10,0)-(10,40), back to (10,20), out to
        /// (50,20) and back, so it shows only as a stroked outline.
        /// </summary>
        protected void CreateGraphicsPathForBoxNoWidth(GraphicsPath gpPath, RectangleF rBox, PointF ptTip)
        {
            gpPath.AddLine(rBox.Left, rBox.Top, rBox.Left, rBox.Bottom);
            gpPath.AddLine(rBox.Left, rBox.Bottom, rBox.Left, (rBox.Top + rBox.Bottom) / 2);
            gpPath.AddLine(rBox.Left, (rBox.Top + rBox.Bottom) / 2, ptTip.X, ptTip.Y);
            gpPath.AddLine(ptTip.X, ptTip.Y, rBox.Left, (rBox.Top + rBox.Bottom) / 2);
            gpPath.CloseFigure();
        }

        /// <summary>
        /// Horizontal counterpart of CreateGraphicsPathForBoxNoWidth: the top edge, back to its
        /// midpoint, then a spike out to the tip and back.
        /// </summary>
        protected void CreateGraphicsPathForBoxNoHeight(GraphicsPath gpPath, RectangleF rBox, PointF ptTip)
        {
            gpPath.AddLine(rBox.Left, rBox.Top, rBox.Right, rBox.Top);
            gpPath.AddLine(rBox.Right, rBox.Top, (rBox.Left + rBox.Right) / 2, rBox.Top);
            gpPath.AddLine((rBox.Left + rBox.Right) / 2, rBox.Top, ptTip.X, ptTip.Y);
            gpPath.AddLine(ptTip.X, ptTip.Y, (rBox.Left + rBox.Right) / 2, rBox.Top);
            gpPath.CloseFigure();
        }

        /// <summary>
        /// Slides the base center along its side so the base fits within the straight part between
        /// the rounded corners, and centers it there when it is too wide. Example: box
        /// (0,0,200,100), radius 10, sizeTip 40, point on the left side at Y 15 gives 15-20 &lt;
        /// 10, so Y becomes 30. With sizeTip 100, Y first becomes 60; 60+50 &gt; 90, so it is
        /// centered at 50.
        /// </summary>
        private void AdjustTipStartingPoint(ref PointF pt, float sizeTip, float cornerRadius, RectangleF rBox)
        {
            float adjust = sizeTip / 2;

            // if radius is very big, then don't consider corner radius when adjusting
            if (cornerRadius <= 0 || cornerRadius >= rBox.Width / 2 || cornerRadius >= rBox.Height / 2)
            {
                cornerRadius = 0;
            }
            if (cornerRadius <= 0)
                return;

            float x1 = rBox.Left + cornerRadius;
            float x2 = rBox.Right - cornerRadius;
            float y1 = rBox.Top + cornerRadius;
            float y2 = rBox.Bottom - cornerRadius;

            // first adjust the point on y aixs
            if (pt.X == rBox.Left || pt.X == rBox.Right)			// on the left/right sides
            {
                if (pt.Y - adjust < y1)
                {
                    pt.Y = y1 + adjust;
                    if (pt.Y + adjust > y2)
                    {
                        pt.Y = (y1 + y2) / 2;
                    }
                }
                if (pt.Y + adjust > y2)
                {
                    pt.Y = y2 - adjust;
                    if (pt.Y - adjust < y1)
                    {
                        pt.Y = (y1 + y2) / 2;
                    }
                }
            }
            else if (pt.Y == rBox.Top || pt.Y == rBox.Bottom)	// on the top/bottom sides
            {
                if (pt.X - adjust < x1)
                {
                    pt.X = x1 + adjust;
                    if (pt.X + adjust > x2)
                    {
                        pt.X = (x1 + x2) / 2;
                    }
                }
                if (pt.X + adjust > x2)
                {
                    pt.X = x2 - adjust;
                    if (pt.X - adjust < x1)
                    {
                        pt.X = (x1 + x2) / 2;
                    }
                }
            }
        }

        /// <summary>
        /// Indices 0 to 7 move the top-left, top, top-right, right, bottom-right, bottom,
        /// bottom-left and left handles, judged by which edges change. Any other index still
        /// rewrites the box unchanged and rebuilds the triangle.
        /// </summary>
        private void TranslateControlPointForBox(int indexControlPoint, float xDelta, float yDelta)
        {
            float left = _rect.Left;
            float top = _rect.Top;
            float right = _rect.Right;
            float bottom = _rect.Bottom;

            switch (indexControlPoint)
            {
                case 0:
                    left += xDelta;
                    top += yDelta;
                    break;
                case 1:
                    top += yDelta;
                    break;
                case 2:
                    right += xDelta;
                    top += yDelta;
                    break;
                case 3:
                    right += xDelta;
                    break;
                case 4:
                    right += xDelta;
                    bottom += yDelta;
                    break;
                case 5:
                    bottom += yDelta;
                    break;
                case 6:
                    left += xDelta;
                    bottom += yDelta;
                    break;
                case 7:
                    left += xDelta;
                    break;
                default:
                    break;
            }
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);
            UpdateTipTriangle();
        }

        /// <summary>
        /// Produces the two base ends, with pt0 on the smaller coordinate, clamped into the
        /// straight part of the side (the box edges when the radius is 0). Example: box
        /// (0,0,200,100), radius 0, side Top, ptBase X 190, sizeTip 40 gives pt0 (170,0) and pt1
        /// (210,0), clamped to (200,0).
        /// </summary>
        private void CalcBasePoints(PointF ptBase, BoxSide side, float sizeTip, float cornerRadius, RectangleF rBox, out PointF pt0, out PointF pt1)
        {
            float halfTip = (float)(sizeTip / 2);

            // if radius is very big, then don't consider corner radius when adjusting
            if (cornerRadius <= 0)
            {
                cornerRadius = 0;
            }
            // A radius reaching half the width or height leaves no straight part, so both ends
            // collapse onto the base point and the tail becomes a single line.
            if (cornerRadius >= rBox.Width / 2 || cornerRadius >= rBox.Height / 2)
            {
                pt0 = ptBase;
                pt1 = ptBase;
                return;
            }

            float x1 = rBox.Left + cornerRadius;
            float x2 = rBox.Right - cornerRadius;
            float y1 = rBox.Top + cornerRadius;
            float y2 = rBox.Bottom - cornerRadius;

            pt0 = new PointF(); pt1 = new PointF();
            // An unexpected side value leaves both points at (0,0).
            switch (side)
            {
                case BoxSide.Right:
                case BoxSide.Left:

                    pt0.X = (side == BoxSide.Left) ? rBox.Left : rBox.Right;
                    pt1.X = pt0.X;
                    pt0.Y = ptBase.Y - halfTip;
                    if (pt0.Y <= y1) pt0.Y = y1;		// adjust the base to a inner line of rounded corner
                    pt1.Y = ptBase.Y + halfTip;
                    if (pt1.Y >= y2) pt1.Y = y2;		// adjust the base to a inner line of rounded corner
                    break;
                case BoxSide.Top:
                case BoxSide.Bottom:

                    pt0.X = ptBase.X - halfTip;
                    if (pt0.X <= x1) pt0.X = x1;		// adjust the base to a inner line of rounded corner
                    pt1.X = ptBase.X + halfTip;
                    if (pt1.X >= x2) pt1.X = x2;		// adjust the base to a inner line of rounded corner
                    pt0.Y = (side == BoxSide.Top) ? rBox.Top : rBox.Bottom;
                    pt1.Y = pt0.Y;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The helper chooses the side facing the tip and a point on it; a non-negative base
        /// position then overrides the coordinate along that side. Example: 0.25 on a side with top
        /// 0 and height 100 gives Y 25. The value is a fraction, so it works the same on model- and
        /// view-space boxes.
        /// </summary>
        private void GetStartingPointOnBox(RectangleF rect, PointF ptTip, out PointF ptBase, out BoxSide side)
        {
            CalloutBoxHelper.GetStartingPointOnBox(rect, ptTip.X, ptTip.Y, out ptBase, out side);

            // according to the pre-defined tip base position
            if (_tipBasePos >= 0)
            {
                switch (side)
                {
                    case BoxSide.Left:
                    case BoxSide.Right:
                        ptBase.Y = (float)(rect.Y + _tipBasePos * rect.Height);
                        break;
                    case BoxSide.Top:
                    case BoxSide.Bottom:
                        ptBase.X = (float)(rect.X + _tipBasePos * rect.Width);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Decodes the stored size: values of 0 or more are absolute lengths, and negative values
        /// are percentages of the side length. Example: -20 on a 200-wide top side gives 40.
        /// Percent results pass through float before being returned.
        /// </summary>
        public static double CalcPhysicalTipBaseSize(RectangleF rBox, BoxSide side, double sizeTipBase)
        {
            double sizeTip = 0;
            if (sizeTipBase >= 0)
            {
                sizeTip = sizeTipBase;
            }
            else if (side == BoxSide.Top || side == BoxSide.Bottom)
            {
                sizeTip = (float)(-sizeTipBase / 100.0 * rBox.Width);
            }
            else
            {
                sizeTip = (float)(-sizeTipBase / 100.0 * rBox.Height);
            }
            return sizeTip;
        }

        /// <summary>
        /// Inverse of the percentage branch of CalcPhysicalTipBaseSize. Example: physical 40 on a
        /// 200-wide top side gives -20. A side of zero length returns 0, which the physical
        /// conversion reads as a zero-length base.
        /// </summary>
        public static double CalcLogicalTipBaseSize(RectangleF rBox, BoxSide side, double physicalSizeTipBase)
        {
            double sizeTip = 0;
            if (side == BoxSide.Top || side == BoxSide.Bottom)
            {
                if (rBox.Width > 0)
                {
                    sizeTip = -physicalSizeTipBase / rBox.Width * 100;
                }
            }
            else
            {
                if (rBox.Height > 0)
                {
                    sizeTip = -physicalSizeTipBase / rBox.Height * 100;
                }
            }
            return sizeTip;
        }
    }
}
