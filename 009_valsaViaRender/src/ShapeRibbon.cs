/*
 * Draws a rectangle with a V-shaped notch cut into its left and right sides, each notch meeting
 * its side at the vertical middle. The notch depth is stored as a ratio of the rectangle height
 * and is turned into a length only when needed, capped at half the width. Changing the ratio
 * rebuilds the outline, and the area subtracts both notches from the rectangle.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

#endregion Using Directives

namespace valsaVia.Render
{
	public class ShapeRibbon : ShapeBlock
	{
		/// <summary>
		/// This is a ratio to the rectangle height, not a length: 0.3 on a box 40 high gives
		/// notches 12 deep.
		/// </summary>
		public const double DefaultRibbonTipSize = 0.3;
		public const double MinRibbonTipSize = 0.0f;
		public const double MaxRibbonTipSize = 10000f;
		protected double _ribbonTipSize = DefaultRibbonTipSize;

		public ShapeRibbon()
		{
			_type = ShapeType.Ribbon;
		}

		#region iShape interface implementation

		public virtual bool SetPhysicalRibbonTipSize(double physicalSize)
		{
			bool bHandled = false;

			// With zero height no ratio can be derived, so the current ratio is kept and false is
			// returned.
			if (_rect.Height > 0)
			{
				RibbonTipSize = CalcRibbonTipSize(_rect, physicalSize);

				bHandled = true;
			}

			return bHandled;
		}

		public double RibbonTipSize
		{
			get { return _ribbonTipSize; }

			set
			{
				_ribbonTipSize = value;
				UtilValueRange.ClampDouble(ref _ribbonTipSize, MinRibbonTipSize, MaxRibbonTipSize);
				UpdateOutlinePoints();
			}
		}

		public virtual double PhysicalRibbonTipSize
		{
			get
			{
				double tipSizeInPhysical = RibbonTipSize*_rect.Height;

				// The length is capped at half the width, so the two notches can at most meet in
				// the middle; a ratio of 2 on a 100 by 40 box gives 80, which is clamped to 50.
				UtilValueRange.ClampDouble(ref tipSizeInPhysical, 0, _rect.Width/2f);

				return tipSizeInPhysical;
			}
		}

		public override object Clone()
		{
			var shape = new ShapeRibbon();
			shape.SetData(_rect);
			shape.RibbonTipSize = RibbonTipSize;
			shape.CopyCommonDataFrom(this);
			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			var shape = new ShapeRibbon();
			shape.SetData(_rect);
			shape.RibbonTipSize = RibbonTipSize;
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}

		protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
		{
			ConstructOutlinePoints(r, PhysicalRibbonTipSize, pts);
		}

		public override double CalcArea()
		{
			// Each notch is a triangle whose base is the height and whose depth is the tip, so the
			// two together remove height times tip: a 100 by 40 box with tip 12 gives 4000 - 480 =
			// 3520.
			return AreaMeasurementHelper.CalcAreaForRect(_rect) - (_rect.Height*PhysicalRibbonTipSize);
		}

		// compute the points constructing this shape
		public static void ConstructOutlinePoints(RectangleF r, double physicalRibbonTipSize, List<PointF> pts)
		{
			if (pts != null)
			{
				pts.Clear();

				double midY = (r.Y + r.Bottom)/2f;

				//top side
				UtilArray.AddPoint(pts, r.X, r.Y);
				UtilArray.AddPoint(pts, r.Right, r.Y);

				//right side
				UtilArray.AddPoint(pts, r.Right - physicalRibbonTipSize, midY);
				UtilArray.AddPoint(pts, r.Right, r.Bottom);

				//bottom
				UtilArray.AddPoint(pts, r.Left, r.Bottom);

				//left side
				UtilArray.AddPoint(pts, r.Left + physicalRibbonTipSize, midY);
			}
		}

		//Given a size, compute the amount of ribbon tip. 
		//The physical size is the physical size of the ribbon tip.
		public static double CalcRibbonTipSize(RectangleF rBox, double physicalSize)
		{
			double tipSize = 0d;

			// The length is capped at half the width before dividing, so on a 100 by 40 box a
			// request of 70 becomes 50 and yields 1.25; zero height yields 0.
			UtilValueRange.ClampDouble(ref physicalSize, MinRibbonTipSize, rBox.Width/2f);

			if (rBox.Height > 0)
			{
				tipSize = physicalSize/rBox.Height;
				UtilValueRange.ClampDouble(ref tipSize, MinRibbonTipSize, MaxRibbonTipSize);
			}

			return tipSize;
		}

		#endregion iShape interface implementation
	}
}
