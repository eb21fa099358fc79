/*
 * Draws an oval callout whose pointer is a two-segment line running from a base point on the
 * ellipse, through a free middle point, to the tip. The base point is not stored as coordinates:
 * it is recomputed from the box and BasePointAngle every time it is needed, so it follows the
 * ellipse when the box moves or resizes. Each draw path copies the box, tip, middle point and base
 * point, converts them to view space, then paints the shadow, the glow and finally the content, so
 * the body and line end up on top. Clone, flip and the data setter keep the tip, middle point and
 * angle together as one set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// The basepoint of ShapeCalloutBoxOvalLine2 is a fixed position within the circumference of the ellipse,
    /// so it is defined with the BasePointAngle property which is the angle with respect to the center of the circle.
    /// </summary>
    public class ShapeCalloutBoxOvalLine2 : ShapeCalloutBoxOval
    {
        // the BasePointAngle property's default value is 90, so we initialize it in the constructor.
        protected double _basePointAngle;
        /// <summary>
        /// Middle vertex of the pointer polyline, in image space; TranslateShape and FlipShape move
        /// it together with the tip.
        /// </summary>
        protected PointF _ptMid;

        #region Constructor
        public ShapeCalloutBoxOvalLine2()
        {
            _type = ShapeType.ShapeCalloutBoxOvalLine2;
            _basePointAngle = 90d;
            // The Point is widened to a PointF at the origin; the real middle point is expected to
            // come through MidPoint or SetCalloutBoxOvalLine2Data.
            _ptMid = new Point();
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
            // A null body drawer selects the DrawContent overload that fills the ellipse from the
            // shape's own style settings.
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

            #region Step 1: compute the ImageSpace coordinates of teh rect, the shape's tip, the mid point, the base point.
            // Copies are taken so the ref conversions below never change the stored image-space
            // fields.
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);
            PointF imgMid = new PointF(_ptMid.X, _ptMid.Y);

            // Computed from the image-space _rect, so it is still in image space and must be
            // converted like the other points.
            PointF imgBasePoint = GetBasePointPhysicalPosition();
            #endregion

            #region Step 2: Convert ImageSpace cood to ViewSpace coord.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgMid);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);
            #endregion

            //---------------------------------------------
            // Draw shadow and blur
            //---------------------------------------------
            DrawContentShadow(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint);
            // The glow receives no coordinates here; only the shadow and content use the converted
            // points. Painting the shadow first keeps it beneath the body.
            DrawContentGlow(g, imageSpaceConverter);

            // Draw content
            if (bodyDrawer == null)
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint);
            else
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint, bodyDrawer);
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

            #region Step 1: Compute the ImageSpace coord of rect, tip, mid point and base point.
            // The same copy-and-convert steps as DrawShape; the only difference is the re-basing
            // on the center in steps 3 and 4.
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);
            PointF imgMid = new PointF(_ptMid.X, _ptMid.Y);

            // The base point has to be derived before any shifting, because it is computed from
            // the unshifted image-space _rect.
            PointF imgBasePoint = GetBasePointPhysicalPosition();
            #endregion

            #region Step 2: Convert ImageSpace coord to ViewSpace coord: 4 convertion are needed.
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgMid);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);
            #endregion

            #region Step 3: Compute the rotation reference point in ViewSpace coord.
            // Please keep tracking the apply of imgCenter. It appears 5 times below.
            PointF imgCenter = Center;
            // The center goes through the same image-to-view conversion as the other four values,
            // so all of them share one coordinate space before the offset.
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgCenter);
            #endregion

            #region Step 4: 4 points that take part in rotation are all offsetted to the coordinate origin.
            // All four values are re-expressed against the same view-space center. This keeps the
            // ellipse, the base point, the middle point and the tip in their relative positions.
            UtilGraphic.RelateToPoint(ref imgRect, imgCenter);
            UtilGraphic.RelateToPoint(ref imgTip, imgCenter);
            UtilGraphic.RelateToPoint(ref imgMid, imgCenter);
            UtilGraphic.RelateToPoint(ref imgBasePoint, imgCenter);
            #endregion

            //---------------------------------------------
            // Draw shadow and blur
            //---------------------------------------------
            DrawContentShadow(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint);
            // The shadow and content calls below receive the center-relative coordinates rather
            // than absolute view coordinates.
            DrawContentGlow(g, imageSpaceConverter);

            // Draw content
            if (bodyDrawer == null)
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint);
            else
                DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint, bodyDrawer);
        }

        /// <summary>
        /// Builds a full copy. The box is set before the angle, so the clone's base point lands on
        /// its own ellipse at the same angle.
        /// </summary>
        public override object Clone()
        {
            // A fresh instance starts with angle 90 and a middle point at the origin; each of
            // these is overwritten below.
            ShapeCalloutBoxOvalLine2 box = new ShapeCalloutBoxOvalLine2();
            box.SetBox(_rect);
            box.MidPoint = _ptMid;
            box.SetTip(_ptTip);
            box.BasePointAngle = _basePointAngle;
            box.CopyCommonDataFrom(this);

            return box;
        }

        /// <summary>
        /// Copies the same geometry as Clone, but shared data is copied through
        /// CopyCommonDataWithoutEffectFrom instead of CopyCommonDataFrom.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeCalloutBoxOvalLine2 box = new ShapeCalloutBoxOvalLine2();
            box.SetBox(_rect);
            box.MidPoint = _ptMid;
            box.SetTip(_ptTip);
            box.BasePointAngle = _basePointAngle;
            box.CopyCommonDataWithoutEffectFrom(this);

            return box;
        }

        /// <summary>
        /// Only the box, the middle point and the tip are shifted. The base point is derived from
        /// _rect and the angle, so moving _rect moves it too.
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            // Mutating X and Y keeps the size unchanged. For example, a box at (10,10) with deltas
            // (5,-3) moves to (15,7).
            _rect.X += xDelta;
            _rect.Y += yDelta;

            UtilGraphic.TranslatePoint(ref _ptMid, xDelta, yDelta);
            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);
        }

        /// <summary>
        /// Renders the body and pointer line with a style derived from maskType. No shadow or glow
        /// is drawn on this path.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType )
        {
            // Update the state of styleSettings
            CalculateActualCornerRadius( imageSpaceConverter );

            // Compute the point in pixel coord system
            RectangleF imgRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            // The same four image-space values as the draw paths, converted to view space before
            // drawing.
            PointF imgTip = new PointF(_ptTip.X, _ptTip.Y);
            PointF imgMid = new PointF(_ptMid.X, _ptMid.Y);

            // Derived from the current _rect and angle, so the mask matches what DrawShape paints.
            PointF imgBasePoint = GetBasePointPhysicalPosition();

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref imgRect);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgTip);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgMid);
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref imgBasePoint);

            // A derived style is built from the shape's own settings and maskType, then handed
            // directly to DrawContent.
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            // Draw using styleSettings
            DrawContent(g, imageSpaceConverter, imgRect, imgTip, imgMid, imgBasePoint, styleSettings);
        }

        #endregion

        #region Implementation of abstract methods declared in ShapeUnit

        /// <summary>
        /// Mirrors the tip and middle point against _rect and mirrors the angle. The box itself is
        /// not changed here.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            PointF ptCenter = Center;

            // The list order is relied on below: index 0 is the tip and index 1 is the middle
            // point.
            List<PointF> Points = new List<PointF>();
            Points.Add(_ptTip);
            Points.Add(_ptMid);
            // The points are flipped in place within the list and read back by index.
            UtilFlip.FlipPoints(Points, flip, _rect);
            SetTip(Points[0]);
            MidPoint = Points[1];

            // The angle is mirrored separately, because the base point only exists as an angle on
            // the ellipse.
            BasePointAngle = UtilFlip.FlipAngle2(_basePointAngle, flip);

            // Effect resources are rebuilt once, after the tip, middle point and angle have all
            // changed.
            UpdateShapeEffectResource( ShapeSettingsType.All );
        }
        #endregion

        #region Properties overridden

        /// <summary>
        /// The setter stores the value only and does no effect-resource update, unlike
        /// SetCalloutBoxOvalLine2Data.
        /// </summary>
        public override PointF Tip
        {
            set 
            {
                _ptTip = value;
            }
        }

        /// <summary>
        /// Replacing the box also moves the derived base point, because it is recomputed from
        /// _rect.
        /// </summary>
        public override RectangleF BodyBox
        {
            set
            {
                _rect = value;
            }
        }

        #endregion

        #region Helper methods of updating shape
        /// <summary>
        /// The pointer here is a polyline through the middle point, so there is no triangle to
        /// rebuild.
        /// </summary>
        protected override void UpdateTipTriangle()
        {
            // do nothing since it doesn't use triangle
        }
        #endregion

        #region Properties

        /// <summary>
        /// The angle between the long axis and the virtual line from center to the shape's base.
        /// </summary>
        public double BasePointAngle
        {
            // Read by GetBasePointPhysicalPosition on every draw, flip and mask call.
            get { return _basePointAngle; }
            // Any double is stored as given; no range check or normalization happens here.
            set { _basePointAngle = value; }
        }

        /// <summary>
        /// The middle point of the pointer line.
        /// </summary>
        public PointF MidPoint
        {
            // Any point is accepted; it is used in image space.
            get { return _ptMid; }
            set { _ptMid = value; }
        }
        #endregion

        /// <summary>
        /// Returns an image-space point on the ellipse inscribed in _rect, at the stored angle.
        /// Callers convert it to view space themselves.
        /// </summary>
        public PointF GetBasePointPhysicalPosition()
        {
            return UtilGraphic.CalcPointOnEllipse(_rect, _basePointAngle);
        }

        /// <summary>
        /// Sets the whole pointer at once, then rebuilds effect resources a single time instead of
        /// after each property.
        /// </summary>
        public void SetCalloutBoxOvalLine2Data(PointF ptTip, PointF ptMid, double basePointAngle)
        {
            SetTip(ptTip);
            MidPoint = ptMid;
            BasePointAngle = basePointAngle;
            UpdateShapeEffectResource( ShapeSettingsType.All );
        }

        #region Drawing helper methods

        /// <summary>
        /// Uses the shape's own style settings for both the body and the line.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, _styleSettings);
        }

        /// <summary>
        /// The body is painted before the line, so the pointer is drawn over the ellipse outline
        /// where they meet.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase, StyleSettings styleSettings)
        {
            DrawBody(g, imageSpaceConverter, r, styleSettings);

            DrawLine(g, imageSpaceConverter, ptTip, ptMid, ptBase, styleSettings.LineSettings);
        }

        /// <summary>
        /// The body drawer's output is clipped to the ellipse. The outline then uses the drawer's
        /// line settings, while the pointer line still uses the shape's own settings.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase, IShapeBodyDrawer bodyDrawer)
        {
            // The clip setter is disposed at the end of the block, so the clip applies only to the
            // body drawer.
            using (new AutoClipRegionSetter(g, DrawHelper.CreateEllipsePath(r)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }
            // The outline is drawn after the clip ends, so it is not cut off at the ellipse edge.
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, r);

            DrawLine(g, imageSpaceConverter, ptTip, ptMid, ptBase);
        }

        /// <summary>
        /// Convenience overload that falls back to the shape's own style settings.
        /// </summary>
        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBody(g, imageSpaceConverter, r, _styleSettings);
        }

        /// <summary>
        /// Fills the ellipse according to the fill type, lays out the text inside an ellipse path,
        /// then strokes the outline last so it sits above both.
        /// </summary>
        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            #region Fill and Text
            // A fill type not listed here skips the fill entirely, but the text and outline are
            // still drawn.
            switch (styleSettings.FillSettings.FillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                    {
                        // A null brush leaves the ellipse unfilled without failing.
                        if (brush != null)
                            g.FillEllipse(brush, r);
                    }
                    break;

                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, r, null);
                    break;

                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, null, r);
                    break;
            }
            // text
            using (GraphicsPath imgShapePath = DrawHelper.CreateEllipsePath(r))
            {
                // The text block gets the ellipse path as well as the bounding rectangle.
                DrawTextBlock(g, imageSpaceConverter, r, imgShapePath);
            }
            #endregion

            // The outline is always drawn on this path; the oval has no border switch.
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            DrawLine(g, imageSpaceConverter, ptTip, ptMid, ptBase, _styleSettings.LineSettings);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF ptTip, PointF ptMid, PointF ptBase, OutlineSettings lineSettings)
        {
            // The points go in the order base, middle, tip, which gives two connected segments
            // from the ellipse out to the tip.
            PointF[] imgPts = new PointF[3];
            imgPts[0] = ptBase;
            imgPts[1] = ptMid;
            imgPts[2] = ptTip;
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, imgPts, lineSettings);
        }

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            // Returns early when no shadow is needed, so nothing is drawn and no offset is
            // computed.
            if (!IsNecessaryToDrawShadow())
                return;

            // A blur shadow needs only the converter; a solid shadow redraws the geometry at an
            // offset.
            if (IsBlurShadow)
                DrawBlurContentShadow(g, imageSpaceConverter);
            else
                DrawSolidContentShadow(g, imageSpaceConverter, r, ptTip, ptMid, ptBase);
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF ptTip, PointF ptMid, PointF ptBase)
        {
            double xOfset, yOfset;
            // The offset comes back in view coordinates, matching the already converted points.
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOfset, out yOfset);

            // r and the points are value parameters, so shifting them leaves the caller's copies
            // untouched. For example, with an offset of (4,4), a box at (10,10) is drawn at
            // (14,14).
            r.Offset((float)xOfset, (float)yOfset);
            UtilGraphic.TranslatePoint(ref ptTip, (float)xOfset, (float)yOfset);
            UtilGraphic.TranslatePoint(ref ptMid, (float)xOfset, (float)yOfset);
            UtilGraphic.TranslatePoint(ref ptBase, (float)xOfset, (float)yOfset);

            StyleSettings shadowStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            // The same body-and-line drawing as the real content, using the solid-shadow style
            // derived from the shape's own settings.
            DrawContent(g, imageSpaceConverter, r, ptTip, ptMid, ptBase, shadowStyleSettings);
        }
        #endregion
    }
}
