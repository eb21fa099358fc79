/*
 * Edits a rectangular callout. The body box is drawn as the selection frame, and three handles
 * control the tip point, where the tip base sits along a side, and how wide the base is.
 * SetCustomControlPoints places the handles from the shape's CalcTipBasePoints result. The
 * MoveCustomControlPointTo overloads turn a dragged position into TipBasePosition, a fraction
 * along the current side, or into TipBaseSize, a negated percentage. CalcTipBasePosition and
 * CalcTipBaseSize compute the raw values, and the Adjust helpers clamp them to the body box. One
 * overload writes the shape directly; the other only raises a modify request through
 * _editNotifier.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;


namespace valsaVia.Editor
{
	/// <summary>
	/// CalloutBox方框的编辑器。
	/// </summary>
	internal class CalloutBoxRectEditor : RectangleEditor
	{

		public CalloutBoxRectEditor()
		{
			_canMoveMainBody = true;
		}

		protected override void DrawFrame(Graphics g)
		{
			// The frame follows the body box only, not an outline that includes the tip.
			RectangleF rect = GetBodyBox();

			rect = CoordConverterHelper.Image2View(_imageSpaceConverter, rect);

			_selectedShapeDrawer.DrawFrame(g, rect);
		}

		protected override void DrawFrameWithTransformation(Graphics g)
		{
			// Nothing is drawn when _supportBoundary is false. Otherwise the view-space box is
			// made relative to the shape's centre, also converted to view space.
			if (_supportBoundary)
			{
				RectangleF rect = GetBodyBox();

				rect = CoordConverterHelper.Image2View(_imageSpaceConverter, rect);

				PointF ptCenter = _shape.Center;
				ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

				UtilGraphic.RelateToPoint(ref rect, ptCenter);

				_selectedShapeDrawer.DrawFrame(g, rect);
			}
		}

		protected override RectangleF GetBodyBox()
		{
			return ((ShapeCalloutBoxRect)_shape).BodyBox;
		}

		public override void DrawControlPoints(Graphics g)
		{
			EditorHelper.DrawControlPoints2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
				new ControlPointType[]{ControlPointType.Tip, ControlPointType.PhysicalTipBase, ControlPointType.TipBaseSize});
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
			EditorHelper.DrawControlPointsWithTransformation2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center,
				new ControlPointType[] { ControlPointType.Tip, ControlPointType.PhysicalTipBase, ControlPointType.TipBaseSize });
		}

		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxRect coloutBox = (ShapeCalloutBoxRect)_shape;

			//Tip
			PointF posTip = coloutBox.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, posTip);

			//Tip Cone Base
			PointF pt1 = default(PointF), ptMid = default(PointF);
			BoxSide side = default(BoxSide);
			coloutBox.CalcTipBasePoints(out pt1, out ptMid, out side);

			// CalcTipBasePoints gives the middle of the base in the first out and its end in the
			// second. The size handle sits on the end and the position handle on the middle.
			_controlPointManager.AddControlPoint(ControlPointType.TipBaseSize, ptMid);
			_controlPointManager.AddControlPoint(ControlPointType.PhysicalTipBase, pt1);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRect calloutBoxRect = shape as ShapeCalloutBoxRect;

            double tipBasePosition, tipBaseSize;

            PointF pt = new PointF(x, y);

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					calloutBoxRect.SetTip(pt);
					break;

				case ControlPointType.PhysicalTipBase:
					tipBasePosition = CalcTipBasePosition(calloutBoxRect, pt);
					calloutBoxRect.TipBasePosition = tipBasePosition;
					break;

				case ControlPointType.TipBaseSize:
					tipBaseSize = CalcTipBaseSize(calloutBoxRect, pt);
					calloutBoxRect.TipBaseSize = tipBaseSize;
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRect calloutBoxRect = _shape as ShapeCalloutBoxRect;
			ShapeDataItem item = null;

            double tipBasePosition, tipBaseSize;

            PointF pt = new PointF(x, y);

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					item = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
					break;

				case ControlPointType.PhysicalTipBase:
					tipBasePosition = CalcTipBasePosition(calloutBoxRect, pt);
					item = new ShapeDataItem(ShapePropertyType.TipBasePosition, tipBasePosition);
					break;

				case ControlPointType.TipBaseSize:
					tipBaseSize = CalcTipBaseSize(calloutBoxRect, pt);
					item = new ShapeDataItem(ShapePropertyType.TipBaseSize, tipBaseSize);
					break;
			}

			if (item != null)
			{
				_editNotifier.FireEvent_AskToModifyShape(_shape, item);
			}
		}

		private double CalcTipBasePosition(ShapeCalloutBoxRect shape, PointF pt)
		{
			double tipBasePosition = 0;
			if (shape == null)
			{
				return 0;
			}

			PointF ptBegin = default(PointF), ptMid = default(PointF);
			BoxSide side = default(BoxSide);

			RectangleF rBox = shape.BodyBox;

			shape.CalcTipBasePoints(out ptBegin, out ptMid, out side);
			// The physical base size comes from the current TipBaseSize, so the new position can
			// be clamped to keep the whole base on the side.
			double size = ShapeCalloutBoxRect.CalcPhysicalTipBaseSize(rBox, side, shape.TipBaseSize);

			switch (side)
			{
				case BoxSide.Top:
				case BoxSide.Bottom:
					{
						if (rBox.Width <= 0)
						{
							tipBasePosition = 0;
						}
						else
						{
							// The position is the fraction of the side measured from its left or
							// top: with rBox.X 50, width 200 and pt.X 150 it is 0.5. A side of
							// zero or negative length gives 0.
							tipBasePosition = (pt.X - rBox.X) / (rBox.Width);
						}
					}
					break;

				case BoxSide.Left:
				case BoxSide.Right:
					{
						if (rBox.Height <= 0)
						{
							tipBasePosition = 0;
						}
						else
						{
							tipBasePosition = (pt.Y - rBox.Y) / (rBox.Height);
						}
					}
					break;

				default:
					break;
			}

			// A side outside the four cases leaves 0, which the clamp then holds within the
			// allowed range.
			AdjustTipBasePositionValue(rBox, size, side, ref tipBasePosition);

			return tipBasePosition;
		}

		private double CalcTipBaseSize(ShapeCalloutBoxRect shape, PointF pt)
		{
			double tipBaseSize = 0;
			if (shape == null)
			{
				return 0;
			}

			PointF ptBaseCenter = default(PointF), ptTipPos = default(PointF);
			BoxSide side = default(BoxSide);

			RectangleF rBox = shape.BodyBox;

			shape.CalcTipBasePoints(out ptBaseCenter, out ptTipPos, out side);

			switch (side)
			{
				case BoxSide.Top:
				case BoxSide.Bottom:
					{
						// Only a drop with a smaller X or Y than the base centre counts; it gives
						// twice the distance as a fraction of the side. For example, centre X 100,
						// pt.X 60 and width 200 give 0.4. A drop on the other side leaves 0.
						if (rBox.Width > 0 && ptBaseCenter.X > pt.X)
						{
							tipBaseSize = (ptBaseCenter.X - pt.X) * 2f / (rBox.Width);
						}
					}
					break;

				case BoxSide.Left:
				case BoxSide.Right:
					{
						if (rBox.Height > 0 && ptBaseCenter.Y > pt.Y)
						{
							tipBaseSize = (ptBaseCenter.Y - pt.Y) * 2f / (rBox.Height);
						}
					}
					break;

				default:
					break;
			}

			AdjustTipBaseSize(rBox, ptBaseCenter, side, ref tipBaseSize);

			// The clamped fraction is stored as a negated percentage: 0.4 becomes -40.
			tipBaseSize = -100 * tipBaseSize;

			return tipBaseSize;
		}

		private void AdjustTipBasePositionValue(RectangleF rBox, double physicalTipBaseSize, BoxSide side,
			ref double tipBasePosition)
		{
			double halfTipSize = 0, upper = 0;

			switch (side)
			{
				case BoxSide.Top:
				case BoxSide.Bottom:
					{
						if (rBox.Width > 0)
						{
							// Half the base size as a fraction of the side: a physical size of 40
							// on a width of 200 gives 0.1.
							halfTipSize = physicalTipBaseSize / (2 * rBox.Width);
						}
					}
					break;

				case BoxSide.Left:
				case BoxSide.Right:
					{
						if (rBox.Height > 0)
						{
							halfTipSize = physicalTipBaseSize / (2 * rBox.Height);
						}
					}
					break;

				default:
					break;
			}

			// Capped at 0.5 so the lower limit never passes the upper one. With 0.1 the position
			// is held in [0.1, 0.9], keeping both ends of the base inside the side.
			if (halfTipSize > 0.5f)
			{
				halfTipSize = 0.5f;
			}
			upper = 1 - halfTipSize;

			if (tipBasePosition < halfTipSize)
			{
				tipBasePosition = halfTipSize;
			}

			if (tipBasePosition > upper)
			{
				tipBasePosition = upper;
			}
		}

		private void AdjustTipBaseSize(RectangleF rBox, PointF ptBaseCenter, BoxSide side,
			ref double tipBaseSize)
		{
			double maxLimit;

			switch (side)
			{
				case BoxSide.Top:
				case BoxSide.Bottom:
					{
						maxLimit = rBox.Right;
						// Shrinks the size so the far half of the base does not pass rBox.Right.
						// With centre X 180, Right 200, width 200 and size 0.4 the base would
						// reach 220, so the size becomes 0.2.
						if (rBox.Width > 0 && ptBaseCenter.X + tipBaseSize * rBox.Width / 2 > maxLimit)
						{
							tipBaseSize = (maxLimit - ptBaseCenter.X) * 2f / (rBox.Width);
						}
					}
					break;

				case BoxSide.Left:
				case BoxSide.Right:
					{
						// The same limit applies against rBox.Bottom for vertical sides.
						maxLimit = rBox.Bottom;
						if (rBox.Height > 0 && ptBaseCenter.Y + tipBaseSize * rBox.Height / 2 > maxLimit)
						{
							tipBaseSize = (maxLimit - ptBaseCenter.Y) * 2f / (rBox.Height);
						}
					}
					break;

				default:
					break;
			}

			// Whatever the side, the result is finally held in [0, 1].
			if (tipBaseSize < 0)
			{
				tipBaseSize = 0;
			}

			if (tipBaseSize > 1)
			{
				tipBaseSize = 1;
			}
		}
	}

}
