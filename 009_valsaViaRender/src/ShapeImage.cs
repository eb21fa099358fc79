/*
 * Draws a rectangle shape whose content is the shape-fill image from the resource manager, scaled
 * into the body rectangle with the fill alpha and framed by a border from the line settings. Both
 * draw paths convert _rect to view coordinates, then draw shadow, glow and content in that order
 * so the image sits on top. Mask drawing uses style settings derived for the requested mask type.
 * The size can be set from the image's pixel size.
 */
using System.Drawing;

using valsaVia.Curve;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapeImage : ShapeRectangle
	{
		public ShapeImage()
		{
			_type = ShapeType.Picture;
		}

		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null || _rect == null) {
				return;
			}
			RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
			// Line thickness is multiplied by the zoom factor when a converter is given, and used
			// unscaled otherwise.
			float lineWidth = imageSpaceConverter != null ? (float)(_styleSettings.LineSettings.Thickness * imageSpaceConverter.ZoomFactor) : (float)_styleSettings.LineSettings.Thickness;
			DrawContentShadow(g, imageSpaceConverter, r);
			DrawContentGlow(g, imageSpaceConverter);
			DrawContent(g, imageSpaceConverter, r, lineWidth);
		}

		/// <summary>
		/// Differs from DrawShape only in that the view rectangle is adjusted by
		/// UtilGraphic.RelateToPoint against the shape center converted to view coordinates.
		/// </summary>
		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			Image image = _resManager.GetImage(ImageResourceType.ShapeFill);
			if (g == null || _rect == null) {
				return;
			}
			RectangleF r = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
			float lineWidth = imageSpaceConverter != null ? (float)(_styleSettings.LineSettings.Thickness * imageSpaceConverter.ZoomFactor) : (float)_styleSettings.LineSettings.Thickness;
			PointF center = this.Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);
			UtilGraphic.RelateToPoint(ref r, center);
			DrawContentShadow(g, imageSpaceConverter, r);
			DrawContentGlow(g, imageSpaceConverter);
			DrawContent(g, imageSpaceConverter, r, lineWidth);
		}

		public override object Clone()
		{
			// The copy gets the same rectangle through SetData before the common style data is
			// copied.
			ShapeImage image = new ShapeImage();
			image.SetData(_rect);
			image.CopyCommonDataFrom(this);
			return image;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeImage s = new ShapeImage();
			s.SetData(_rect);
			s.CopyCommonDataWithoutEffectFrom(this);
			return s;
		}

		public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
		{
			StyleSettings effectStyleSettings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);
			// For the body mask, border thickness is set to zero when no border needs drawing, so
			// the outline adds no thickness to the mask.
			if (maskType == ShapeMaskType.ShapeBody && !ShapeHelper.IsNecessaryToDrawBorder(_styleSettings.LineSettings)) {
				effectStyleSettings.LineSettings.Thickness = 0;
			}
			RectangleF r = _rect;
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);
			DrawContent(g, imageSpaceConverter, r, effectStyleSettings);
		}

		#region methods
		/// <summary>
		/// Moves the top-left corner and keeps the current width and height.
		/// </summary>
		public void SetOrgiginPosition(float x, float y)
		{
			_rect.X = x;
			_rect.Y = y;
		}

		public void UpdateSizeWithImage()
		{
			// Sets the size to the image's pixel dimensions. With no image loaded, the size is
			// left unchanged.
			Image image = _resManager.GetImage(ImageResourceType.ShapeFill);
			if (image != null) {
				_rect.Width = image.Width;
				_rect.Height = image.Height;
			}
		}

		public void UpdateSizeWithImage(double scaleFactor)
		{
			// A zero or negative factor is ignored. Otherwise, for example, a 200x100 image with
			// factor 0.5 gives a 100x50 rectangle.
			if (scaleFactor <= 0) {
				return;
			}
			Image image = _resManager.GetImage(ImageResourceType.ShapeFill);
			if (image != null) {
				_rect.Width = (float)(image.Width * scaleFactor);
				_rect.Height = (float)(image.Height * scaleFactor);
			}
		}
		#endregion

		#region helper
		private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float width)
		{
			Image image = _resManager.GetImage(ImageResourceType.ShapeFill);
			if (image != null) {
				UtilDrawing.DrawImage(g, image, r, _styleSettings.FillSettings.EmbeddedImage.Alpha);
			}
			// The border rectangle grows by one unit. For example, (10,10,50,50) becomes
			// (9,9,51,51): left and top edges move out one unit while right and bottom stay put.
			r.X = r.X - 1;
			r.Y = r.Y - 1;
			r.Width = r.Width + 1;
			r.Height = r.Height + 1;
			ShapeHelper.DrawRectangle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
		}

		/// <summary>
		/// Same as the overload above, but image alpha and border come from the given style
		/// settings instead of the shape's own.
		/// </summary>
		private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, StyleSettings styleSettings)
		{
			Image image = _resManager.GetImage(ImageResourceType.ShapeFill);
			if (image != null) {
				UtilDrawing.DrawImage(g, image, r, styleSettings.FillSettings.EmbeddedImage.Alpha);
			}
			r.X = r.X - 1;
			r.Y = r.Y - 1;
			r.Width = r.Width + 1;
			r.Height = r.Height + 1;
			ShapeHelper.DrawRectangle(g, imageSpaceConverter, styleSettings.LineSettings, r);
		}

		private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			if (!IsNecessaryToDrawShadow()) {
				return;
			}
			// Blurred shadows go through the blur path, which does not use the rectangle. Solid
			// shadows are drawn from the offset rectangle.
			if (IsBlurShadow) {
				DrawBlurContentShadow(g, imageSpaceConverter);
			} else {
				DrawSolidContentShadow(g, imageSpaceConverter, r);
			}
		}

		private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			double xDelta;
			double yDelta;
			CalcShadowOffsetInViewCooord(imageSpaceConverter, out xDelta, out yDelta);
			// The offset is in view units, so it is applied to the already converted rectangle
			// copy. The shadow is filled and outlined with style settings derived for a solid
			// shadow.
			r.Offset((float)xDelta, (float)yDelta);
			StyleSettings styleSettings = UtilStyleSettings.CreateStyleSettingsForSolidShadow(_styleSettings);
			
			using (Brush br = DrawHelper.CreateBrush(styleSettings.FillSettings, r)) {
				DrawHelper.FillRectangleWithBrush(g, br, r);
			}
			ShapeHelper.DrawRectangle(g, imageSpaceConverter, styleSettings.LineSettings, r);
		}
		#endregion
	}
}
