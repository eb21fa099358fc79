/*
 * Builds six-point chevron outlines, a band with a pointed front and a matching notch at the back,
 * and computes their area. The instance overrides pass the stored head width to static builders,
 * which CalcOutlinePoints also exposes. The head width is a fraction of the rectangle's extent
 * along the arrow direction. Each builder clears the list, then walks from a back corner through
 * the front shoulder, the tip, the other shoulder and the other back corner, and ends at the inner
 * notch point.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Render
{
	public class ShapeChevron : ShapeBlockArrow
	{
		public ShapeChevron()
		{
			_type = ShapeType.ChevronArrow;
			_direction = ArrowDirection.Right;				
		}

		public ShapeChevron(ArrowDirection direction)
		{
			_type = ShapeType.ChevronArrow;
			_direction = direction;
		}

		public override object Clone()
		{
			ShapeChevron cc = new ShapeChevron();
			cc.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);

			cc.BaseWidth = _baseWidth;
			cc.HeadWidth = _headWidth;
			cc.Direction = _direction;

			cc.CopyCommonDataFrom(this);
			// The outline is rebuilt after the common data is copied; the effect-free clone below
			// has no such call.
			cc.UpdateOutlinePoints();
			return cc;
		}

		public override IShape CloneWithoutEffectResources()
		{
			ShapeChevron cc = new ShapeChevron();
			cc.SetData(_rect.X, _rect.Y, _rect.Right, _rect.Bottom);

			cc.BaseWidth = _baseWidth;
			cc.HeadWidth = _headWidth;
			cc.Direction = _direction;

			cc.CopyCommonDataWithoutEffectFrom(this);
			return cc;
		}
				
		/// <summary>
		/// arrow head on right, width is the entire, head length is _headWidth * width
		/// </summary>
		protected override void ConstructOutlinePointsRight(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsRight(r, _headWidth, pts);
		}

		/// <summary>
		/// arrow head on left
		/// </summary>
		protected override void ConstructOutlinePointsLeft(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsLeft(r, _headWidth, pts);
		}

		/// <summary>
		/// arrow head on up
		/// </summary>
		protected override void ConstructOutlinePointsUp(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsUp(r, _headWidth, pts);
		}

		/// <summary>
		/// arrow head on down
		/// </summary>		
		protected override void ConstructOutlinePointsDown(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePointsDown(r, _headWidth, pts);
		}

		public override double CalcArea()
		{
			// "the mid-line is a certain width" - like a quadrilateral			
			double lenWidth, area = 0;

			// Subtracts the two front triangles and the back notch, which together equal extent ×
			// headWidth × cross extent. Example: Right in a 100×40 rectangle with headWidth 0.25
			// gives 4000 - 40·25 = 3000. A direction not listed returns 0.
			switch (_direction)
			{
				case ArrowDirection.Left:
				case ArrowDirection.Right:
					lenWidth = _rect.Width * _headWidth;
					area = _rect.Width * _rect.Height - _rect.Height * lenWidth;
					break;
				case ArrowDirection.Down:
				case ArrowDirection.Up:
					lenWidth = _rect.Height * _headWidth;
					area = _rect.Width * _rect.Height - _rect.Width * lenWidth;
					break;
			}
			
			return area;
		}

		public static List<PointF> CalcOutlinePoints(RectangleF r, ArrowDirection direction, double headWidth)
		{
			List<PointF> pts = new List<PointF>();
			// A direction not listed below leaves the list empty.
			switch (direction)
			{
				case ArrowDirection.Left:
					ConstructOutlinePointsLeft(r, headWidth, pts);
					break;
				case ArrowDirection.Right:
					ConstructOutlinePointsRight(r, headWidth, pts);
					break;
				case ArrowDirection.Up:
					ConstructOutlinePointsUp(r, headWidth, pts);
					break;
				case ArrowDirection.Down:
					ConstructOutlinePointsDown(r, headWidth, pts);
					break;
			}
			return pts;
		}

		static void ConstructOutlinePointsRight(RectangleF r, double headWidth, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			// Clearing lets a caller reuse the same list; pts[0] is read back below, so the first
			// corner must be added before the shoulder.
			pts.Clear();

			float x = (float)left;
			float y = (float)top;
			pts.Add(new PointF(x, y));

			// The front shoulders sit headWidth·W back from the right edge, and the notch reaches
			// the same depth in from the left, so the band stays equally thick. With r =
			// (0,0,100,40) and headWidth 0.25 the points are (0,0), (75,0), (100,20), (75,40),
			// (0,40), (25,20).
			x = (float)(left + r.Width * (1 - headWidth));
			y = pts[0].Y;
			pts.Add(new PointF(x, y));

			x = (float)right;
			y = (float)((top + bottom) / 2);
			pts.Add(new PointF(x, y));
			x = (float)(left + r.Width * (1 - headWidth));
			y = (float)bottom;
			pts.Add(new PointF(x, y));

			x = (float)left;
			y = (float)bottom;
			pts.Add(new PointF(x, y));
			x = (float)(left + r.Width * headWidth);
			y = (float)((top + bottom) / 2);
			pts.Add(new PointF(x, y));
		}
			
		static void ConstructOutlinePointsLeft(RectangleF r, double headWidth, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			pts.Clear();

			float x = (float)right;
			float y = (float)top;
			pts.Add(new PointF(x, y));

			// Mirror of the right case: the shoulders are headWidth·W in from the left and the
			// notch headWidth·W in from the right.
			x = (float)(left + r.Width * headWidth);
			y = pts[0].Y;
			pts.Add(new PointF(x, y));

			x = (float)left;
			y = (float)((top + bottom) / 2);
			pts.Add(new PointF(x, y));
			x = (float)(left + r.Width * headWidth);
			y = (float)bottom;
			pts.Add(new PointF(x, y));

			x = (float)right;
			y = (float)bottom;
			pts.Add(new PointF(x, y));
			x = (float)(right - r.Width * headWidth);
			y = (float)((top + bottom) / 2);
			pts.Add(new PointF(x, y));
		}
			
		static void ConstructOutlinePointsUp(RectangleF r, double headWidth, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			pts.Clear();

			float x = (float)left;
			float y = (float)bottom;
			pts.Add(new PointF(x, y));
			x = (float)left;
			// Vertical arrows measure the head depth from the height; the shoulders are
			// headWidth·H below the top tip and the notch is headWidth·H above the bottom.
			y = (float)(top + r.Height * headWidth);
			pts.Add(new PointF(x, y));

			x = (float)((left + right) / 2);
			y = (float)top;
			pts.Add(new PointF(x, y));
			x = (float)right;
			y = (float)(top + r.Height * headWidth);
			pts.Add(new PointF(x, y));

			x = (float)right;
			y = (float)bottom;
			pts.Add(new PointF(x, y));
			x = (float)((left + right) / 2);
			y = (float)(bottom - r.Height * headWidth);
			pts.Add(new PointF(x, y));
		}
				
		static void ConstructOutlinePointsDown(RectangleF r, double headWidth, List<PointF> pts)
		{
			double left = r.Left;
			double top = r.Top;
			double right = r.Right;
			double bottom = r.Bottom;

			pts.Clear();

			float x = (float)left;
			float y = (float)top;
			pts.Add(new PointF(x, y));
			x = (float)left;
			// Mirror of the up case, with the tip at the bottom and the notch reaching down from
			// the top edge.
			y = (float)(bottom - r.Height * headWidth);
			pts.Add(new PointF(x, y));

			x = (float)((left + right) / 2);
			y = (float)bottom;
			pts.Add(new PointF(x, y));
			x = (float)right;
			y = (float)(bottom - r.Height * headWidth);
			pts.Add(new PointF(x, y));

			x = (float)right;
			y = (float)top;
			pts.Add(new PointF(x, y));
			x = (float)((left + right) / 2);
			y = (float)(top + r.Height * headWidth);
			pts.Add(new PointF(x, y));
		}		
	}
}
