/*
 * Base class for polygon shapes drawn from an outline that a subclass builds inside a box. Every
 * setter that moves or resizes the box calls UpdateOutlinePoints. That rebuilds _ptsOutline
 * through the virtual ConstructOutlinePoints, then the round-corner points, then the effect
 * resources, in that order. Drawing takes the outline (or its rounded version) to view
 * coordinates. It draws shadow, then glow, then fill, text and outline, so later layers paint over
 * earlier ones. Length and area are measured on a fresh outline built from _rect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Curve;

namespace valsaVia.Render
{
    public abstract class ShapeRegularPolygon : Shape
    {
        /// <summary>
        /// Ratio of the box width, so 0.5 means the horizontal middle.
        /// </summary>
        public const double DefaultXStartPosition = 0.5;

        /// <summary>
        /// Top most. (0, 1)
        /// </summary>
        protected double _xStartPosition;

        /// <summary>
        /// Start from the up -most, clock wise.
        /// </summary>
        protected List<PointF> _ptsOutline = null;

        public ShapeRegularPolygon()
        {
            _xStartPosition = DefaultXStartPosition;
            _type = ShapeType.RegularPolygon;
            // Starts empty. The base ConstructOutlinePoints adds nothing, so a subclass must fill
            // this list for anything to be drawn.
            _ptsOutline = new List<PointF>();
        }

        // Box always be relative to 1:1.
        public RectangleF Box
        {
            get { return _rect; }
            set
            {
                _rect = value;
                // Like Extent, assigning the box rebuilds the outline right away, so OutlinePoints
                // always matches _rect.
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Gets current outline points, it's readonly.
        /// </summary>
        public List<PointF> OutlinePoints
        {
            // The live list, not a copy. It is cleared and refilled on every rebuild, so callers
            // should not keep it or edit it.
            get { return _ptsOutline; }
        }

        public double XStartPosition
        {
            get { return _xStartPosition; }
            set
            {
                _xStartPosition = value;
                // ConstrainXStartPosition is virtual, so the valid range depends on the subclass.
                // The base clamps to [0, 0.5] and ShapeTriangle to [0, 1].
                ConstrainXStartPosition();
                UpdateOutlinePoints();
            }
        }

        public virtual void SetData(float left, float top, float right, float bottom)
        {
            RectangleF r = _rect;
            // Updates _rect in place from the four edges, then rebuilds the outline.
            UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);
            UpdateOutlinePoints();
        }

        public void SetBox(RectangleF r)
        {
            Extent = r;
        }

        public void SetBox(float left, float top, float right, float bottom)
        {
            // Converts edges to a size: (10, 20, 50, 80) becomes X 10, Y 20, width 40, height 60.
            Extent = new RectangleF(left, top, right - left, bottom - top);
        }
        
        public virtual RectangleF GetData()
        {
            return _rect;
        }

        public override RectangleF BodyBox
        {
            get
            {
                return base.BodyBox;
            }
            set
            {
                base.BodyBox = value;
                // The base setter applies the box first, so the rebuild sees the new value.
                UpdateOutlinePoints();
            }
        }

        public override RectangleF Extent
        {
            get { return _rect; }
            set
            {
                _rect = value;
                UpdateOutlinePoints();
            }
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, (IShapeBodyDrawer)null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);

            // Not ready.
            if (pts == null || pts.Length <= 1)
            {
                return;
            }

            // Shadow.
            DrawContentShadow(g, imageSpaceConverter, pts);
            // Shadow and glow are drawn before the body so the body covers them.
            DrawContentGlow(g, imageSpaceConverter);

            // Body and Outline.
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null)
            {
                return;
            }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            PointF ptCenter = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);
            // Unlike DrawShape, the points are first related to the shape's center, taken to view
            // coordinates, before the same shadow, glow and body steps.
            UtilGraphic.RelateToPoint(pts, ptCenter);

            // Shadow.
            DrawContentShadow(g, imageSpaceConverter, pts);
            DrawContentGlow(g, imageSpaceConverter);

            // Body and Outline.
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, pts);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, pts, bodyDrawer);
            }
        }

        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X += xDelta;
            _rect.Y += yDelta;
            // Moves only the box origin; the outline, corners and effects are then rebuilt from
            // it.
            UpdateOutlinePoints();
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            if (g == null)
            {
                return;
            }

            PointF[] pts = GetOutlinePointsInViewCoord(imageSpaceConverter);
            // Draws through the StyleSettings overload with settings derived for the mask type, so
            // the mask gets no shadow or glow.
            StyleSettings styleSettingsCloned = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

            DrawContent(g, imageSpaceConverter, pts, styleSettingsCloned);
        }

        public override LengthMeasurement CalcLength()
        {
            List<PointF> pixelPointsForCalc = new List<PointF>();
            // Built into a scratch list from _rect, so _ptsOutline is left alone and the rounded
            // corners play no part.
            ConstructOutlinePoints(_rect, pixelPointsForCalc);
            return LengthMeasurementHelper.CalcLengthForLines(pixelPointsForCalc, true, true);
        }

        public override double CalcArea()
        {
            List<PointF> pixelPointsForCalc = new List<PointF>();
            ConstructOutlinePoints(_rect, pixelPointsForCalc);
            return AreaMeasurementHelper.CalcAreaForPolygon(pixelPointsForCalc);
        }
                
        public override void UpdateRoundCornerPoints()
        {
            // Round corners are derived from the current _ptsOutline, so this must run after the
            // outline is rebuilt.
            _roundConersManager.UpdatePoints(_ptsOutline, _styleSettings.EffectSettings.RoundCorners, true);
        }

        protected void UpdateOutlinePoints()
        {
            // Recalculate the outline points with rect.
            ConstructOutlinePoints(_rect, _ptsOutline);

            // Update round conners.
            UpdateRoundCornerPoints();

            // Update other shape effect resource....
            UpdateShapeEffectResource(ShapeSettingsType.All);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            DrawContent(g, imageSpaceConverter, pts, _styleSettings);
        }
        
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, StyleSettings styleSettings)
        {
            if(pts == null || pts.Length <= 1)
            {
                return;
            }

            // Interior
            FillType fillType = styleSettings.FillSettings.FillType;
            switch (fillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    {
                        RectangleF r = UtilGraphic.CalcExtents(pts);
                        // The brush is sized to the bounding box of the view points so gradients
                        // span the polygon. It is disposed after use, and a null brush skips the
                        // fill.
                        using (Brush bsh = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            if (bsh != null)
                            {
                                g.FillPolygon(bsh, pts);
                            }
                        }
                    }
                    break;
                case FillType.Image:
                    FillImageContent(g, imageSpaceConverter, pts);
                    break;
                case FillType.CurrentImage:
                    FillCurrentImageContent(g, imageSpaceConverter, pts);
                    break;
                // Any other fill type leaves the interior unpainted; text and outline are still
                // drawn.
                default:
                    break;
            }

            // Text.
            DrawTextBlock(g, imageSpaceConverter, pts);

            // Outline.
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, styleSettings.LineSettings, pts);
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, IShapeBodyDrawer bodyDrawer)
        {
            // Note: won't draw interior usually.You need to draw it yourself manually by calling IShapeBodyDrawer's interface.
            using (new AutoClipRegionSetter(g, DrawHelper.CreatePolygonPath(pts)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }

            // Outline.
            ShapeHelper.DrawPolygon(g, imageSpaceConverter, bodyDrawer.LineSettings, pts);
        }

        protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (!IsNecessaryToDrawBlockText())
            {
                return;
            }

            if (pts == null || pts.Length <= 1)
            {
                return;
            }

            using (GraphicsPath path = new GraphicsPath())
            {
                // The caller's clip is saved and put back in finally, so it is restored even if
                // text drawing throws.
                Region preClipRegion = g.Clip;
                try
                {
                    path.AddPolygon(pts);
                    g.SetClip(path);

                    RectangleF r = UtilGraphic.CalcExtents(pts);
                    UpdateRectangleWithMargin(ref r, imageSpaceConverter);
                    // Intersecting the polygon clip with the margin-shrunk bounds keeps text both
                    // inside the shape and inside the margins.
                    g.SetClip(r, CombineMode.Intersect); // Clip more.

                    DrawBlockText(g, imageSpaceConverter, r);
                }
                finally
                {
                    g.Clip = preClipRegion;
                }
            }
        }

        private List<PointF> GetDrawingPoints(double zoomFactor)
        {
            List<PointF> ptsDraw = null;
            // Rounded points are used only when the shape has round corners and the zoom is
            // positive. A null converter gives zoom 0, which falls back to the sharp outline.
            if (HasRoundCorners && zoomFactor > 0)
            {
                ptsDraw = _roundConersManager.GetPoints(zoomFactor);
            }
            else
            {
                ptsDraw = _ptsOutline;
            }
            return ptsDraw;
        }

        protected virtual void ConstrainXStartPosition()
        {
            // NOTE: _xStartPosition is ratio related to width.
            // For rectangle & roundRectangle, _xStartPosition should be in [0, 0.5] range.
            // For Triangle, _xStartPosition should be in [0, 1] range.
            // Because you can change _xStartPosition dynamically, so give subclass a chance to constrain the value.
            if (_xStartPosition < 0)
            {
                _xStartPosition = 0;
            }
            // Example: 0.7 becomes 0.5 and -0.1 becomes 0.
            if (_xStartPosition > 0.5)
            {
                _xStartPosition = 0.5;
            }
        }

        /// <summary>
        /// The base version leaves pts unchanged; subclasses clear it and add their corners
        /// clockwise from the top.
        /// </summary>
        protected virtual void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            // NOTE: Treat r as 1:1 .
        }

        protected virtual PointF[] GetOutlinePointsInViewCoord(IImageSpaceConverter imageSpaceConverter)
        {
            double zoomFactor = (imageSpaceConverter == null ? 0 : imageSpaceConverter.ZoomFactor);
            List<PointF> ptsDraw = GetDrawingPoints(zoomFactor); // in doc coord.

            // ToArray copies the points, so the view conversion below does not change the
            // document-space list.
            PointF[] ptsReal = (ptsDraw == null ? null : ptsDraw.ToArray());
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, ptsReal); // in view coord.

            return ptsReal;
        }

        #region Shadow

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }
            if (IsBlurShadow)
            {
                // A blurred shadow is drawn by its own routine and does not use the outline points
                // passed in.
                DrawBlurContentShadow(g, imageSpaceConverter);
                return;
            }
            DrawSolidContentShadow(g, imageSpaceConverter, pts);
        }

        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            if (pts == null)
            {
                return;
            }
            Double xOffsetPixelsInViewCoord, yOffsetPixelsInViewCoord;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffsetPixelsInViewCoord, out yOffsetPixelsInViewCoord);

            // The clone is offset instead of pts, so the body drawn afterwards stays in place.
            PointF[] ptsClone = (PointF[])pts.Clone();
            UtilGraphic.TranslatePoints(ptsClone, (float)xOffsetPixelsInViewCoord, (float)yOffsetPixelsInViewCoord);

            StyleSettings styleSettingsCloned = UtilStyleSettings.CreateStyleSettingsForSolidShadow(this._styleSettings);
            // Uses the same fill, text and outline path as the body, only with shadow-derived
            // style settings.
            DrawContent(g, imageSpaceConverter, ptsClone, styleSettingsCloned);
        }

        #endregion
    }
}
