/*
 * Edits a rectangular callout whose pointer is a two-segment line running from a base point on the
 * box edge, through a middle point, to the tip. Three handles are registered. Depending on the
 * MoveCustomControlPointTo overload, each drag either writes the new value into a shape directly
 * or sends a ShapeDataItem through _editNotifier. Base point placement uses the inherited
 * CalcBasePoint, so the base can jump to whichever box side is nearest the dragged point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	internal class CalloutBoxLine2Editor : CalloutBoxLineEditor
	{
		/// <summary>
		/// Handles are added as tip, base point, then middle point; other methods look them up by
		/// type, so this order does not matter to them.
		/// </summary>
		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxRectLine2 shape = (ShapeCalloutBoxRectLine2)_shape;
			PointF tip = shape.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, tip);

			PointF ptPosition = shape.GetBasePointPhysicalPosition();
			_controlPointManager.AddControlPoint(ControlPointType.LineBasePoint, ptPosition);

			PointF ptMiddle = shape.MidPoint;
			_controlPointManager.AddControlPoint(ControlPointType.LineMiddlePoint, ptMiddle);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine2 shapeCalloutBox = shape as ShapeCalloutBoxRectLine2;
			BoxBasePoint bbp = null;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					shapeCalloutBox.Tip = pt;
					break;
				case ControlPointType.LineMiddlePoint:
					shapeCalloutBox.MidPoint = pt;
					break;
				case ControlPointType.LineBasePoint:
					{
						// CalcBasePoint picks the nearest box side and the fraction along it, and
						// the result is copied into the shape's existing BoxBasePoint.
						bbp = CalcBasePoint(shapeCalloutBox, pt);
						shapeCalloutBox.BoxBasePoint.CopyFrom(bbp);
					}
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine2 shapeCalloutBox = _shape as ShapeCalloutBoxRectLine2;
			BoxBasePoint bbp = null;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					{
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
						_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
					}
					break;
				case ControlPointType.LineMiddlePoint:
					{
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.TipMidPoint, pt);
						_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
					}
					break;
				case ControlPointType.LineBasePoint:
					{
						bbp = CalcBasePoint(shapeCalloutBox, pt);
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.BoxBasePoint, bbp);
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
			PointF pt1;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.LineMiddlePoint, out pt1)))
				return null;
			PointF pt;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.LineBasePoint, out pt)))
				return null;
			// The order is base, middle, tip, so the list follows the line from the box outward;
			// if any of the three handles is missing, null is returned.
			List<PointF> list = new List<PointF>() { pt, pt1, pt0 };
			return list;
		}

		public override bool IsCurrentControlPointNormalizable()
		{
			if (_currentControlPoint == null)
				return false;
			// The base point is excluded because its position is bound to a box side.
			return UtilEditShape.IsFrameCorner(_currentControlPoint) ||
				_currentControlPoint.Type == ControlPointType.LineMiddlePoint ||
				_currentControlPoint.Type == ControlPointType.Tip;
		}

		public override void ConstrainCurrentControlPoint(float xImagePos,
			float yImagePos,
			out float xImagePosNew,
			out float yImagePosNew)
		{
			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			if (_currentControlPoint == null)
				return;
			ShapeCalloutBoxRectLine2 shape = _shape as ShapeCalloutBoxRectLine2;
			if (shape == null)
				return;
			if (UtilEditShape.IsFrameCorner(_currentControlPoint))
			{
				ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
				return;
			}

			switch (_currentControlPoint.Type)
			{
				// Each segment is snapped around its own inner end: the middle point relative to
				// the base point, and in the next case the tip relative to the middle point.
				// Dragging the tip therefore depends only on MidPoint and leaves the first segment
				// unchanged.
				case ControlPointType.LineMiddlePoint:
					{
						PointF ptPosition = shape.GetBasePointPhysicalPosition();
						NormalizeTipLineVertex(ptPosition, ref xImagePosNew, ref yImagePosNew);
					}
					break;
				case ControlPointType.Tip:
					{
						PointF ptPosition = shape.MidPoint;
						NormalizeTipLineVertex(ptPosition, ref xImagePosNew, ref yImagePosNew);
					}
					break;
			}
		}
	}
}
