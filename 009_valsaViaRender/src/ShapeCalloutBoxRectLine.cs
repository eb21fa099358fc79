/*
 * Draws a rectangular callout whose pointer is a single straight line from a base point on one
 * side of the box to the tip. The base point is stored as a side plus a fractional position along
 * that side. It is turned into coordinates from the current box on each use, so it moves and
 * scales with the box. Drawing copies the box, tip and base point, converts them to view space,
 * then paints the shadow, the glow and the content in that order. The border is optional, and the
 * body is built from a rounded-rectangle path whose corner radius is computed at draw time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// The specialized ShapeCalloutBoxRectLine.
    /// </summary>
    public class ShapeCalloutBoxRectLine : ShapeCalloutBoxRect
    {
        /// <summary>
        /// Holds which side of the box the line starts on and its position along that side. It is
        /// always a separate instance owned by this shape, and is updated only through CopyFrom.
        /// </summary>
        protected BoxBasePoint _basePoint;
        /// <summary>
        /// Controls only whether the box outline is stroked; the pointer line is drawn either way.
        /// </summary>
        protected bool _hasBorder;

        #region Constructor
        /// <summary>
        /// Creates a bordered callout with a fresh base point object.
        /// </summary>
        public ShapeCalloutBoxRectLine() : base()
        {
            _type = ShapeType.ShapeCalloutBoxRectLine;
            _hasBorder = true;
            _basePoint = new BoxBasePoint();
        }

        /// <summary>
        /// Same as the default constructor, but lets the caller choose whether the box outline is
        /// drawn.
        /// </summary>
        public ShapeCalloutBoxRectLine(bool hasBorder)
        {
            _type = ShapeType.ShapeCalloutBoxRectLine;
            _hasBorder = hasBorder;
            _basePoint = new BoxBasePoint();
        }
        #endregion

        #region Implementation of Abstract Methods declared in Shape

        /// <summary>
        /// Actual drawing method. 
        /// </summary>
        /// <param name="g">Graphics to draw the shape.</param>
        /// <param name="imageSpaceConverter">IImageSpaceConverter used for converting coordinates from ImageSpace to ViewSpace.</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // A null body drawer selects the DrawContent overload that uses the shape's own style
            // settings.
            DrawShape(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Actual draw logic.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="imageSpaceConverter">ImageSpace and ViewSpace transform information.</param>
        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            // draw with specified transformation
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        /// <summary>
        /// Actual drawing method.
        /// </summary>
        /// <param name="g">Graphics to draw the shape.</param>
        /// <param name="imageSpaceConverter">IImageSpaceConverter used for converting coordinates from ImageSpace to ViewSpace.</param>
        /// <param name="bodyDrawer">The one who knows how to drawer the shape's body.</param>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // check arguments
            if (g == null || _rect == null)
                return;

            #region Step 1: compute the ImageSpace coordinates of teh rect, the shape's tip, the base point.
            // Copies are taken so the ref conversions below never change the stored image-space
            // fields.
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);

            // Computed from the image-space _rect, so it needs the same conversion as the box and
            // tip.
            PointF imgBasePoint = GetBasePointPhysicalPosition();
            #endregion

            #region Step 2: Convert ImageSpace cood to ViewSpace coord.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);
            #endregion

            //---------------------------------------------
            // Draw shadow and blur effects if any
            //---------------------------------------------
            DrawContentShadow(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint);
            // The glow gets no coordinates. Painting the shadow first keeps it beneath the body.
            DrawContentGlow(g, imageSpaceConverter);

            // Draw content
            if(bodyDrawer == null)
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint);
            else
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint, bodyDrawer);
        }

        /// <summary>
        /// Draw shape with specified transformation.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="imageSpaceConverter">ImageSpace and ViewSpace converter.</param>
        /// <param name="bodyDrawer">The one who knows how to drawer the shape's body.</param>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            // check argument
            if (g == null || _rect == null)
                return;

            #region Step 1: Compute the ImageSpace coord of rect, tip and base point.
            // Same copy-and-convert steps as DrawShape, followed by re-basing on the center.
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);

            // Derived before any shifting, from the unshifted image-space _rect.
            PointF imgBasePoint = GetBasePointPhysicalPosition();
            #endregion

            #region Step 2: Convert ImageSpace coord to ViewSpace coord: 3 convertion are needed.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);
            #endregion

            #region Step 3: Compute the rotation reference point in ViewSpace coord.
            // Please keep tracking the apply of imgCenter. It appears 4 times below.
            PointF imgCenter = Center;
            // The center is converted first so it shares one coordinate space with the box, tip
            // and base point.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgCenter);
            #endregion

            #region Step 4: 3 points that take part in rotation are all offsetted to the coordinate origin.
            // All three values are re-expressed against the same view-space center. This keeps the
            // box, base point and tip in their relative positions.
            UtilGraphic.RelateToPoint(ref imgRect, imgCenter);
            UtilGraphic.RelateToPoint(ref imgTip, imgCenter);
            UtilGraphic.RelateToPoint(ref imgBasePoint, imgCenter);
            #endregion

            //---------------------------------------------
            // Draw shadow and blur
            //---------------------------------------------
            DrawContentShadow(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint);
            // The shadow and content calls below receive center-relative coordinates.
            DrawContentGlow(g, imageSpaceConverter);

            // Draw content
            if (bodyDrawer == null)
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint);
            else
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint, bodyDrawer);
        }

        /// <summary>
        /// Builds a full copy. The base point is copied by value into the clone's own instance, so
        /// editing one shape's base point does not affect the other.
        /// </summary>
        public override object Clone()
        {
            // The default constructor turns the border on; HasBorder below restores the source's
            // setting.
            ShapeCalloutBoxRectLine box = new ShapeCalloutBoxRectLine();
            box.SetBox(_rect);
            box.SetTip(_ptTip);
            box.HasBorder = _hasBorder;
            box.BoxBasePoint.CopyFrom( _basePoint );
            box.CopyCommonDataFrom(this);

            return box;
        }

        /// <summary>
        /// The same geometry as Clone, with shared data copied through
        /// CopyCommonDataWithoutEffectFrom.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxRectLine box = new ShapeCalloutBoxRectLine();
            box.SetBox(_rect);
            box.SetTip(_ptTip);
            box.HasBorder = _hasBorder;
            box.BoxBasePoint.CopyFrom(_basePoint);
            box.CopyCommonDataWithoutEffectFrom(this);

            return box;
        }

        /// <summary>
        /// Only the box and the tip move. The base point is a side and fraction of _rect, so it
        /// follows the box without being touched.
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X += xDelta;
            _rect.Y += yDelta;

            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);
        }

        /// <summary>
        /// Draws the body and line with a style derived from maskType. The corner radius is
        /// computed inside DrawBody, and no shadow or glow is drawn.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Compute the point in pixel coord system
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            // The same image-space values as the draw paths, converted to view space before
            // drawing.
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);

            // Derived from the current _rect and base point, so the mask matches the drawn line.
            PointF imgBasePoint = GetBasePointPhysicalPosition();

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);

            // A derived style is built from the shape's own settings and maskType, then handed
            // directly to DrawContent.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgBasePoint, styleSettings);
        }

        #endregion

        #region Implementation of abstract methods declared in ShapeUnit

        /// <summary>
        /// Flips copies of the tip and base point, and writes them back only if at least one flip
        /// reported a change.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            PointF ptCenter = Center;
            // Working on copies means the stored tip and base point stay as they were when neither
            // flip applies.
            PointF oldTip = _ptTip;
            BoxBasePoint oldBasePoint = new BoxBasePoint();
            oldBasePoint.CopyFrom(_basePoint);

            //flippedPoints are in box coordinate system
            bool flipResult1 = UtilFlip.FlipPoint(Center, ref oldTip, flip);
            // The base point is flipped on its own terms, as a side and position rather than as
            // coordinates.
            bool flipResult2 = BoxBasePoint.Flip(oldBasePoint, flip);
            // When both flips return false, nothing is written and effect resources are not
            // rebuilt.
            if (flipResult1 || flipResult2)
            {
                // The tip, base point and effect resources are updated together, so a partly
                // flipped shape is never left behind.
                SetTip(oldTip);
                _basePoint.CopyFrom(oldBasePoint);
                UpdateShapeEffectResource( ShapeSettingsType.All );
            }
        }
        #endregion

        #region Helper methods of updating shape
        /// <summary>
        /// The pointer is a straight line, so there is no triangle to rebuild.
        /// </summary>
        protected override void UpdateTipTriangle()
        {
            // do nothing since it doesn't use triangle
        }
        #endregion

        #region Properties
        /// <summary>
        /// There is no setter. Callers change the base point through the returned object or through
        /// SetCalloutBoxRectLineData.
        /// </summary>
        public BoxBasePoint BoxBasePoint
        {
            get { return _basePoint; }
        }

        /// <summary>
        /// Read by both DrawBody and the body-drawer DrawContent to decide whether to stroke the
        /// outline.
        /// </summary>
        public bool HasBorder
        {
            get { return _hasBorder; }
            set { _hasBorder = value; }
        }
        #endregion

        #region APIs

        /// <summary>
        /// Maps the side and fraction to an image-space point. On the left or right side, Position
        /// scales the height; on the top or bottom side, it scales the width. For example, with
        /// _rect at (10,20) sized 100x50, Left with 0.5 gives (10,45), and Top with 0.25 gives
        /// (35,20).
        /// </summary>
        public virtual PointF GetBasePointPhysicalPosition()
        {
            // These stay 0 when the side matches none of the cases, so the result is the
            // image-space origin.
            float x = 0;
            float y = 0;

            switch (_basePoint.Side)
            {
                case BoxSide.Left:
                    x = _rect.X;
                    // Position is used as a fraction of the side, so 0 is the top end of the side
                    // and 1 is the bottom end.
                    y = (float)(_rect.Y + _basePoint.Position * _rect.Height);
                    break;

                case BoxSide.Top:
                    x = (float)(_rect.X + _basePoint.Position * _rect.Width);
                    y = _rect.Y;
                    break;

                case BoxSide.Right:
                    // Right uses the right edge, X plus Width, with the same vertical fraction as
                    // Left.
                    x = _rect.Right;
                    y = (float)(_rect.Y + _basePoint.Position * _rect.Height);
                    break;

                case BoxSide.Bottom:
                    x = (float)(_rect.X + _basePoint.Position * _rect.Width);
                    // Bottom uses the bottom edge, Y plus Height, with the same horizontal
                    // fraction as Top.
                    y = _rect.Bottom;
                    break;

                default:
                    break;
            }

            return new PointF(x, y);
        }

        /// <summary>
        /// The base point's values are copied into the owned instance, so the caller's object can
        /// be reused freely. Effect resources are rebuilt once, after both values are set.
        /// </summary>
        public void SetCalloutBoxRectLineData(PointF ptTip, BoxBasePoint basePoint)
        {
            SetTip(ptTip);
            _basePoint.CopyFrom(basePoint);
            UpdateShapeEffectResource( ShapeSettingsType.All );
        }
        #endregion

        #region Drawing helper methods

        /// <summary>
        /// Convenience overload that falls back to the shape's own style settings.
        /// </summary>
        protected virtual void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBody(g, imageSpaceConverter, r, _styleSettings);
        }

        /// <summary>
        /// Builds the rounded path once and uses it for the fill, the text and the optional border.
        /// Disposing it at the end of the using block releases it.
        /// </summary>
        protected virtual void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // Compute the arcs to draw
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter);

            // Construct a graphics path along which drawing content
            using ( GraphicsPath path = ConstructGraphicsPath(r, cornerRadius) )
            {
                #region Fill and Text
                // A fill type not listed here leaves the path unfilled; the text and border are
                // still drawn.
                switch (styleSettings.FillSettings.FillType)
                {
                    case FillType.Color:
                    case FillType.Gradient:
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            // A null brush skips the fill without failing.
                            if (brush != null)
                                g.FillPath(brush, path);
                        }
                        break;

                    case FillType.Image:
                        FillImageContent(g, imageSpaceConverter, r, path);
                        break;

                    case FillType.CurrentImage:
                        FillCurrentImageContent(g, imageSpaceConverter, path, r);
                        break;
                }

                // text
                DrawTextBlock(g, imageSpaceConverter, r, path);
                #endregion

                // draw border if any
                if (_hasBorder)
                    ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, path, null, true);
            }
        }

        /// <summary>
        /// Returns a new path owned by the caller. Both callers dispose it through using.
        /// </summary>
        protected GraphicsPath ConstructGraphicsPath(RectangleF rBox, float cornerRadius)
        {
            GraphicsPath path = new GraphicsPath();

            // roundRect
            DrawHelper.DrawRoundRectOnPath(path, rBox, cornerRadius);

            return path;
        }

        /// <summary>
        /// Uses the shape's own style settings for the body and the line.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase)
        {
            DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, _styleSettings);
        }

        /// <summary>
        /// The body is drawn before the line, so the pointer is painted over the box border where
        /// they meet.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, StyleSettings styleSettings)
        {
            // DrawBody is virtual, so a subclass can replace how the box is drawn while keeping
            // this order.
            DrawBody(g, imageSpaceConverter, r, styleSettings);

            DrawLine(g, imageSpaceConverter, ptBase, ptTip, styleSettings.LineSettings);
        }

        /// <summary>
        /// The body drawer's output is clipped to the rounded path. The border uses the drawer's
        /// line settings, while the pointer line uses the shape's own settings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase, IShapeBodyDrawer bodyDrawer)
        {
            // Compute the arcs to draw
            float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter);

            // Construct a graphics path along which drawing content
            using (GraphicsPath path = ConstructGraphicsPath(r, cornerRadius))
            {
                // body
                using (new AutoClipRegionSetter(g, path, false))
                {
                    // The clip is active only inside this block, so the border and line below are
                    // not clipped.
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }
                if(_hasBorder)
                    ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, path, null, true);
            
                // Drawn after the border, with the shape's own line settings rather than the
                // drawer's.
                DrawLine(g, imageSpaceConverter, ptBase, ptTip);
            }
        }

        /// <summary>
        /// Convenience overload that falls back to the shape's own line settings.
        /// </summary>
        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptTip)
        {
            DrawLine(g, imageSpaceConverter, ptBase, ptTip, _styleSettings.LineSettings);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptBase, PointF ptTip, OutlineSettings lineSettings)
        {
            // Two points, base then tip, make one segment from the box edge to the tip.
            PointF[] imgPts = new PointF[2];
            imgPts[0] = ptBase;
            imgPts[1] = ptTip;
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, imgPts, lineSettings);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase)
        {
            // Returns early when no shadow is needed, so no offset is computed.
            if (!IsNecessaryToDrawShadow())
                return;

            // A blur shadow needs only the converter; a solid shadow redraws the geometry at an
            // offset.
            if (IsBlurShadow)
                DrawBlurContentShadow(g, imageSpaceConverter);
            else
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip, ptBase);
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptBase)
        {
            double xOfset, yOfset;
            // The offset comes back in view coordinates, matching the already converted inputs.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOfset, out yOfset);

            // r and the points are value parameters, so the caller's copies stay unshifted. For
            // example, an offset of (3,5) moves a tip at (40,40) to (43,45).
            r.Offset((float)xOfset, (float)yOfset);
            UtilGraphic.TranslatePoint(ref ptTip, (float)xOfset, (float)yOfset);
            UtilGraphic.TranslatePoint(ref ptBase, (float)xOfset, (float)yOfset);

            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            // Redraws the body and line with the solid-shadow style derived from the shape's own
            // settings.
            DrawContent(g, imageSpaceConverter, r, ptTip, ptBase, shadowStyleSettings);
        }
        #endregion
    }
}
