/*
 * Draws an oval callout whose pointer is a curve running from a point on the ellipse edge to the
 * tip, bent by a separate control point. The curve is cached as a list of interpolated points in
 * image coordinates. The property setters, SetTip, the translations and the flip rebuild it
 * through UpdateCurveInterpolationPoints; the CurvePoints setter replaces it directly. Each draw
 * copies the box and curve points, converts the copies to view coordinates, then paints shadow,
 * glow, body and curve in that order. Masks and solid shadows reuse the same body-plus-line
 * routine with derived style settings.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Brush = System.Drawing.Brush;
using Pen = System.Drawing.Pen;
using Graphics = System.Drawing.Graphics;

namespace valsaVia.Render
{
    /// <summary>
    /// Oval callout box whose pointer is a quadratic Bezier curve.
    /// </summary>
    public class ShapeCalloutBoxOvalCurve : ShapeCalloutBoxOval
    {
        /// <summary>
        /// Angle handed to CalcPointOnEllipse to place the curve's start on the ellipse inscribed
        /// in _rect; it is stored instead of a point, so the start follows the box when it moves or
        /// resizes.
        /// </summary>
        private double _basePointAngle;
        private QuadraticBezier _quadraticBezier;
        /// <summary>
        /// Control point in image coordinates, moved and flipped together with the tip; it starts
        /// at the origin until a caller sets it.
        /// </summary>
        private PointF _bezierCurveControlPoint;
        /// <summary>
        /// Cache of curve points in image coordinates. UpdateCurveInterpolationPoints replaces the
        /// whole list rather than editing it, and the draw paths convert an array copy, so the
        /// cache never holds view coordinates.
        /// </summary>
        protected List<PointF> _vBezierCurvePoints;

        /// <summary>
        /// No curve is computed here, so the point list stays empty until the tip, box, angle or
        /// control point is set.
        /// </summary>
        public ShapeCalloutBoxOvalCurve()
        {
            _type = ShapeType.CalloutOvalBoxCurve;
            _basePointAngle = 150;
            _bezierCurveControlPoint = new PointF(0, 0);
            _vBezierCurvePoints = new List<PointF>();
            _quadraticBezier = new QuadraticBezier();
        }

        /// <summary>
        /// Forwards with no body drawer, so the body is filled from this shape's own style
        /// settings.
        /// </summary>
        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShape(g, imageSpaceConverter, null);
        }

        protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            DrawShapeWithTransformation(g, imageSpaceConverter, null);
        }

        protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            // Copying into a local struct keeps the view-coordinate conversion from altering the
            // stored box; ToArray does the same for the cached curve points.
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            PointF[] curvePointsInViewCoord = _vBezierCurvePoints.ToArray();
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, curvePointsInViewCoord);

            // Shadow comes first so the glow, body and curve are painted over it.
            DrawContentShadow(g, imageSpaceConverter, r, curvePointsInViewCoord);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, curvePointsInViewCoord);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, curvePointsInViewCoord, bodyDrawer);
            }
        }

        protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
        {
            if (g == null || _rect == null)
            {
                return;
            }

            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            PointF[] curvePointsInViewCoord = _vBezierCurvePoints.ToArray();
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, curvePointsInViewCoord);

            // The center is converted separately because the box and curve are then re-expressed
            // relative to it in view space rather than left at absolute view positions.
            PointF centerInViewCoord = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref centerInViewCoord);

            UtilGraphic.RelateToPoint(ref r, centerInViewCoord);

            UtilGraphic.RelateToPoint(curvePointsInViewCoord, centerInViewCoord);

            DrawContentShadow(g, imageSpaceConverter, r, curvePointsInViewCoord);
            DrawContentGlow(g, imageSpaceConverter);
            if (bodyDrawer == null)
            {
                DrawContent(g, imageSpaceConverter, r, curvePointsInViewCoord);
            }
            else
            {
                DrawContent(g, imageSpaceConverter, r, curvePointsInViewCoord, bodyDrawer);
            }
        }

        public override object Clone()
        {
            // Each setter below rebuilds the curve, so only the rebuild after the control point is
            // set uses all copied values; the point list itself is regenerated rather than copied.
            ShapeCalloutBoxOvalCurve newShape = new ShapeCalloutBoxOvalCurve();
            newShape.SetBox(_rect);
            newShape.SetTip(_ptTip);
            newShape.BasePointAngle = _basePointAngle;
            newShape.BezierControlPoint = _bezierCurveControlPoint;
            newShape.CopyCommonDataFrom(this);
            return newShape;
        }

         public override IShape CloneWithoutEffectResources()
        {
            // Same sequence as Clone, but common data is copied without effect resources.
            ShapeCalloutBoxOvalCurve newShape = new ShapeCalloutBoxOvalCurve();
            newShape.SetBox(_rect);
            newShape.SetTip(_ptTip);
            newShape.BasePointAngle = _basePointAngle;
            newShape.BezierControlPoint = _bezierCurveControlPoint;
            newShape.CopyCommonDataWithoutEffectFrom(this);
            return newShape;
        }

        /// <summary>
        /// Box, tip and control point move by the same delta and the base angle is unchanged, so
        /// the rebuilt curve is the old one shifted: a delta of (10, 5) moves a box corner from
        /// (100, 50) to (110, 55).
        /// </summary>
        public override void TranslateShape(float xDelta, float yDelta)
        {
            _rect.X += xDelta;
            _rect.Y += yDelta;
            UtilGraphic.TranslatePoint(ref _ptTip, xDelta, yDelta);
            UtilGraphic.TranslatePoint(ref _bezierCurveControlPoint, xDelta, yDelta);

            UpdateCurveInterpolationPoints();
        }

        public override void TranslateMainBody(double xDelta, double yDelta)
        {
            // Once the body has moved, the curve is rebuilt so its start stays on the moved
            // ellipse edge.
            base.TranslateMainBody(xDelta, yDelta);
            UpdateCurveInterpolationPoints();
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Only the body and curve are drawn, with style settings derived for the mask type; no
            // shadow or glow is part of the mask.
            CalculateActualCornerRadius(imageSpaceConverter);
            RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
            PointF[] curvePointsInViewCoord = _vBezierCurvePoints.ToArray();
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, curvePointsInViewCoord);
            StyleSettings maskEffectStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, r, curvePointsInViewCoord, maskEffectStyleSettings);
        }

        public override void FlipShape(FlipResult flip)
        {
            PointF ptCenter = this.Center;
            PointF ptTip = _ptTip;
            // Tip and control point are mirrored about the current center, and the base angle is
            // flipped, so the curve's start mirrors along with them.
            UtilFlip.FlipPoint(this.Center, ref ptTip, flip);
            SetTip(ptTip);

            PointF bezierControlPoint = _bezierCurveControlPoint;
            UtilFlip.FlipPoint(this.Center, ref bezierControlPoint, flip);
            BezierControlPoint = bezierControlPoint;
            BasePointAngle = UtilFlip.FlipAngle2(_basePointAngle, flip);

            // Geometry changes go through the setters, which rebuild the curve, before the
            // style-dependent effect resources are refreshed.
            UpdateShapeEffectResource(ShapeSettingsType.StyleSettings);
        }

        public override PointF Tip
        {
            set
            {
                _ptTip = value;
                UpdateCurveInterpolationPoints();
            }
        }

        public override RectangleF BodyBox
        {
            set
            {
                // Assigning the box moves the base point too, so the curve is rebuilt right away.
                _rect = value;
                UpdateCurveInterpolationPoints();
            }
        }

        public override void SetTip(PointF ptTip)
        {
            _ptTip = ptTip;
            UpdateCurveInterpolationPoints();
        }

        /// <summary>
        /// Does nothing here; this shape's pointer geometry comes from
        /// UpdateCurveInterpolationPoints.
        /// </summary>
        protected override void UpdateTipTriangle()
        {
        }

        public double BasePointAngle
        {
            get
            {
                return _basePointAngle;
            }

            set
            {
                _basePointAngle = value;
                UpdateCurveInterpolationPoints();
            }
        }

        public PointF BezierControlPoint
        {
            get
            {
                return _bezierCurveControlPoint;
            }

            set
            {
                _bezierCurveControlPoint = value;
                UpdateCurveInterpolationPoints();
            }
        }

        public List<PointF> CurvePoints
        {
            get
            {
                return _vBezierCurvePoints;
            }
            // Replaces the cache without recomputing; the next change to the tip, box, angle or
            // control point overwrites it.
            set
            {
                _vBezierCurvePoints = value;
            }
        }

        public PointF GetBasePointPhysicalPosition()
        {
            // The base point is recomputed from the current box on each call rather than stored.
            return UtilGraphic.CalcPointOnEllipse(_rect, _basePointAngle);
        }

        public void UpdateCurveInterpolationPoints()
        {
            PointF ptBasePoint = GetBasePointPhysicalPosition();
            // Base point, tip and control point are passed to the Bezier helper, and its result
            // becomes the new cache.
            _vBezierCurvePoints = _quadraticBezier.CalcInterpolationPoints(ptBasePoint, _ptTip, _bezierCurveControlPoint);
        }

        public void SetCalloutBoxOvalCurveData(PointF ptTip, double basePointAngle, PointF bezierCurveControlPoint)
        {
            // Each of the three setters rebuilds the curve; only the last rebuild sees all three
            // new values. Effect resources are refreshed afterwards.
            SetTip(ptTip);
            BasePointAngle = basePointAngle;
            BezierControlPoint = bezierCurveControlPoint;
            UpdateShapeEffectResource(ShapeSettingsType.StyleSettings);
        }

        #region Draw Content

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF[] ptsCurve)
        {
            DrawContent(g, imageSpaceConverter, r, ptsCurve, _styleSettings);
        }

        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF[] ptsCurve, StyleSettings styleSettings)
        {
            DrawBody(g, imageSpaceConverter, r, styleSettings);
            DrawLine(g, imageSpaceConverter, ptsCurve, styleSettings.LineSettings);
        }

        /// <summary>
        /// Variant used when an external drawer paints the body. Its line settings are used for
        /// both the oval outline and the curve.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF[] ptsCurve, IShapeBodyDrawer bodyDrawer)
        {
            // draw main body
            using (new AutoClipRegionSetter(g, DrawHelper.CreateEllipsePath(r)))
            {
                bodyDrawer.DrawBody(g, imageSpaceConverter);
            }
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, bodyDrawer.LineSettings, r);
            DrawLine(g, imageSpaceConverter, ptsCurve, bodyDrawer.LineSettings);
        }

        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
        {
            DrawBody(g, imageSpaceConverter, r, _styleSettings);
        }

        private void DrawBody(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
        {
            // Fill types without a case here leave the interior unfilled, but text and outline are
            // still drawn.
            switch (styleSettings.FillSettings.FillType)
            {
                case FillType.Color:
                case FillType.Gradient:
                    {
                        using (Brush brush = DrawHelper.CreateBrush(styleSettings.FillSettings, r))
                        {
                            // CreateBrush may return null; the ellipse is then not filled.
                            if (brush != null)
                            {
                                g.FillEllipse(brush, r);
                            }
                        }
                    }
                    break;

                case FillType.Image:
                    {
                        FillImageContent(g, imageSpaceConverter, r, null);
                    }
                    break;

                // project images
                case FillType.CurrentImage:
                    {
                        FillCurrentImageContent(g, imageSpaceConverter, null, r);
                    }
                    break;
            }

            // Text is laid out against the ellipse path, which is disposed once the text block is
            // drawn.
            using (System.Drawing.Drawing2D.GraphicsPath path = DrawHelper.CreateEllipsePath(r))
            {
                DrawTextBlock(g, imageSpaceConverter, r, path);
            }

            // The outline is drawn last so it sits on top of the fill and text.
            ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, styleSettings.LineSettings, r);
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            DrawLine(g, imageSpaceConverter, pts, _styleSettings.LineSettings);          
        }

        private void DrawLine(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, OutlineSettings lineSettings)
        {
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, pts, lineSettings);
        }


        #region Draw Shadow

        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF[] pts)
        {
            // When no shadow is needed, nothing is drawn; blur shadows do not use the box or curve
            // points passed in.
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
                DrawSolidContentShadow(g, imageSpaceConverter, r, pts);
            }
        }

        protected virtual void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, PointF[] pts)
        {
            // The points are cloned because TranslatePoints shifts the array it is given, and the
            // caller still draws the real curve from the original array.
            PointF[] shadowPts = (pts == null) ? null : (PointF[])pts.Clone();

            CalculateActualCornerRadius(imageSpaceConverter);

            double xDelta, yDelta;
            // The offset is computed in view coordinates to match the box and points, which are
            // already converted.
            CalcShadowOffsetInViewCooord(imageSpaceConverter,out xDelta, out yDelta);

            // The box is a local copy, so Offset moves only the shadow: an offset of (4, 4) draws
            // a box at (100, 50) as a shadow at (104, 54).
            r.Offset((float)xDelta, (float)yDelta);
            UtilGraphic.TranslatePoints(shadowPts, (float)xDelta, (float)yDelta);
            StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            // The shadow is drawn with the same body and curve routine as the shape, using style
            // settings derived for a solid shadow.
            DrawContent(g, imageSpaceConverter, r, shadowPts, styleSettings);
        }

        #endregion

        #endregion

    }
}
