/*
 * Keeps an oval area of a picture blurred. A cached blur bitmap is rebuilt when the oval's
 * rectangle, position, rotation or blur strength changes, and drawing paints that bitmap clipped
 * to the oval. The shape-changing overrides and setters here all call UpdateBlurData.
 * UpdateBlurData sizes the Gaussian filter from the source region, builds the bitmap from the
 * picture box and stores it in the resource manager. Rebuilding happens only while auto-update is
 * on and a picture box is set. Drawing only reads the cached bitmap and never rebuilds it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapeOvalBlur : ShapeOval, IBlurSettings
	{
		/// <summary>
		/// This filter is reconfigured in place before each rebuild and then passed to the
		/// generator, so its parameters always match the most recent region and blur value.
		/// </summary>
		private GaussianFilter _filter;
		/// <summary>
		/// While this is false, UpdateBlurData returns at once, so changes build up without
		/// producing a new bitmap until ResumeAutoUpdate runs.
		/// </summary>
		private bool _autoUpdate;
		private int _blurValue = Constants.DefaultBlurValue;

		#region Constructor

		public ShapeOvalBlur()
		{
			_type = ShapeType.CircularBlur;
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

			// This runs one rebuild on resume, so changes made while updates were suspended still
			// show up in the cached bitmap.
			UpdateBlurData();
		}

		public override object Clone()
		{
			ShapeOvalBlur shape = new ShapeOvalBlur();

			// Without suspending, SetData, Rotation, BlurValue and PicBox would each trigger a
			// rebuild; instead the copy is rebuilt once, after its style has been copied.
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
			ShapeOvalBlur shape = new ShapeOvalBlur();

			shape.SuspendAutoUpdate();

			shape.SetData(_rect);
			shape.Rotation = _rotation;
			shape.BlurValue = _blurValue;
			shape.PicBox = _picBox;

			shape.StyleSettings.CopyFrom(_styleSettings);
			// The effect is cleared on the copy's settings after copying, so the source shape
			// keeps its own effect.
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
				// This assigns the field directly rather than going through base SetData, then
				// rebuilds the bitmap for the new rectangle.
				_rect = value;

				UpdateBlurData();
			}
		}

		#endregion

		#region Override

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

				// The angle is clamped before the rebuild, so the bitmap is generated for the
				// stored angle and not the raw input.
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
			// The clip covers only the image draw; the outline is drawn after the using block,
			// with its line settings, so it is not confined to the oval's interior.
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
			{
				// 绘制图像
				DrawImage(g, imageSpaceConverter);
			}
			// 绘制边框
			ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null)
				return;

			RectangleF r = _rect;
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref r);

			PointF center = Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

			// This re-expresses the rectangle relative to the center, which matches the origin set
			// up by DrawContentWithTransformation.
			UtilGraphic.RelateToPoint(ref r, center);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(r)))
			{
				// 绘制图像
				DrawContentWithTransformation(g, imageSpaceConverter);
			}

			// 绘制边框
			ShapeHelper.DrawOvalWithStyle(g, imageSpaceConverter, _styleSettings.LineSettings, r);
		}

		#endregion

		#region Blur Setting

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
				// Any value below 1 becomes 1; for example 0 or -5 is stored as 1, which gives a
				// filter size of 3.
				if (_blurValue < 1)
					_blurValue = 1;

				UpdateBlurData();
			}
		}

		#endregion

		#region Blur Bitmap Updating

		private void UpdateBlurData()
		{
			if (_autoUpdate && _picBox != null)
			{
				Rectangle sourceRegion = BlurBitmapGenerator.CalcSourceBitmapRegion(_rect, _rotation, _filter, _blurValue);
				// The filter size is always odd, so it has a center tap; for example, a blur value
				// of 3 gives 3*2+1 = 7.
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

				// GDI+ prepends these calls by default, so points are first moved by -center and
				// then rotated by -rotation. This undoes the shape's rotation for the image
				// content.
				g.RotateTransform((float)(-_rotation));

				g.TranslateTransform(-center.X, -center.Y);

				DrawImage(g, imageSpaceConverter);
			}
			finally
			{
				// Restoring in finally returns the transform to its earlier state even if drawing
				// throws.
				g.Restore(state);
			}
		}

		private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			Bitmap bmp = _resManager.GetImage(ImageResourceType.BlurImage) as Bitmap;
			// No bitmap exists before the first rebuild, for example while no picture box is set,
			// so nothing is drawn.
			if (bmp == null)
				return;

			RectangleF viewRect = CalcDrawingRegion(imageSpaceConverter);
			RectangleF selfCoordDstRegion = new RectangleF(0, 0, bmp.Width, bmp.Height);

			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref selfCoordDstRegion);

			// Only the position comes from the rotated extent; the size comes from the bitmap
			// scaled into view coordinates.
			selfCoordDstRegion.X = viewRect.X;
			selfCoordDstRegion.Y = viewRect.Y;

			UtilDrawing.DrawImageWithSettings(g, bmp, selfCoordDstRegion, InterpolationMode.NearestNeighbor);
		}

		#endregion
	}
}
