/*
 * Provides drawing for line shapes whose visible path is a list of interpolation points computed
 * by a subclass. Each Graphics draw override first refreshes the cached points through
 * UpdateInterpolationPoints, then draws shadow, glow and the line in that order, or a subset of
 * them. The transformation variants draw a copy of the points made relative to the shape's centre
 * in view coordinates, leaving the cache unchanged. Mask drawing and length measurement build
 * fresh points through ConstructInterpolationPoints instead of using the cache.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Render
{
	public abstract class ShapeCurve : ShapeLine
	{
		/// <summary>
		/// This cache is rewritten before every draw. The draw methods below skip drawing when a
		/// subclass leaves it null.
		/// </summary>
		protected List<PointF> _interpolationPoints;

		public abstract void UpdateInterpolationPoints(IImageSpaceConverter imageSpaceConverter);

		public abstract List<PointF> ConstructInterpolationPoints(IImageSpaceConverter imageSpaceConverter);

		public List<PointF> InterpolationPoints
		{
			set
			{
				_interpolationPoints = value;
			}
			get
			{
				return _interpolationPoints;
			}
		}

		public ShapeCurve()
		{
			_interpolationPoints = new List<PointF>();
		}

		/// <summary>
		/// The base version returns null for both outputs; ShapeCardinalSpline overrides it to
		/// supply points and their mappings.
		/// </summary>
		public virtual void CalcInterpolationPoints(out List<PointF> vInterpolationPoints, out Dictionary<int, int> vPointMappings)
		{
			vInterpolationPoints = null;
			vPointMappings = null;
		}

		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			// Points are refreshed before the null check on g, so the cache is updated even when
			// nothing is drawn.
			this.UpdateInterpolationPoints(imageSpaceConverter);

			if (g == null || _interpolationPoints == null)
			{
				return;
			}

			// Shadow is drawn first, then glow, then the line, so the line is painted last and
			// ends up over the other two.
			DrawContentShadow(g, imageSpaceConverter, _interpolationPoints);
			DrawContentGlow(g, imageSpaceConverter);
			DrawContent(g, imageSpaceConverter, _interpolationPoints);
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			this.UpdateInterpolationPoints(imageSpaceConverter);

			if (g == null || _interpolationPoints == null)
			{
				return;
			}

			// The work is done on a copy so the cache keeps its view positions. RelateToPoint then
			// makes the copy relative to the centre, which is converted to view coordinates first
			// to match the points.
			List<PointF> vInterpolationPoints = new List<PointF>();
			UtilCollections.CopyArray(_interpolationPoints, vInterpolationPoints);

			PointF ptCenter = this.Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

			UtilGraphic.RelateToPoint(vInterpolationPoints, ptCenter);

			DrawContentShadow(g, imageSpaceConverter, vInterpolationPoints);
			DrawContentGlow(g, imageSpaceConverter);
			DrawContent(g, imageSpaceConverter, vInterpolationPoints);
		}

        protected override void DrawShapeWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            // Unlike the other draw paths, a null Graphics returns here before the points are
            // refreshed.
            if (g == null)
            {
                return;
            }

            this.UpdateInterpolationPoints(imageSpaceConverter);

            if ( _interpolationPoints != null )
            {
                // Only the line layer chosen by indexFromBottom is drawn, with no shadow or glow.
                DrawContentWithLineStyleIndex( g, imageSpaceConverter, _interpolationPoints.ToArray(), indexFromBottom);
            }
        }

        protected override void DrawShapeWithStyleLayerInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, int indexFromBottom)
        {
            this.UpdateInterpolationPoints(imageSpaceConverter);

            if (g == null || _interpolationPoints == null)
            {
                return;
            }

            List<PointF> vInterpolationPoints = new List<PointF>();
            UtilCollections.CopyArray(_interpolationPoints, vInterpolationPoints);

            PointF ptCenter = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            UtilGraphic.RelateToPoint(vInterpolationPoints, ptCenter);

            DrawContentWithLineStyleIndex(g, imageSpaceConverter, vInterpolationPoints.ToArray(), indexFromBottom);
        }

        protected override void DrawShapeShadowAndGlow(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.UpdateInterpolationPoints(imageSpaceConverter);

            if (g == null || _interpolationPoints == null)
            {
                return;
            }

            DrawContentShadow(g, imageSpaceConverter, _interpolationPoints);
            DrawContentGlow(g, imageSpaceConverter);
        }

        protected override void DrawShapeShadowAndGlowInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
        {
            this.UpdateInterpolationPoints(imageSpaceConverter);

            if (g == null || _interpolationPoints == null)
            {
                return;
            }

            List<PointF> vInterpolationPoints = new List<PointF>();
            UtilCollections.CopyArray(_interpolationPoints, vInterpolationPoints);

            PointF ptCenter = this.Center;
            CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref ptCenter);

            UtilGraphic.RelateToPoint(vInterpolationPoints, ptCenter);

            DrawContentShadow(g, imageSpaceConverter, vInterpolationPoints);
            DrawContentGlow(g, imageSpaceConverter);
        }

        public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
        {
            // Builds fresh points instead of using the cache, and draws them with style settings
            // derived from this shape's settings for the requested mask type.
            List<PointF> vInterpolationPoints = this.ConstructInterpolationPoints(imageSpaceConverter);
            StyleSettings vStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
            DrawContent(g, imageSpaceConverter, vInterpolationPoints, vStyleSettings);
        }

		public override LengthMeasurement CalcLength()
		{
			// Measures fresh points built with a null converter rather than the cached,
			// view-converted list.
			return LengthMeasurementHelper.CalcLengthForLines(ConstructInterpolationPoints(null), false, false);
		}

		private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, List<PointF> pts)
		{
		    DrawContent(g, imageSpaceConverter, pts, _styleSettings);
		}

        /// <summary>
        /// Every line drawing in this class ends here, including shadow and mask drawing, using the
        /// given style's line settings; a null list draws nothing.
        /// </summary>
        private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, List<PointF> pts, StyleSettings styleSettings)
        {
            if (pts == null)
            {
                return;
            }

            PointF[] ptsPhysical = pts.ToArray();
            ShapeHelper.DrawLineWithStyle(g, imageSpaceConverter, ptsPhysical, styleSettings.LineSettings);
        }

        /// <summary>
        /// Returns early when IsNecessaryToDrawShadow is false. Blurred shadows are drawn without
        /// the point list, while solid shadows offset a copy of it.
        /// </summary>
        private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, List<PointF> pts)
        {
            if (!IsNecessaryToDrawShadow())
            {
                return;
            }

            if (this.IsBlurShadow)
            {
                DrawBlurContentShadow(g, imageSpaceConverter);
            }
            else
            {
                DrawSolidContentShadow(g, imageSpaceConverter, pts);
            }
        }

        /// <summary>
        /// The offset is computed in view coordinates to match the points, which are copied and
        /// shifted so the passed list stays unchanged. An offset of (3, 4) adds 3 to every X and 4
        /// to every Y.
        /// </summary>
        private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, List<PointF> pts)
        {
            double xOffset;
            double yOffset;
            CalcShadowOffsetInViewCooord(imageSpaceConverter, out xOffset, out yOffset);

            List<PointF> shadowPts = new List<PointF>();
            UtilCollections.CopyArray(pts, shadowPts);
            UtilGraphic.TranslatePoints(shadowPts, (float)xOffset, (float)yOffset);

            // The shadow is drawn with style settings derived from this shape's settings for a
            // solid shadow.
            StyleSettings vStyleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
            DrawContent(g, imageSpaceConverter, shadowPts, vStyleSettings);
        }
	}
}
