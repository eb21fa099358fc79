/*
 * Draws a four-point trapezoid inside the shape rectangle: the primary base spans the full width,
 * and the opposite side is inset by the secondary base offset at both ends. The primary base lies
 * on top only for Top; any other position puts it at the bottom. Changing the offset or the
 * position rebuilds the outline, and FlipX or FlipXY switches the base position.
 */
#region Using Directives

using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

#endregion Using Directives

namespace valsaVia.Render
{
	/// <summary>
	///     Draw an trapezoid whose top side is parallel to the bottom side.
	/// </summary>
	public class ShapeTrapezoid : ShapeBlock
	{
		private double _secondaryBaseOffset;

		private PrimaryBasePosition _primaryBasePosition = PrimaryBasePosition.Bottom;

		public ShapeTrapezoid()
		{
			_type = ShapeType.Trapezoid;
		}

		#region iShape interface implementation

		public void YFlipShape()
		{
			UtilShape.YFlipPrimaryBasePosition(ref _primaryBasePosition);
			UpdateOutlinePoints();
			UpdateShapeEffectResource(ShapeSettingsType.Shape);
		}

		/// <summary>
		/// Assigning the property only rebuilds the outline; this method also updates the shape
		/// effect resource.
		/// </summary>
		public void SetPrimaryBasePosition(PrimaryBasePosition data)
		{
			PrimaryBasePosition = data;
			UpdateShapeEffectResource(ShapeSettingsType.Shape);
		}

		public double SecondaryBaseOffset
		{
			get { return _secondaryBaseOffset; }

			set
			{
				// Only negatives are corrected here; the half-width cap is applied when the
				// outline is built, so the stored value survives resizing.
				_secondaryBaseOffset = value;

				// ensure the offset is positive
				if (_secondaryBaseOffset < 0)
				{
					_secondaryBaseOffset = 0;
				}

				UpdateOutlinePoints();
			}
		}

		public PrimaryBasePosition PrimaryBasePosition
		{
			get { return _primaryBasePosition; }
			set
			{
				_primaryBasePosition = value;
				UpdateOutlinePoints();
			}
		}

		public override object Clone()
		{
			var shape = new ShapeTrapezoid();
			shape.SetData(_rect);
			shape.SecondaryBaseOffset = SecondaryBaseOffset;
			shape.PrimaryBasePosition = PrimaryBasePosition;
			shape.CopyCommonDataFrom(this);
			shape.UpdateRoundCornerPoints();
			return shape;
		}

		public override IShape CloneWithoutEffectResources()
		{
			var shape = new ShapeTrapezoid();
			shape.SetData(_rect);
			shape.SecondaryBaseOffset = SecondaryBaseOffset;
			shape.PrimaryBasePosition = PrimaryBasePosition;
			shape.CopyCommonDataWithoutEffectFrom(this);
			return shape;
		}

		protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
		{
			double offset = _secondaryBaseOffset;

			// With the offset at or past half the width, the two inset corners meet, giving a
			// triangle.
			if (offset >= r.Width/2f)
			{
				offset = r.Width/2f;
			}

			pts.Clear();

			double x, y;

			switch (_primaryBasePosition)
			{
				case PrimaryBasePosition.Top:
				{
					x = r.Left;
					y = r.Top;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Right;
					y = r.Top;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Right - offset;
					y = r.Bottom;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Left + offset;
					y = r.Bottom;
					pts.Add(new PointF((float) x, (float) y));
					break;
				}

				// For a 100 by 40 box at the origin with offset 20, this yields (20,0), (80,0),
				// (100,40), (0,40).
				default:
				{
					x = r.Left + offset;
					y = r.Top;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Right - offset;
					y = r.Top;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Right;
					y = r.Bottom;
					pts.Add(new PointF((float) x, (float) y));
					x = r.Left;
					y = r.Bottom;
					pts.Add(new PointF((float) x, (float) y));
					break;
				}
			}
		}

		public override double CalcArea()
		{
			double height = _rect.Height;

			// Get the primary base length
			double secondaryBaseLength = _rect.Width;

			// Get the secondary base length
			double primaryBaseLength = (_rect.Width) - (_secondaryBaseOffset*2d);

			// Clamping at zero matches the half-width cap in the outline: 100 by 40 with offset 20
			// gives (100 + 60) * 40 / 2 = 3200, and offset 60 gives (100 + 0) * 40 / 2 = 2000.
			if (primaryBaseLength < 0d)
				primaryBaseLength = 0d;

			return ((secondaryBaseLength + primaryBaseLength)*height/2d);
		}

		public override void FlipShape(FlipResult flip)
		{
			// Any other FlipResult leaves the shape unchanged.
			if (flip == FlipResult.FlipX || flip == FlipResult.FlipXY)
			{
				YFlipShape();
			}
		}

		#endregion iShape interface implementation
	}
}
