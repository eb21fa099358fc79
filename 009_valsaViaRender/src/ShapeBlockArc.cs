/*
 * Draws a block arc: a band between an outer elliptical arc bounded by the shape rectangle and an
 * inner arc on that rectangle scaled by the inner arc size factor, or a pie wedge when the factor
 * is zero. Three fields hold the start angle, sweep and factor, and every property setter clamps
 * its value. SetBlockArcData and FlipShape change them and then refresh the effect resources. Each
 * drawing entry point converts the stored rectangle to view coordinates and draws shadow, glow and
 * the content, in that order. The content is either a styled fill with text and outline, or a body
 * drawer clipped to the arc with an outline. ConstructBlockArcPath builds the GraphicsPath used
 * for fill, clipping and outline, and ConstructBlockArcPathPoints builds the point list used when
 * the line style needs a flattened outline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Curve;

namespace valsaVia.Render
{
    public class ShapeBlockArc : ShapeRectangle
    {
        /// <summary>
        /// Start angle in degrees, as passed to GraphicsPath.AddArc. The StartAngle setter clamps
        /// it with UtilValueRange.ClampAngle, but this initializer and FlipShape write the field
        /// directly and skip that clamp.
        /// </summary>
        protected double    _angleStart         = Constants.DefaultBlockArcStartAngle;
        /// <summary>
        /// Sweep in degrees, kept positive by the SweepAngle setter. The inner arc is drawn with
        /// its negation so that the outline runs back toward the start.
        /// </summary>
        protected double    _angleSweep         = Constants.DefaultBlockArcSweepAngle;
        /// <summary>
        /// Ratio of the inner arc's rectangle to the outer one, clamped to 0..1 by its setter. At 0
        /// the shape becomes a wedge to the rectangle's center instead of a band.
        /// </summary>
        protected double    _innerArcSizeFactor = Constants.DefaultInnerArcSizeFactor;

        public ShapeBlockArc()
        {
            _type = ShapeType.BlockArc;
        }
        /// <summary>
        /// Copies the three values through the property setters, so they are clamped. A null
        /// argument is ignored. Unlike SetBlockArcData, this does not refresh effect resources
        /// itself.
        /// </summary>
        public void UpdateShapeData(BlockArcData data)
        {
            if (data != null)
            {
                StartAngle = data.StartAngle;
                SweepAngle = data.SweepAngle;
                InnerArcSizeFactor = data.InnerArcSizeFactor;
            }
        }

        /// <summary>
        /// Writes the current, already clamped values into the caller's object. A null argument is
        /// ignored.
        /// </summary>
        public void GetShapeData(BlockArcData data)
        {
            if (data != null)
            {
                data.StartAngle = StartAngle;
                data.SweepAngle = SweepAngle;
                data.InnerArcSizeFactor = InnerArcSizeFactor;
            }
        }

        //only support counter clockwise
        public void SetBlockArcData(double startAngle,double sweepAngle, double innerArcSizeFactor)
        {
            // Each setter clamps its value, and all three are set before UpdateShapeEffectResource
            // runs, so the refresh sees the final geometry.
            this.StartAngle = startAngle;
            this.SweepAngle = sweepAngle;
            this.InnerArcSizeFactor = innerArcSizeFactor;
            UpdateShapeEffectResource();
        }

        /// <summary>
        /// Only the start angle changes and the sweep is kept. Mirroring on one axis reverses the
        /// arc's direction of travel, so for FlipX and FlipY the mirrored old end angle becomes the
        /// new start and the same sweep covers the mirrored span. FlipXY mirrors the old start
        /// instead. Any other FlipResult leaves the shape unchanged and does not refresh resources.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            // This sum is not normalized and can exceed 360. For example, start 330 and sweep 60
            // give 390, which is passed to the flip helpers as it is.
            double angleEnd = _angleStart+_angleSweep;

            switch (flip)
            {
                case FlipResult.FlipX:
                    _angleStart = UtilFlip.HorizontalFlipAngle(angleEnd);
                    UpdateShapeEffectResource();
                    break;
                case FlipResult.FlipY:
                    _angleStart = UtilFlip.VerticalFlipAngle(angleEnd);
                    UpdateShapeEffectResource();
                    break;
                case FlipResult.FlipXY:
                    _angleStart = UtilFlip.XYFlipAngle(_angleStart);
                    UpdateShapeEffectResource();
                    break;
            }
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g,imageSpaceConverter,null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter,null);
        }

        /// <summary>
        /// Nothing is drawn without a Graphics. The layers are painted shadow first, then glow,
        /// then content, so each later layer covers the earlier ones.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            // A copy is made because ConvertRectangle2ViewCoord rewrites its argument by ref, and
            // _rect must stay in image coordinates.
            RectangleF rangleRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);

            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rangleRect);

            DrawContentShadow(g, imageSpaceConverter, rangleRect);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter,rangleRect);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rangleRect, bodyDrawer);
            }
        }

        /// <summary>
        /// Same layering as DrawShape, except that the view rectangle is re-expressed relative to
        /// the shape's center in view space, so the arc is built around the origin of g's
        /// coordinate system.
        /// </summary>
        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF rangleRect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rangleRect);

            // The center is converted with the same converter as the rectangle, so both are in
            // view units before RelateToPoint combines them.
            PointF center = Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
            UtilGraphic.RelateToPoint(ref rangleRect, center); 

            DrawContentShadow(g, imageSpaceConverter, rangleRect);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, rangleRect);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, rangleRect, bodyDrawer);
            }
        }

        /// <summary>
        /// Returns null when r has neither a positive width nor a positive height. Any other result
        /// is a new path that the caller must dispose.
        /// </summary>
        public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
        {
            return ConstructBlockArcPath(r, _angleStart, _angleSweep, _innerArcSizeFactor);
        }

        /// <summary>
        /// The mask is drawn through the styled DrawContent, so fill, text and outline all use the
        /// style derived for the mask type.
        /// </summary>
        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            StyleSettings styleSettingsToUse = UtilStyleSettings.CreateStyleSettingsForShapeEffect ( _styleSettings, maskType );

            RectangleF rangleRect = _rect;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rangleRect);
            DrawContent(g, imageSpaceConverter, rangleRect,styleSettingsToUse);
        }

        /// <summary>
        /// Geometry is set through the property setters. The values are already clamped, so they
        /// arrive unchanged. Common shape data is copied afterwards.
        /// </summary>
        public override object Clone()
        {
            ShapeBlockArc shapeBlockArc       = new ShapeBlockArc();

            shapeBlockArc.SetData(_rect);
            shapeBlockArc.StartAngle = _angleStart;
            shapeBlockArc.SweepAngle    = _angleSweep;
            shapeBlockArc.InnerArcSizeFactor = _innerArcSizeFactor;

            shapeBlockArc.CopyCommonDataFrom(this);

            return shapeBlockArc;
        }

        /// <summary>
        /// Same copy as Clone, but the common data is taken with CopyCommonDataWithoutEffectFrom.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeBlockArc shapeBlockArc = new ShapeBlockArc();

            shapeBlockArc.SetData(_rect);
            shapeBlockArc.StartAngle = _angleStart;
            shapeBlockArc.SweepAngle = _angleSweep;
            shapeBlockArc.InnerArcSizeFactor = _innerArcSizeFactor;

            shapeBlockArc.CopyCommonDataWithoutEffectFrom(this);

            return shapeBlockArc;
        }

        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter,RectangleF r)
        {
            DrawContent(g, imageSpaceConverter, r, _styleSettings);
        }

        /// <summary>
        /// Builds the arc path, fills it according to the fill type, then draws the text block and
        /// the outline over the fill. A null path, which occurs when r has no positive width or
        /// height, draws nothing at all.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            using (GraphicsPath path = ConstructBlockArcPath(r, _angleStart, _angleSweep, _innerArcSizeFactor))
            {
                if (path == null)
                {
                    return;
                }

                switch (styleSettings.FillSettings.FillType)
                {
                    // Solid and gradient fills are painted with a brush; a null brush skips the
                    // fill and the text and outline are still drawn.
                    case FillType.Color:
                    case FillType.Gradient:
                        using (Brush br = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            if (br != null)
                            {
                                g.FillPath(br, path);
                            }
                        }
                        break;
                    case FillType.Image:
                        FillImageContent(g, imageSpaceConverter, path, r);
                        break;
                    case FillType.CurrentImage:
                        FillCurrentImageContent(g, imageSpaceConverter, path, r);
                        break;
                    // Debug.Assert only fires in debug builds. In a release build an unlisted fill
                    // type skips the fill, and text and outline are still drawn.
                    default:
                        System.Diagnostics.Debug.Assert(false);
                        break;
                }

                DrawTextBlock(g, imageSpaceConverter, r, path);

                // The point list is null unless the line style needs a flattened path, and
                // DrawPathWithStyle receives it either way.
                List<PointF> pts = ConstructOutlinePathPoints(r, styleSettings.LineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, path, pts, true);
            }
        }

        /// <summary>
        /// Skipped when r has neither a positive width nor a positive height, which also guarantees
        /// that ConstructBlockArcPath returns a path here. The body is drawn inside a clip set to
        /// the arc, and then the outline is drawn with the body drawer's own line settings.
        /// </summary>
        protected virtual void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, IShapeBodyDrawer bodyDrawer)
        {
            if (bodyDrawer != null && (r.Width > 0 || r.Height > 0))
            {
                using (new AutoClipRegionSetter(g, ConstructBlockArcPath(r, _angleStart, _angleSweep, _innerArcSizeFactor)))
                {
                    bodyDrawer.DrawBody(g, imageSpaceConverter);
                }

                // A second path is built for the outline, because the first was handed to the clip
                // setter.
                using (GraphicsPath path = ConstructBlockArcPath(r, _angleStart, _angleSweep, _innerArcSizeFactor))
                {
                    List<PointF> pts = ConstructOutlinePathPoints(r, bodyDrawer.LineSettings);
                    ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, path, pts, true);
                }
            }
        }

        protected virtual void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox)
        {
            DrawBorder(g, imageSpaceConverter, rBox, _styleSettings.LineSettings);
        }

        /// <summary>
        /// Outline only: no fill and no text block.
        /// </summary>
        protected virtual void DrawBorder(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, OutlineSettings lineSettings)
        {
            using (GraphicsPath path = ConstructBlockArcPath(rBox, _angleStart, _angleSweep, _innerArcSizeFactor))
            {
                List<PointF> pts = ConstructOutlinePathPoints(rBox, lineSettings);
                ShapeHelper.DrawPathWithStyle(g, imageSpaceConverter, lineSettings, path, pts, true);
            }
        }

        /// <summary>
        /// A blur shadow is drawn by the shared base routine, which does not take the rectangle. A
        /// solid shadow redraws the content at an offset.
        /// </summary>
        protected virtual void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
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
                DrawSolidContentShadow(g, imageSpaceConverter,r);
            }
        }

        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            double offsetX, offsetY;
             CalcShadowOffsetInViewCooord(imageSpaceConverter,out offsetX, out offsetY);
            // r is a copy of the caller's struct, so the offset does not move the content drawn
            // afterwards. For example, an offset of (5, 3) moves a rectangle at (10, 10) to (15,
            // 13).
            r.Offset((float)offsetX, (float)offsetY);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow ( _styleSettings );
            DrawContent(g, imageSpaceConverter,r, styleSettings);
        }

        /// <summary>
        /// Returns null when the outline style can be drawn from the GraphicsPath directly, so the
        /// interpolated points are only built when needed.
        /// </summary>
        protected override List<PointF> ConstructOutlinePathPoints(RectangleF r, OutlineSettings settings)
        {
            if ( !LineStyleHelper.NeedFlattenGraphicsPath (settings) )
            {
                return null;
            }

            return  ConstructBlockArcPathPoints(r, _angleStart, _angleSweep, _innerArcSizeFactor);
        }

        #region properties
        public double StartAngle
        {
            get { return _angleStart; }
            set
            {
                _angleStart = value;
                // The value is clamped in place after it is stored.
                UtilValueRange.ClampAngle(ref _angleStart);
            }
        }

        public double SweepAngle
        {
            get { return _angleSweep; }
            // ClampToPositiveDegree keeps the sweep positive, the direction the path construction
            // expects.
            set { _angleSweep = UtilValueRange.ClampToPositiveDegree(value); }
        }

        public double InnerArcSizeFactor
        {
            get { return _innerArcSizeFactor; }
            set 
            { 
                _innerArcSizeFactor = value;
                // For example, 1.5 becomes 1 and -0.2 becomes 0, and 0 turns the band into a
                // wedge.
                UtilValueRange.ClampDouble(ref _innerArcSizeFactor, 0, 1);
            }
        }

        public RectangleF InnerArcBox
        {
            get
            {
                // BodyBox is scaled by the same factor that ConstructInnerArc applies to the
                // drawing rectangle.
                return UtilGraphic.ScaleRectangle(BodyBox, _innerArcSizeFactor); 
            }
        }
        #endregion

        #region static methods
        /// <summary>
        /// There are three cases. With no positive width or height, it returns null. With one
        /// dimension zero, the shape is a line and the path is the degenerate rectangle. Otherwise
        /// it adds the outer arc, then either a line to the center (factor 0) or the inner arc run
        /// backwards, and CloseFigure joins the last point back to the outer start. For example,
        /// with start 0, sweep 90 and factor 0.5, the inner arc runs from 90 back to 0 on the
        /// half-size rectangle.
        /// </summary>
        public static GraphicsPath ConstructBlockArcPath(RectangleF r, double angleStart, double angleSweep, double innerArcSizeFactor)
        {
            GraphicsPath path = new GraphicsPath();

            if (r.Width <= 0 && r.Height <= 0)
            {
                return null;
            }

            //one dimension is zero, means it is a straight line
            if (r.Width <= 0 || r.Height <= 0)
            {
                path.AddRectangle(r);
                return path;
            }

            path.AddArc(r, (float)angleStart, (float)angleSweep);

            PointF ptBoxCenter, ptStart, ptEnd;
            if (innerArcSizeFactor <= 0)
            {
                ptBoxCenter = UtilGraphic.CalcRectangleFCenter(r);
                UtilGraphic.CalcArcEndPoints ( r, angleStart, angleSweep, out ptStart, out ptEnd) ;
                // The closing segment from the center back to the outer start point is added by
                // CloseFigure.
                path.AddLine(ptEnd, ptBoxCenter);
            }
            else
            {
                RectangleF rInnerArc;

                ConstructInnerArc(r, angleStart, angleSweep, innerArcSizeFactor, out rInnerArc, out ptStart, out ptEnd);

                //clockwise
                double angleInnerStart = UtilValue.NormalizeRotation(angleStart + angleSweep);
                // The negative sweep runs the inner arc from the end angle back to the start
                // angle, so the band's two edges are joined without crossing.
                path.AddArc(rInnerArc, (float)(angleInnerStart), (float)(-angleSweep));
            }

            path.CloseFigure();

            return path;
        }

        /// <summary>
        /// Mirrors ConstructBlockArcPath as a point list. Degenerate rectangles, including ones
        /// with no positive width or height, give a two-point diagonal instead of null. Otherwise
        /// the interpolated outer arc is followed by the center or by the reversed inner arc. The
        /// first point is not repeated at the end.
        /// </summary>
        public static List<PointF> ConstructBlockArcPathPoints(RectangleF r, double angleStart, double angleSweep, double innerArcSizeFactor)
        {
            List<PointF> pts;

            if (r.Width <= 0 || r.Height <= 0)
            {
                pts = new List<PointF>();
                pts.Add(new PointF(r.X, r.Y));
                pts.Add(new PointF(r.Right, r.Bottom));
                return pts;
            }

            pts = InterpolationArc.GetPoints(r, angleStart, angleSweep);

            if (innerArcSizeFactor <= 0)
            {
                PointF ptBoxCenter = UtilGraphic.CalcRectangleFCenter(r);
                pts.Add(ptBoxCenter);
            }
            else
            {
                RectangleF rInnerArc;
                PointF ptInnerArcStart, ptInnerArcEnd;
                ConstructInnerArc(r, angleStart, angleSweep, innerArcSizeFactor, out rInnerArc, out ptInnerArcStart, out ptInnerArcEnd);
                List<PointF> packPts = InterpolationArc.GetPoints(rInnerArc, angleStart, angleSweep);

                // Reversing makes the inner points run from the end angle back to the start,
                // matching the path built by ConstructBlockArcPath.
                packPts.Reverse();
                pts.AddRange(packPts);
            }

            return pts;
        }

        static private void ConstructInnerArc(RectangleF r, double angleStart, double angleSweep, double innerArcSizeFactor, out RectangleF rInnerArc, out PointF ptStart, out PointF ptEnd)
        {
            // The inner rectangle comes from UtilGraphic.ScaleRectangle applied to r, and its end
            // points are computed with the same start and sweep as the outer arc.
            rInnerArc = UtilGraphic.ScaleRectangle(r, innerArcSizeFactor);
            UtilGraphic.CalcArcEndPoints(rInnerArc, angleStart, angleSweep, out ptStart, out ptEnd);
        }

        #endregion
    }
}
