/*
 * Keeps a polygon area of a picture blurred by caching a blur bitmap and rebuilding it whenever
 * points, position, rotation or blur strength change. UpdateBlurData sizes the Gaussian filter
 * from the region derived from BodyBox and the rotation. It then asks BlurBitmapGenerator for a
 * bitmap of this shape and stores the result as the blur image resource. The draw methods paint
 * that cached bitmap clipped to the polygon outline, with an extra un-rotating transform in the
 * transformed path. Rebuilds are skipped while auto-update is suspended or no picture box is set,
 * and the clone methods rely on that to rebuild only once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	public class ShapePolygonBlur : ShapePolygon, IBlurSettings
	{
		/// <summary>
		/// This one instance is reinitialized with the current region size and filter size on every
		/// rebuild before being handed to the generator.
		/// </summary>
		private GaussianFilter _filter;
		/// <summary>
		/// False defers all rebuilding; ResumeAutoUpdate sets it back and rebuilds at once.
		/// </summary>
		private bool _autoUpdate;
		private int _blurValue = Constants.DefaultBlurValue;

		#region Constructor

		public ShapePolygonBlur()
		{
			_type = ShapeType.PolygonBlur;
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

		public override object Clone()
		{
			ShapePolygonBlur shape = new ShapePolygonBlur();

			shape.SuspendAutoUpdate();

			// The points are cloned, so the copy does not share a list with this shape; the Points
			// setter stores whatever list it is given.
			shape.Points = UtilData.ClonePoints(_pts);
			shape.Rotation = _rotation;
			shape.BlurValue = _blurValue;
			// Auto-update is still off here, so setting the picture box does not trigger a
			// rebuild; the rebuild happens in ResumeAutoUpdate.
			shape.PicBox = _picBox;

			shape.StyleSettings.CopyFrom(_styleSettings);

			shape.ResumeAutoUpdate();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapePolygonBlur shape = new ShapePolygonBlur();

			shape.SuspendAutoUpdate();

			shape.Points = UtilData.ClonePoints(_pts);
			shape.Rotation = _rotation;
			shape.BlurValue = _blurValue;
			shape.PicBox = _picBox;

			shape.StyleSettings.CopyFrom(_styleSettings);
			// The copy's style is cleared after CopyFrom, which leaves this shape's own style
			// settings untouched.
			UtilStyleSettings.ClearEffect(shape.StyleSettings);

			shape.ResumeAutoUpdate();
			return shape;
		}
		#endregion

		#region Override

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

				UtilValueRange.ClampAngle(ref _rotation);

				UpdateBlurData();
			}
		}
		#endregion
		#region Shape Property

		public override List<PointF> Points
		{
			set
			{
				// The list is stored by reference. Later edits made directly to that list do not
				// trigger a rebuild; only assigning through this setter or calling the overrides
				// does.
				_pts = value;

				UpdateBlurData();
			}
			get
			{
				return _pts;
			}
		}

		#endregion

		#region Polygon Function

		public override void SetData(List<PointF> pts)
		{
			base.SetData(pts);

			UpdateBlurData();
		}

		/// <summary>
		/// Each added point triggers a full bitmap rebuild, so adding many points one at a time
		/// regenerates the bitmap once per point.
		/// </summary>
		public override void AddPoint(PointF pt)
		{
			base.AddPoint(pt);

			UpdateBlurData();
		}

		#endregion

		public override void UpdateFilterResource()
		{
			UpdateBlurData();
		}

		#region Draw

		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null)
				return;

			// With zero or one point there is no area to clip to, so nothing is drawn, including
			// the outline.
			if (_pts == null || _pts.Count <= 1)
				return;

			PointF[] viewPts = _pts.ToArray();

			// The points are converted on a copied array, so _pts stays in image coordinates.
			CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, viewPts);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(viewPts)))
			{
				// 绘制图像
				DrawImage(g, imageSpaceConverter);
			}
			// 绘制边框
			ShapeHelper.DrawPolygon(g, imageSpaceConverter, _styleSettings.LineSettings, viewPts);
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			if (g == null)
				return;

			if (_pts == null || _pts.Count <= 1)
				return;

			PointF[] viewPts = _pts.ToArray();

			CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, viewPts);

			PointF center = Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref center);

			// After this the points are relative to the center, matching the origin that
			// DrawContentWithTransformation sets up for the image.
			UtilGraphic.RelateToPoint(viewPts, center);

			// 设置裁剪
			using (new AutoClipRegionSetter(g, CreateGraphicsPathForContent(viewPts)))
			{
				// 绘制图像
				DrawContentWithTransformation(g, imageSpaceConverter);
			}

			// 绘制边框
			ShapeHelper.DrawPolygon(g, imageSpaceConverter, _styleSettings.LineSettings, viewPts);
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
				// The clamp keeps the filter size at least 3; for example a value of -2 becomes 1,
				// giving 1*2+1 = 3.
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
				// The polygon's region is taken from BodyBox rather than from the points
				// themselves, so the source region and filter are sized from that box and the
				// rotation.
				Rectangle sourceRegion = BlurBitmapGenerator.CalcSourceBitmapRegion(BodyBox, _rotation, _filter, _blurValue);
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
			RectangleF viewRect = BodyBox;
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
				g.RotateTransform((float)(-_rotation));
				// Because the transforms are prepended, content is first shifted so the center is
				// at the origin and then rotated by -rotation. This cancels the rotation the
				// caller applied.
				g.TranslateTransform(-center.X, -center.Y);

				DrawImage(g, imageSpaceConverter);
			}
			finally
			{
				// The saved state is restored in finally, so the caller's transform survives an
				// exception during drawing.
				g.Restore(state);
			}
		}

		private void DrawImage(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			Bitmap bmp = _resManager.GetImage(ImageResourceType.BlurImage) as Bitmap;
			// The cached bitmap is null until a rebuild has run with a picture box set; in that
			// case nothing is painted.
			if (bmp == null)
				return;

			RectangleF viewRect = CalcDrawingRegion(imageSpaceConverter);
			RectangleF selfCoordDstRegion = new RectangleF(0, 0, bmp.Width, bmp.Height);

			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref selfCoordDstRegion);

			// The bitmap's view-scaled size is kept, but it is placed at the top-left of the
			// extent computed from BodyBox and the rotation.
			selfCoordDstRegion.X = viewRect.X;
			selfCoordDstRegion.Y = viewRect.Y;

			UtilDrawing.DrawImageWithSettings(g, bmp, selfCoordDstRegion, InterpolationMode.NearestNeighbor);
		}
		#endregion
	}
}
