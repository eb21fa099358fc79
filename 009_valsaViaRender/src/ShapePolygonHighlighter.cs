#region Using Directives

using System.Collections.Generic;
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
	public class ShapePolygonHighlighter : ShapePolygon, IImageRegionModifier
	{
		/// <summary>
		/// The highlight color and the invert flag used when blending. Clones copy the values into
		/// a new instance.
		/// </summary>
		private HighlightSettings _data;

		public ShapePolygonHighlighter()
		{
			_data = new HighlightSettings();
			_type = ShapeType.PolygonHighlighter;
		}

		#region ShapePolygon Override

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
			var shape = new ShapePolygonHighlighter();
			// SetData rounds each point, so the clone's points are whole pixels even if the
			// source's points had been changed some other way.
			shape.SetData(_pts);
			shape.HighlightSettings.CopyFrom(HighlightSettings);
			shape.CopyCommonDataFrom(this);
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			var shape = new ShapePolygonHighlighter();
			shape.SetData(_pts);
			shape.HighlightSettings.CopyFrom(HighlightSettings);
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}

		public override void TranslateShape(float xDelta, float yDelta)
		{
			base.TranslateShape(xDelta, yDelta);
			// Moving by a fractional delta would leave points off the pixel grid, so they are
			// rounded again.
			InvalidatePoints();
		}

		/// <summary>
		///     Get point #index.
		/// </summary>
		public override List<PointF> Points
		{
			get { return _pts; }
			set
			{
				CheckInternalPoints();
				if (value != null)
				{
					_pts.Clear();
					foreach (PointF pt in value)
					{
						// Points are kept on whole pixels so the blend mask lines up with the
						// bitmap pixels.
						_pts.Add(Point.Round(pt));
					}
				}
			}
		}

		/// <summary>
		///     Set the shape data with the given points array.
		/// </summary>
		/// <param name="pts">The given point array.</param>
		public override void SetData(List<PointF> pts)
		{
			CheckInternalPoints();
			if (pts != null)
			{
				_pts.Clear();
				foreach (PointF pt in pts)
				{
					_pts.Add(Point.Round(pt));
				}
			}
		}

		public override void AddPoint(PointF pt)
		{
			CheckInternalPoints();
			_pts.Add(Point.Round(pt));
		}

		/// <summary>
		///     Given a new position to a point.
		/// </summary>
		/// <param name="index">The index of the point on the shape to move.</param>
		/// <param name="x">The new position of the point.</param>
		/// <param name="y">The new position of the point.</param>
		public override bool MovePointTo(int index, float x, float y)
		{
			bool movePoint = false;
			// An index outside the range leaves the points unchanged and returns false.
			if ((index >= 0) && (index < PointCount))
			{
				PointF oldPt = _pts[index];
				oldPt.X = x;
				oldPt.Y = y;
				_pts[index] = Point.Round(oldPt);
				movePoint = true;
			}
			return movePoint;
		}

		/// <summary>
		///     Modify the shape's attributes so that it fits in the given extent
		/// </summary>
		/// <param name="r">The new extent that used to modify the shape's attribute.</param>
		public override void SetNewExtent(RectangleF r)
		{
			UtilGraphic.FitPointsInNewExtents(_pts, r);
			InvalidatePoints();
		}

		#endregion

		#region IShape Methods

		public HighlightSettings HighlightSettings
		{
			get { return _data; }
			set { _data = value; }
		}

		public void ModifyImageRegion(Bitmap bmp)
		{
			// Only 32bpp ARGB bitmaps are handled. Any other format, or a null bitmap, leaves the
			// image unchanged.
			if ((bmp == null) || (bmp.PixelFormat != PixelFormat.Format32bppArgb))
			{
				return;
			}

			Rectangle drawingRect = Rectangle.Round(BodyBox);
			var imgBox = new Rectangle(0, 0, bmp.Width, bmp.Height);
			// The box is clipped to the image. A shape that is wholly outside the image gives an
			// empty rect, and nothing is changed.
			drawingRect.Intersect(imgBox);

			if ((drawingRect.Width > 0) && (drawingRect.Height > 0))
			{
				byte[] drawingPixels = UtilBitmap.GetBitmapPixelsArray(bmp, drawingRect);

				// The mask is built over the same clipped area, so its size matches the area of
				// drawingPixels.
				byte[] blendPixels = ConstructBlendPixels(bmp.Width, bmp.Height);

				UtilBlendImage.MultiplyBlend(drawingPixels, blendPixels, _data.InvertColors);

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

			Rectangle drawingRect = Rectangle.Round(BodyBox);
			var imgBox = new Rectangle(0, 0, bmp.Width, bmp.Height);
			drawingRect.Intersect(imgBox);

			if ((drawingRect.Width > 0) && (drawingRect.Height > 0))
			{
				// Blends a copy of the given pixels, so the caller's buffer is left unchanged and
				// the same original can be used again on each redraw. The buffer must cover the
				// clipped body box.
				var drawingPixels = (byte[]) originalPixels.Clone();

				byte[] blendPixels = ConstructBlendPixels(bmp.Width, bmp.Height);

				UtilBlendImage.MultiplyBlend(drawingPixels, blendPixels, _data.InvertColors);

				UtilBitmap.SetBitmapPixels(bmp, drawingRect, drawingPixels);
			}
		}

		public Rectangle InterestedRegion
		{
			get { return Rectangle.Round(BodyBox); }
		}

		#endregion IShape Methods

		#region Private Methods

		private void InvalidatePoints()
		{
			int pointCount = _pts == null ? 0 : _pts.Count;
			for (int i = 0; i < pointCount; ++i)
			{
				_pts[i] = Point.Round(_pts[i]);
			}
		}

		/// <summary>
		/// Builds an ARGB mask that is as big as the clipped body box. The polygon is filled with
		/// the opaque highlight color and the rest stays transparent.
		/// </summary>
		private byte[] ConstructBlendPixels(int containWidth, int containerHeight)
		{
			byte[] pixels;

			// We should restrict the blending area to the intersect of the shape body and container bitmap
			Rectangle drawingBodyBox = Rectangle.Round(BodyBox);
			Rectangle blendArea = drawingBodyBox;
			var containerBox = new Rectangle(0, 0, containWidth, containerHeight);
			blendArea.Intersect(containerBox);

			// Create temporary bitmap for blending
			using (var tempBitmap = new Bitmap(blendArea.Width, blendArea.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics canvas = Graphics.FromImage(tempBitmap))
				{
					// The lowest quality avoids antialiased edges, so the mask edge pixels are
					// either fully in or fully out.
					UtilDrawing.SetLowestQualityForGraphics(canvas);

					canvas.Clear(Color.Transparent);

					var points = new List<Point>();
					// The points are shifted by the clipped box origin, so they line up with the mask.
					// For a box at x = -10 clipped to 0, a point at x = 5 lands at 5 in the mask.
					int ptShiftX = blendArea.X;
					int ptShiftY = blendArea.Y;
					foreach (PointF pt in _pts)
					{
						var x = (int) (pt.X - ptShiftX + 0.5);
						var y = (int) (pt.Y - ptShiftY + 0.5);
						points.Add(new Point(x, y));
					}

					// Alpha is forced to 255, so any alpha stored in the highlight color is
					// ignored.
					Color highlightPixelData = Color.FromArgb(255, SimpleColor.ToDotNetColor(_data.HighlightColor));
					UtilDrawing.FillPolygon(canvas, points.ToArray(), highlightPixelData);

					pixels = UtilBitmap.GetBitmapPixelsArray(tempBitmap);
				}
			}

			return pixels;
		}

		private void CheckInternalPoints()
		{
			if (_pts == null)
			{
				_pts = new List<PointF>();
			}
		}

		#endregion Private Methods
	}
}
