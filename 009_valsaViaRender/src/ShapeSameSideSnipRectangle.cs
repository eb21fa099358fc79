/*
 * Draws and measures a rectangle whose two top corners are cut diagonally by _cornerRadius and
 * whose two bottom corners are cut by _cornerRadius2. Both radii are stored as relative values and
 * turned into lengths, for view drawing or for paths and measurement, before use.
 * CreateOutlinePoints builds the polygon for the body, solid shadow, mask, path, perimeter and
 * outline list, so these all share its clamping and vertex order. CalcArea repeats the same clamp
 * on its own.
 */
namespace valsaVia.Render
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;
	using Utility;
	using valsaVia.Interface;

	public class ShapeSameSideSnipRectangle : ShapeRectangle
	{
		#region member variable

		/// <summary>
		/// With these defaults the top corners are cut and the bottom corners stay square, because
		/// a zero radius2 takes the six-point branch of CreateOutlinePoints.
		/// </summary>
		public const double DefaultCornerRadius = 0.3;
		public const double DefaultCornerRadius2 = 0.0;
		/// <summary>
		/// Relative cut size for the bottom pair of corners; the inherited _cornerRadius holds the
		/// top pair.
		/// </summary>
		private double _cornerRadius2; // corner radius

		#endregion

		#region construction

		public ShapeSameSideSnipRectangle()
			: base()
		{
			_type = ShapeType.SameSideSnip;
			_isRounded = true;
			_cornerRadius = DefaultCornerRadius;
			_cornerRadius2 = DefaultCornerRadius2;
		}

		#endregion

		#region operation

		/// <summary>
		/// Sets both radii at once, validates each one and then refreshes the effect resources; the
		/// RoundCornerRadius2 setter validates but does not refresh them.
		/// </summary>
		public void SetCornerRadius(double cornerRadius, double cornerRadius2)
		{
			_cornerRadius = cornerRadius;
			ValidateRoundCornerRadius(ref _cornerRadius);
			_cornerRadius2 = cornerRadius2;
			ValidateRoundCornerRadius(ref _cornerRadius2);

			UpdateShapeEffectResource();
		}

		/// <summary>
		/// The flips that turn the shape upside down (vertical, or both) swap the two radii, so the
		/// cut corners move to the other side; a horizontal flip keeps the top corners on top, so it
		/// and any other flip result leave the shape as it is.
		/// </summary>
		public override void FlipShape(FlipResult flip)
		{
            if (flip == FlipResult.FlipY ||
                flip == FlipResult.FlipXY)
			{
				UtilValue.SwapValue<double>(ref _cornerRadius, ref _cornerRadius2);
				UpdateShapeEffectResource();
			}
		}

		#endregion

		#region Draw

		/// <summary>
		/// Both parameterless overrides pass a null body drawer, which selects the DrawContent
		/// overload that takes no drawer.
		/// </summary>
		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			DrawShape(g, imageSpaceConverter, null);
		}

		protected override void DrawShapeInTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter)
		{
			DrawShapeWithTransformation(g, imageSpaceConverter, null);
		}

		/// <summary>
		/// The rectangle is converted to view coordinates and the radii are scaled for the same
		/// view before anything is drawn. Shadow and glow come before the body so that the body
		/// paints over them.
		/// </summary>
		protected override void DrawShape(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
		{
			if (g == null || _rect == null)
				return;

			RectangleF rect = _rect;
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

			double cornerRadius = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius);
			double cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius2);

			DrawContentShadow(g, imageSpaceConverter, rect, (float)cornerRadius, (float)cornerRadius2);
			DrawContentGlow(g, imageSpaceConverter);

			if (bodyDrawer == null)
				DrawContent(g, imageSpaceConverter, rect, cornerRadius, cornerRadius2);
			else
				DrawContent(g, imageSpaceConverter, rect, cornerRadius, cornerRadius2, bodyDrawer);
		}

		/// <summary>
		/// Follows the same sequence as DrawShape, except that the view rectangle first goes
		/// through UtilGraphic.RelateToPoint, with the shape's Center in view coordinates as the
		/// reference point.
		/// </summary>
		protected override void DrawShapeWithTransformation(Graphics g, IImageSpaceConverter imageSpaceConverter, IShapeBodyDrawer bodyDrawer)
		{
			if (g == null || _rect == null)
				return;

			RectangleF rect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

			float cornerRadius = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius);
			float cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius2);
			PointF referPoint = Center;
			CoordHelper.ConvertPoint2ViewCoord(imageSpaceConverter, ref referPoint);
			UtilGraphic.RelateToPoint(ref rect, referPoint);

			DrawContentShadow(g, imageSpaceConverter, rect, cornerRadius, cornerRadius2);
			DrawContentGlow(g, imageSpaceConverter);

			if (bodyDrawer == null)
				DrawContent(g, imageSpaceConverter, rect, cornerRadius, cornerRadius2);
			else
				DrawContent(g, imageSpaceConverter, rect, cornerRadius, cornerRadius2, bodyDrawer);
		}
		#endregion

		#region implementation of  + CreateGraphicsPath

		/// <summary>
		/// Converts the relative radii to lengths for r and wraps the outline in a new polygon
		/// path. The caller owns the path and disposes it, as DrawTextBlock does with using.
		/// </summary>
		public override GraphicsPath CreateGraphicsPathForContent(RectangleF r)
		{
			float physicalCornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius);
			float physicalCornerRadius2 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(r, _cornerRadius2);

			GraphicsPath pathDraw = UtilDrawing.CreatePolygonPath(CreateOutlinePoints(r, physicalCornerRadius, physicalCornerRadius2));
			return pathDraw;
		}

		#endregion

		#region clone

		/// <summary>
		/// RoundCornerRadius2 is copied through its setter, so the copy's bottom radius is
		/// validated again.
		/// </summary>
		public override object Clone()
		{
			ShapeSameSideSnipRectangle shape = new ShapeSameSideSnipRectangle();
			shape.SetData(_rect);
			// shape
			shape.IsRounded = _isRounded;
			shape.RoundCornerRadius = _cornerRadius;
			shape.RoundCornerRadius2 = _cornerRadius2;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataFrom(this);

			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeSameSideSnipRectangle shape = new ShapeSameSideSnipRectangle();
			shape.SetData(_rect);
			// shape
			shape.IsRounded = _isRounded;
			shape.RoundCornerRadius = _cornerRadius;
			shape.RoundCornerRadius2 = _cornerRadius2;

			// Data member of ShapeBase (B)
			shape.CopyCommonDataWithoutEffectFrom(this);

			return shape;
		}
		#endregion

		#region overrides method
		/// <summary>
		/// Clips to the snipped outline, then intersects that clip with the margin-reduced
		/// rectangle so text stays inside both. The previous clip is restored in finally, even if
		/// text drawing throws.
		/// </summary>
		protected override void DrawTextBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r)
		{
			if (!IsNecessaryToDrawBlockText())
				return;

			using (GraphicsPath rgnShape = CreateGraphicsPathForContent(r))
			{
				Region rgn = g.Clip;
				try
				{
					g.SetClip(rgnShape);
					RectangleF rInnerRect = r;
					this.UpdateRectangleWithMargin(ref rInnerRect, imageSpaceConverter);
					g.SetClip(rInnerRect, CombineMode.Intersect);
					this.DrawBlockText(g, imageSpaceConverter, rInnerRect);
				}

				finally
				{
					g.Clip = rgn;
				}
			}
		}
		#endregion

		#region implementation of IShapeEffect

		/// <summary>
		/// Builds the same view-space outline as the body, but draws it with style settings derived
		/// from _styleSettings for the requested mask type.
		/// </summary>
		public override void DrawShapeMask(Graphics g, IImageSpaceConverter imageSpaceConverter, ShapeMaskType maskType)
		{
			RectangleF rect = new RectangleF(_rect.X, _rect.Y, _rect.Width, _rect.Height);
			CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rect);

			double cornerRadius = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius);
			double cornerRadius2 = CalculateActualCornerRadius(imageSpaceConverter, this._cornerRadius2);

			List<PointF> pts = CreateOutlinePoints(rect, cornerRadius, cornerRadius2);
			StyleSettings settings = UtilStyleSettings.CreateStyleSettingsForShapeEffect(_styleSettings, maskType);

			DrawPolygonContent(g, imageSpaceConverter, settings, rect, pts);
		}
		#endregion

		#region IsMeasurable

		/// <summary>
		/// Measures the closed outline built on _rect with physical radii, so the result is in
		/// shape coordinates rather than view coordinates.
		/// </summary>
		public override LengthMeasurement CalcLength()
		{
			double cornerRadius = CalculatePhysicalCornerRadius(_cornerRadius);
			double cornerRadius2 = CalculatePhysicalCornerRadius(_cornerRadius2);
			List<PointF> pts = CreateOutlinePoints(_rect, cornerRadius, cornerRadius2);

			LengthMeasurement measurement = LengthMeasurementHelper.CalcLengthForLines(pts, true, true);
			return measurement;
		}

		/// <summary>
		/// Each diagonal cut removes a right triangle of area r*r/2, and each radius cuts two
		/// corners, so each pair of cuts removes r*r. For a 100 x 60 rect with a physical top
		/// radius of 40, the clamp lowers it to 30 and the area is 6000 - 900 = 5100.
		/// </summary>
		public override double CalcArea()
		{
			double cornerRadius = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(_rect, _cornerRadius);
			double cornerRadius2 = (float)ShapeHelper.CalcPhysicalRectangleCornerRadius(_rect, _cornerRadius2);

			double shorterSide = _rect.Width > _rect.Height ? _rect.Height : _rect.Width;

			if (cornerRadius * 2 > shorterSide)
				cornerRadius = shorterSide / 2;

			if (cornerRadius2 * 2 > shorterSide)
				cornerRadius2 = shorterSide / 2;

			double area = _rect.Width*_rect.Height;
			double snipArea = cornerRadius * cornerRadius;
			double snipArea2 = cornerRadius2 * cornerRadius2;
			return area - snipArea - snipArea2;
		}
		#endregion

		#region properties

		/// <summary>
		/// The setter clamps through ValidateRoundCornerRadius but does not rebuild effect
		/// resources; SetCornerRadius does both.
		/// </summary>
		public virtual double RoundCornerRadius2
		{
			get
			{
				return _cornerRadius2;
			}
			set
			{
				_cornerRadius2 = value; 
				ValidateRoundCornerRadius(ref _cornerRadius2);
			}
		}

		/// <summary>
		/// Builds a new list from _rect and the physical radii on every read, so editing the
		/// returned list does not change the shape.
		/// </summary>
		public List<PointF> OutlinePoints
		{
			get
			{
				double cornerRadius = CalculatePhysicalCornerRadius(_cornerRadius);
				double cornerRadius2 = CalculatePhysicalCornerRadius(_cornerRadius2);
				List<PointF> pts = CreateOutlinePoints(_rect, cornerRadius, cornerRadius2);
				return pts;
			}
		}
		#endregion

		#region private method

		/// <summary>
		/// Vertices run clockwise, with y growing downward, starting from the left edge; there are
		/// four, six or eight of them depending on which radii are positive. For r = (0, 0, 100,
		/// 60), radius1 = 20 and radius2 = 0, the result is (0,20), (20,0), (80,0), (100,20),
		/// (100,60), (0,60).
		/// </summary>
		protected virtual List<PointF> CreateOutlinePoints(RectangleF r, double radius1, double radius2)
		{
			List<PointF> pts = new List<PointF>();
			double l = r.Left;
			double t = r.Top;
			double rgt = r.Right;
			double b = r.Bottom;

			double shorterSide = r.Width > r.Height ? r.Height : r.Width;

			// Capping each radius at half the shorter side means the two cuts on one edge can meet
			// but not overlap, and a top cut and a bottom cut on the same vertical side cannot
			// cross.
			if (radius1 * 2 > shorterSide)
				radius1 = shorterSide / 2;

			if (radius2 * 2 > shorterSide)
				radius2 = shorterSide / 2;

			// With no positive radius, the four plain corners are returned and the list created
			// above is not used.
			if (radius1 <= 0 && radius2 <= 0)
			{
				return UtilGraphic.GetCorners(r);
			}

			if (radius1 <= 0)
			{
				pts.Add(new PointF((float)l, (float)t)); // top left
				pts.Add(new PointF((float)rgt, (float)t)); // top right
				pts.Add(new PointF((float)rgt, (float)(b - radius2))); //right

				pts.Add(new PointF((float)(rgt - radius2), (float)b)); // bottom right

				pts.Add(new PointF((float)(l + radius2), (float)b)); // bottom left
				pts.Add(new PointF((float)l, (float)(b - radius2))); // left
			}
			else if (radius2 <= 0)
			{
				pts.Add(new PointF((float)l, (float)(t + radius1))); // left
				pts.Add(new PointF((float)(l + radius1), (float)t)); // top left

				pts.Add(new PointF((float)(rgt - radius1), (float)t)); // top right
				pts.Add(new PointF((float)rgt, (float)(t + radius1))); // right
				pts.Add(new PointF((float)rgt, (float)b)); // bottom right

				pts.Add(new PointF((float)l, (float)b)); // bottom left
			}
			else
			{
				pts.Add(new PointF((float)l, (float)(t + radius1))); // left
				pts.Add(new PointF((float)(l + radius1), (float)t)); // top left

				pts.Add(new PointF((float)(rgt - radius1), (float)t)); // top right
				pts.Add(new PointF((float)rgt, (float)(t + radius1))); // right

				pts.Add(new PointF((float)rgt, (float)(b - radius2))); // bottom right
				pts.Add(new PointF((float)(rgt - radius2), (float)b)); // bottom right

				pts.Add(new PointF((float)(l + radius2), (float)b)); // bottom left
				pts.Add(new PointF((float)l, (float)(b - radius2))); // left
			}
			
			return pts;
		}
		#endregion

		#region DrawContent

		/// <summary>
		/// Without a body drawer the rectangle is passed along with the outline; the drawer
		/// overload below passes only the points.
		/// </summary>
		private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, double cornerRadius1, double cornerRadius2)
		{
			List<PointF> pts = CreateOutlinePoints(r, cornerRadius1, cornerRadius2);
			DrawPolygonContent(g, imageSpaceConverter, r, pts);
		}

		private void DrawContent(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF rBox, double cornerRadius1, double cornerRadius2, IShapeBodyDrawer bodyDrawer)
		{
			List<PointF> pts = CreateOutlinePoints(rBox, cornerRadius1, cornerRadius2);
			DrawPolygonContent(g, imageSpaceConverter, pts, bodyDrawer);
		}
		#endregion
		#region DrawContentShadow

		/// <summary>
		/// Blur shadows are drawn by DrawBlurContentShadow without this rectangle or these radii;
		/// only solid shadows use the outline.
		/// </summary>
		private void DrawContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
		{
			if (!IsNecessaryToDrawShadow())
				return;
			if (IsBlurShadow)
				DrawBlurContentShadow(g, imageSpaceConverter); 
			else
				DrawSolidContentShadow(g, imageSpaceConverter, r, cornerRadius1, cornerRadius2);
		}

		/// <summary>
		/// r is a copy of the caller's struct, so offsetting it by the view-space shadow offset
		/// moves only the shadow outline, which is rebuilt with the same radii.
		/// </summary>
		private void DrawSolidContentShadow(Graphics g, IImageSpaceConverter imageSpaceConverter, RectangleF r, float cornerRadius1, float cornerRadius2)
		{
			// the original shadow rectangle
			double dx, dy;
			CalcShadowOffsetInViewCooord(imageSpaceConverter, out dx, out dy);
			r.Offset((float)dx, (float)dy);

			List<PointF> pts = CreateOutlinePoints(r, cornerRadius1, cornerRadius2);
			DrawPolygonContentSolidShadow(g, imageSpaceConverter, r, pts);
		}

		#endregion

	}
}
