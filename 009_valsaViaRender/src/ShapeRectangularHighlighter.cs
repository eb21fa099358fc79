#region Using Directives

using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Interface;
using valsaVia.Utility;

#endregion Using Directives

namespace valsaVia.Render
{
	/// <summary>
	///     The object used to highlight artwork in a region defined by a shape.
	///     This shape doesn't rasterize to the current bitmap but modifies the pixels under to compose the shape.
	/// </summary>
	public class ShapeRectangularHighlighter : ShapeRectangle, IImageRegionModifier
	{
		/// <summary>
		/// The highlight color and the invert flag. They are used with a single color across the
		/// whole rectangle.
		/// </summary>
		private HighlightSettings _data;

		public ShapeRectangularHighlighter()
		{
			_data = new HighlightSettings();
			_type = ShapeType.RectangularHighlighter;
		}

		#region ShapeRectangleBase Members

		/// <param name="g">Graphics object.</param>
		/// <param name="imageSpaceConverter">Image space converter object.</param>	
		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
		}

		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
		{
		}

		protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter,
		                                                    IShapeBodyDrawer bodyDrawer)
		{
		}

		public override object Clone()
		{
			var shape = new ShapeRectangularHighlighter();
			shape.SetData(_rect);
			shape.HighlightSettings.CopyFrom(HighlightSettings);
			shape.CopyCommonDataFrom(this);
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			var shape = new ShapeRectangularHighlighter();
			shape.SetData(_rect);
			shape.HighlightSettings.CopyFrom(HighlightSettings);
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}

		public override void SetData(RectangleF r)
		{
			//round the rectangle value so that they are matched to bitmap pixels
			base.SetData(Rectangle.Round(r));
		}

		/// <summary>
		///     Create the initial rectangle with the specified points.
		/// </summary>
		/// <param name="left">Left side of the rectangle.</param>
		/// <param name="top">Top side of the rectangle.</param>
		/// <param name="right">Right side of the rectangle.</param>
		/// <param name="bottom">Bottom side of the rectangle.</param>
		public override void SetData(float left, float top, float right, float bottom)
		{
			UtilGraphic.UpdateRectangle(ref _rect, left, top, right, bottom, true);
			
			// Rounded after the update so the edges fall on whole pixels, to match the blended
			// region.
			_rect = Rectangle.Round(_rect);

			UpdateDataWithNewSize();
			UpdateShapeEffectResource(ShapeSettingsType.Shape);
		}

		/// <summary>
		///     Get or set the extent of the shape.
		///     The set method will invalidate old extent first then update the shape and invalidate the new extent finally.
		/// </summary>
		public override RectangleF Extent
		{
			get { return _rect; }
			set
			{
				// Rounding here keeps the extent on the pixel grid. For example, (1.4, 2.6, 10.5,
				// 3.2) becomes (1, 3, 11, 3).
				_rect = Rectangle.Round(value);

				UpdateDataWithNewSize();
				UpdateShapeEffectResource(ShapeSettingsType.Shape);
			}
		}

		public override void TranslateShape(float xDelta, float yDelta)
		{
			// Adding 0.5 and truncating rounds half up only for non-negative results. A sum of
			// −0.7 truncates to 0, not −1.
			_rect.X = (int) (_rect.X + xDelta + 0.5);
			_rect.Y = (int) (_rect.Y + yDelta + 0.5);
		}

		#endregion ShapeRectangleBase Members

		#region IShape Members

		public HighlightSettings HighlightSettings
		{
			get { return _data; }
			set { _data = value; }
		}

		public void ModifyImageRegion(Bitmap bmp)
		{
			if ((bmp == null) || (bmp.PixelFormat != PixelFormat.Format32bppArgb))
			{
				return;
			}

			// Clipped to the image, so a rect that is partly off the bitmap blends only the pixels
			// that are visible.
			Rectangle drawingRect = Rectangle.Round(_rect);
			var imgBox = new Rectangle(0, 0, bmp.Width, bmp.Height);
			drawingRect.Intersect(imgBox);

			if ((drawingRect.Width > 0) && (drawingRect.Height > 0))
			{
				Color highlightColor = SimpleColor.ToDotNetColor(_data.HighlightColor);
				byte[] drawingPixels = UtilBitmap.GetBitmapPixelsArray(bmp, drawingRect);

				UtilBlendImage.MultiplyBlend(drawingPixels, highlightColor, _data.InvertColors);

				UtilBitmap.SetBitmapPixels(bmp, drawingRect, drawingPixels);
			}
		}

		public void ModifyImageRegion(Bitmap bmp, byte[] originalPixels)
		{
			if ((bmp == null) || (bmp.PixelFormat != PixelFormat.Format32bppArgb))
			{
				return;
			}

			if (originalPixels == null)
			{
				return;
			}

			Rectangle drawingRect = Rectangle.Round(_rect);
			var imgBox = new Rectangle(0, 0, bmp.Width, bmp.Height);
			drawingRect.Intersect(imgBox);

			if ((drawingRect.Width > 0) && (drawingRect.Height > 0))
			{
				// Works on a copy, so the caller's original pixels can be used again for later
				// redraws.
				var drawingPixels = (byte[]) originalPixels.Clone();
				Color highlightColor = SimpleColor.ToDotNetColor(_data.HighlightColor);

				UtilBlendImage.MultiplyBlend(drawingPixels, highlightColor, _data.InvertColors);

				UtilBitmap.SetBitmapPixels(bmp, drawingRect, drawingPixels);
			}
		}

		public Rectangle InterestedRegion
		{
			get { return Rectangle.Round(_rect); }
		}

		#endregion
	}
}
