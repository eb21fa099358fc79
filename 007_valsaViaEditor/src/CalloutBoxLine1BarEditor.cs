/*
 * Edits a rectangular callout whose pointer line has one bar segment, with two custom handles: the
 * tip and the base point on the box edge. SetCustomControlPoints registers both handles from the
 * shape. A drag goes through one of two MoveCustomControlPointTo overloads. One writes the values
 * straight into a given shape, and the other wraps them in a ShapeDataItem sent through
 * _editNotifier. Moving the base point updates two values together, the BoxBasePoint from
 * CalcBasePoint and the bar position from CalcBaseBarPosition, both derived from the same dragged
 * point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	internal class CalloutBoxLine1BarEditor : CalloutBoxLineEditor
	{
		/// <summary>
		/// Registers the tip first and then the base point at its physical spot on the box edge;
		/// GetCustomControlPoints reads them back by type, not by order.
		/// </summary>
		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxRectLine1Bar shape = (ShapeCalloutBoxRectLine1Bar)_shape;
			PointF tip = shape.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, tip);

			PointF ptPosition = shape.GetBasePointPhysicalPosition();
			_controlPointManager.AddControlPoint(ControlPointType.LineBasePoint, ptPosition);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine1Bar shapeCalloutBox = shape as ShapeCalloutBoxRectLine1Bar;
			BoxBasePoint bbp = null;
			double position = 0;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					shapeCalloutBox.Tip = pt;
					break;
				case ControlPointType.LineBasePoint:
					{
						// The base point keeps its current side and the bar position is clamped to
						// 0..1; both are computed from the same point before either is written, so
						// they stay consistent.
						bbp = CalcBasePoint(shapeCalloutBox, pt);
						position = CalcBaseBarPosition(shapeCalloutBox, pt);
						shapeCalloutBox.BoxBasePoint.CopyFrom(bbp);
						shapeCalloutBox.BaseBarPosition = position;
					}
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine1Bar shapeCalloutBox = _shape as ShapeCalloutBoxRectLine1Bar;
			BoxBasePoint bbp = null;
			double position = 0;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					{
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
						_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
					}
					break;
				case ControlPointType.LineBasePoint:
					{
						bbp = CalcBasePoint(shapeCalloutBox, pt);
						position = CalcBaseBarPosition(shapeCalloutBox, pt);
						// Base point and bar position are bundled into one BarBasePointData so a
						// single modify request carries both values.
						BarBasePointData data = new BarBasePointData(bbp, position);
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.BarBasePoint, data);
						_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
					}
					break;
			}
		}

		protected override List<PointF> GetCustomControlPoints()
		{
			PointF pt0;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.Tip, out pt0)))
				return null;
			PointF pt;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.LineBasePoint, out pt)))
				return null;
			// The base point comes before the tip, so the list runs from the box outward; if
			// either handle is missing, null is returned instead of a partial list.
			List<PointF> list = new List<PointF>() { pt, pt0 };
			return list;
		}

		public override bool IsCurrentControlPointNormalizable()
		{
			// Only frame corners and the tip can be normalized; the base point is tied to a box
			// side and is left out.
			if (_currentControlPoint == null)
				return false;
			return UtilEditShape.IsFrameCorner(_currentControlPoint) ||
				_currentControlPoint.Type == ControlPointType.Tip;
		}

		public override void ConstrainCurrentControlPoint(float xImagePos,
			float yImagePos,
			out float xImagePosNew,
			out float yImagePosNew)
		{
			// Outputs start as the raw position, so every early return leaves the point
			// unconstrained.
			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			if (_currentControlPoint == null)
				return;
			ShapeCalloutBoxRectLine1Bar shape = _shape as ShapeCalloutBoxRectLine1Bar;
			if (shape == null)
				return;
			if (UtilEditShape.IsFrameCorner(_currentControlPoint))
			{
				ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
				return;
			}

			switch (_currentControlPoint.Type)
			{
				case ControlPointType.Tip:
					{
						// The tip is snapped relative to the base point, the other end of the
						// single line.
						PointF ptPosition = shape.GetBasePointPhysicalPosition();
						NormalizeTipLineVertex(ptPosition, ref xImagePosNew, ref yImagePosNew);
					}
					break;
			}
		}

		/// <summary>
		/// Unlike the base version, this keeps the side already stored on the shape and only
		/// recomputes the fraction along it, so dragging never moves the base point to another
		/// side. For a Top side with BodyBox X 10 and Width 100, a point at X 60 gives Position
		/// 0.5; a zero-sized box leaves Position at 0.
		/// </summary>
		protected override BoxBasePoint CalcBasePoint(ShapeCalloutBoxRectLine shape, PointF pt)
		{
			RectangleF rect = shape.BodyBox;

			double position = 0;
			switch (shape.BoxBasePoint.Side)
			{
				case BoxSide.Left:
				case BoxSide.Right:
					if (rect.Height > 0)
						position = (pt.Y - rect.Y) / rect.Height;
					break;
				case BoxSide.Top:
				case BoxSide.Bottom:
					if (rect.Width > 0)
						position = (pt.X - rect.X) / rect.Width;
					break;
			}

			BoxBasePoint bbp = new BoxBasePoint()
			{
				Side = shape.BoxBasePoint.Side,
				Position = position
			};

			return bbp;
		}

		/// <summary>
		/// Converts the dragged point into a 0..1 fraction across the body box along the bar's
		/// orientation. With BodyBox Y 20, Height 40 and a vertical bar, a point at Y 70 gives
		/// 1.25, which is clamped to 1; a null shape or a zero size yields 0.
		/// </summary>
		private double CalcBaseBarPosition(ShapeCalloutBoxRectLine1Bar shape, PointF pt)
		{
			if (shape == null)
				return 0;
			double width = shape.BodyBox.Width;
			double height = shape.BodyBox.Height;

			double dPos = 0;
			switch (shape.BarOrientation)
			{
				case valsaVia.Interface.LineOrientation.Vertical:
					if (height > 0)
						dPos = (pt.Y - shape.BodyBox.Y) / height;
					break;
				case valsaVia.Interface.LineOrientation.Horizontal:
					if (width > 0)
						dPos = (pt.X - shape.BodyBox.X) / width;
					break;
			}
			if (dPos < 0)
				dPos = 0;
			if (dPos > 1)
				dPos = 1;
			return dPos;
		}
	}
}
