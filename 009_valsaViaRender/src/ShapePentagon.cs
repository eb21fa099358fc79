namespace valsaVia.Render
{

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using valsaVia.Interface;


/// <summary>
/// Pentagon that points up or down inside its extent rectangle.
/// </summary>
public class ShapePentagon : ShapeRegularPolygon
{
	#region constant variable

	/// <summary>
	/// disthance between the bottom of rect and bottom edge to the height of shape ratios
	/// </summary>
	private const double FactorV = 0.38196601125010515;
	/// <summary>
	/// disthance between right side of rect and edge of shape to the width of shape  ratios
	/// </summary>
	private const double FactorH = 0.19098300562505258;
	public const VerticalDirection DefaultDirection = VerticalDirection.Upward;
	#endregion

	#region member variable
	private VerticalDirection _verticalDirection;// 多边形朝向
	#endregion

	#region Constructor

	public ShapePentagon()
	: base()
	{
		_type = ShapeType.PentagonShape;
	}
	#endregion

	#region property
	/// <summary>
	/// polygon is pointed to top or bottom
	/// </summary>
	public VerticalDirection Direction
	{
		get
		{
			return this._verticalDirection;
		}
		// Setting the direction rebuilds the outline at once.
		set
		{
			_verticalDirection = value;
			UpdateOutlinePoints();
		}
	}
	#endregion

	#region clone

	public override object Clone()
	{
		ShapePentagon shape = new ShapePentagon();
		shape.Extent = _rect;
		// Direction is set through the property, so the outline is rebuilt before the common data
		// is copied.
		shape.Direction = this.Direction;

		// Data member of ShapeBase (B)
		shape.CopyCommonDataFrom(this);

		shape.UpdateRoundCornerPoints();
		return shape;
	}

	public override IShape CloneWithoutEffectResources()
	{
		ShapePentagon shape = new ShapePentagon();
		shape.Extent = _rect;
		shape.Direction = this.Direction;

		// Data member of ShapeBase (B)
		shape.CopyCommonDataWithoutEffectFrom(this);

		return shape;
	}
	#endregion

	#region private method

	/// <summary>
	/// Example: a 100x100 rect gives v≈38.2 and h≈19.1. Upward puts the apex at the top middle, the
	/// side points at y+v, and the base inset by h. Downward mirrors this about the horizontal
	/// axis.
	/// </summary>
	protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
	{
		if (pts == null)
			return;
		double v, h;
		v = r.Height * FactorV;
		h = r.Width * FactorH;
		pts.Clear();

		VerticalDirection direct = this.Direction;
		if (direct == VerticalDirection.Upward) // triangle up
		{
			pts.Add(new PointF((float)(r.X + r.Width / 2), (float)(r.Y)));
			pts.Add(new PointF((float)(r.Right), (float)(r.Y + v)));
			pts.Add(new PointF((float)(r.Right - h), (float)(r.Bottom)));
			pts.Add(new PointF((float)(r.X + h), (float)(r.Bottom)));
			pts.Add(new PointF((float)(r.X), (float)(r.Y + v)));
		}
		else// triangle down
		{
			pts.Add(new PointF((float)(r.X + r.Width / 2), (float)(r.Bottom)));
			pts.Add(new PointF((float)(r.Right), (float)(r.Bottom - v)));
			pts.Add(new PointF((float)(r.Right - h), (float)(r.Top)));
			pts.Add(new PointF((float)(r.X + h), (float)(r.Top)));
            pts.Add(new PointF((float)(r.X), (float)(r.Bottom - v)));
		}

	}
	#endregion

	#region IBidirectionalFlip

	/// <summary>
	/// A vertical or horizontal flip reverses the direction. NonChanged returns without rebuilding
	/// the outline.
	/// </summary>
	public override void FlipShape(FlipResult flip)
	{
		if (flip == FlipResult.None)
			return;

		if (flip == FlipResult.FlipY ||
			flip == FlipResult.FlipX)
		{
			_verticalDirection = Utility.UtilFlip.VerticalFlip(_verticalDirection);
		}

		UpdateOutlinePoints();
	}
	#endregion

}

}
