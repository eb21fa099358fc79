/*
 * Keeps a rectangular area of a picture blurred by holding a blur bitmap that is rebuilt whenever
 * the rectangle, its position, its rotation or the blur strength changes. Each of these changes
 * ends in UpdateBlurData. UpdateBlurData fits the Gaussian filter to the source region and blur
 * value, builds a new bitmap from the picture box and replaces the blur image in the resource
 * manager. The two draw methods only read that cached bitmap and paint it clipped to the
 * rectangle, then draw the outline. SuspendAutoUpdate and ResumeAutoUpdate let the clone methods
 * set several properties and pay for just one rebuild.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapeRectangularBlur : ShapeRectangle, IBlurSettings
	{
		/// <summary>
		/// The filter is reinitialized before every rebuild from the current source region size and
		/// the derived filter size.
		/// </summary>
		private GaussianFilter _filter;
		/// <summary>
		/// While this is false, UpdateBlurData does nothing, so ResumeAutoUpdate must be called for
		/// the changes to show.
		/// </summary>
		private bool _autoUpdate;
		private int _blurValue = Constants.DefaultBlurValue;

		#region Constructor

		public ShapeRectangularBlur()
		{
			_type = ShapeType.RectangularBlur;
			_filter = new GaussianFilter();

			_styleSettings.LineSettings.OutlineType = OutlineType.None;

			_autoUpdate = true;
		}

		public void SuspendAutoUpdate()
		{
			_autoUpdate = false;
		}

		public void ResumeAutoUpdate()
		{
			_autoUpdate = true;

			UpdateBlurData();
		}

		//-----------------------------------------
		// 范围为 [1,INFINITY)
		//-----------------------------------------
		public int BlurValue
		{
			get
			{
				return _blurValue;
			}
			set
			{
				_blurValue = value;
				// Values below 1 are raised to 1; for example, setting 0 stores 1 and later gives
				// a filter size of 3.
				if (_blurValue < 1)
					_blurValue = 1;

				UpdateBlurData();
			}
		}

		public override object Clone()
		{
			ShapeRectangularBlur shape = new ShapeRectangularBlur();

			// Suspending stops SetData, Rotation and BlurValue from each rebuilding the bitmap;
			// the single rebuild happens in ResumeAutoUpdate, after the style has been copied.
			shape.SuspendAutoUpdate();

			shape.SetData(_rect);
			shape.Rotation = _rotation;
			shape.BlurValue = _blurValue;
			shape.PicBox = _picBox;

			shape.StyleSettings.CopyFrom(_styleSettings);

			shape.ResumeAutoUpdate();

			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeRectangularBlur shape = new ShapeRectangularBlur();

			shape.SuspendAutoUpdate();

			shape.SetData(_rect);
			shape.Rotation = _rotation;
			shape.BlurValue = _blurValue;
			shape.PicBox = _picBox;

			shape.StyleSettings.CopyFrom(_styleSettings);
			// Clearing happens on the copy after the style has been copied, so this shape keeps
			// its own effect settings.
			UtilStyleSettings.ClearEffect(shape.StyleSettings);

			shape.ResumeAutoUpdate();

			return shape;
		}

		#endregion

		#region Property

		public override RectangleF Extent
		{
			get
			{
				return _rect;
			}
			set
			{
				// The base SetData is bypassed here; the field is set directly and then the bitmap
				// is rebuilt.
				_rect = value;

				UpdateBlurData();
			}
		}

		#endregion

		#region Shape Method

		public override void SetData(RectangleF rect)
		{
			base.SetData(rect);

			UpdateBlurData();
		}

		public override void SetData(float left, float top, float right, float bottom)
		{
			base.SetData(left, top, right, bottom);

			UpdateBlurData();
		}

		public override void TranslateShape(float xDelta, float yDelta)
		{
			base.TranslateShape(xDelta, yDelta);

			UpdateBlurData();
		}

		public override double Rotation
		{
			get
			{
				return _rotation;
			}
			set
			{
				_rotation = value;

				// The clamp runs before the rebuild, so the bitmap reflects the stored angle.
				UtilValueRange.ClampAngle(ref _rotation);

				UpdateBlurData();
			}
		}

		public override void UpdateFilterResource()
		{
			UpdateBlurData();
		}
		#endregion

		#region Draw

		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null)
				return;

			RectangleF r = _rect;
			// The image is drawn inside the clip; the outline is drawn after the using block, with
			// the line settings, so it is not limited by the clip.
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
			{
				// 绘制图像
				DrawImage(g, imageSpaceConverter);
			}

			// 绘制边框
			ShapeHelper.DrawRectangle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null)
				return;

			RectangleF r = _rect;
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

			PointF center = Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

			// This makes the rectangle relative to the center, matching the center-origin space
			// used by DrawContentWithTransformation.
			UtilGraphic.RelateToPoint(ref r, center);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
			{
				// 绘制图像
				DrawContentWithTransformation(g, imageSpaceConverter);
			}

			// 绘制边框
			ShapeHelper.DrawRectangle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
		}

		#endregion

		#region Blur Bitmap Updating

		private void UpdateBlurData()
		{
			if (_autoUpdate && _picBox != null)
			{
				Rectangle sourceRegion = BlurBitmapGenerator.CalcSourceBitmapRegion(_rect, _rotation, _filter, _blurValue);
				// For example, a blur value of 5 gives a filter size of 11, so the filter always
				// has an odd width with a middle element.
				int filterSize = _blurValue * 2 + 1;
				_filter.InitParameters(sourceRegion.Width, sourceRegion.Height, filterSize);

				Bitmap bmp = BlurBitmapGenerator.CreateBitmapForBlurRegion(_picBox, this, _filter, _blurValue);
				_resManager.UpdateImage(ImageResourceType.BlurImage, bmp);
			}
		}

		#endregion

		#region Drawing Helper

		private RectangleF CalcDrawingRegion(IImageSpaceConverter imageSpaceConverter)
		{
			RectangleF viewRect = _rect;
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref viewRect);

			return UtilShape.CalcRectangleExtent(viewRect, _rotation);
		}

		private void DrawContentWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			GraphicsState state = g.Save();
			try
			{
				PointF center = Center;
				CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

				// With GDI+'s default prepend order, the translate by -center is applied first and
				// the rotation by -rotation second, which keeps the image aligned with the
				// unrotated picture.
				g.RotateTransform((float)(-_rotation));

				g.TranslateTransform(-center.X, -center.Y);

				DrawImage(g, imageSpaceConverter);
			}
			finally
			{
				g.Restore(state);
			}
		}

		private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			Bitmap bmp = _resManager.GetImage(ImageResourceType.BlurImage) as Bitmap;
			// Until a rebuild has run with a picture box set, no bitmap exists and the call draws
			// nothing.
			if (bmp == null)
				return;

			RectangleF viewRect = CalcDrawingRegion(imageSpaceConverter);
			RectangleF selfCoordDstRegion = new RectangleF(0, 0, bmp.Width, bmp.Height);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref selfCoordDstRegion);

			// The size comes from the bitmap converted to view scale, and the position comes from
			// the extent of the rotated view rectangle.
			selfCoordDstRegion.X = viewRect.X;
			selfCoordDstRegion.Y = viewRect.Y;

			// Nearest-neighbor interpolation is used, so scaling the bitmap does not blend its
			// pixels further.
			UtilDrawing.DrawImageWithSettings(g, bmp, selfCoordDstRegion, InterpolationMode.NearestNeighbor);
		}

		#endregion
	}
}
