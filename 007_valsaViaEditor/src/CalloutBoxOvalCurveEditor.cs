/*
 * Edits an oval callout whose pointer is a curve from a base point on the oval, through a Bezier
 * control point, to the tip. Three handles are registered. The base point is stored as an angle
 * around the body box center rather than as a position, so dragging it converts the point into an
 * angle. One MoveCustomControlPointTo overload writes into a given shape, and the other sends a
 * ShapeDataItem through _editNotifier.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	internal class CalloutBoxOvalCurveEditor : CalloutBoxOvalEditor
	{
		public override void DrawControlPoints(Graphics g)
		{
			List<PointF> list = GetCustomControlPoints();
			EditorHelper.DrawControlPoints(g, 
				_imageSpaceConverter, 
				_selectedShapeDrawer, 
				list);
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
			List<PointF> list = GetCustomControlPoints();
			EditorHelper.DrawControlPointsWithTransformation(g,
				_imageSpaceConverter, 
				_selectedShapeDrawer,
				_shape.Center, list);
		}

		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxOvalCurve shape = _shape as ShapeCalloutBoxOvalCurve;
			PointF tip = shape.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, tip);

			PointF ptPosition = shape.GetBasePointPhysicalPosition();
			_controlPointManager.AddControlPoint(ControlPointType.LineBasePoint, ptPosition);

			PointF ptBezierControlPoint = shape.BezierControlPoint;
			_controlPointManager.AddControlPoint(ControlPointType.BezierControlPoint, ptBezierControlPoint);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxOvalCurve shapeCalloutBox = shape as ShapeCalloutBoxOvalCurve;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					// The tip is set through SetTip rather than by assigning a property.
					shapeCalloutBox.SetTip(pt);
					break;
				case ControlPointType.LineBasePoint:
					{
						PointF center = UtilGraphic.CalcRectangleFCenter(shapeCalloutBox.BodyBox);
						// A point exactly on the center has no direction, so the drag is ignored
						// and BasePointAngle keeps its value.
						if (pt == center)
							break;

						double angle = UtilGraphic.CalcLineAngleDegree(center, pt);
						// The stored angle is the line angle from the center plus 90 degrees, so a
						// computed angle of 0 is saved as 90. The notifier overload applies the
						// same offset.
						angle += 90;
						shapeCalloutBox.BasePointAngle = angle;
					}
					break;
				case ControlPointType.BezierControlPoint:
					shapeCalloutBox.BezierControlPoint = pt;
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxOvalCurve shapeCalloutBox = _shape as ShapeCalloutBoxOvalCurve;
			// de stays null when the base point is dragged onto the center, and in that case no
			// modify request is fired.
			ShapeDataItem de = null;
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					de = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
					break;
				case ControlPointType.LineBasePoint:
					{
						PointF center = UtilGraphic.CalcRectangleFCenter(shapeCalloutBox.BodyBox);
						if (pt != center)
						{
							double angle = UtilGraphic.CalcLineAngleDegree(center, pt);
							angle += 90;
							de = new ShapeDataItem(ShapePropertyType.BasePointAngle, angle);
						}
					}
					break;
				case ControlPointType.BezierControlPoint:
					de = new ShapeDataItem(ShapePropertyType.BezierControlPoint, pt);
					break;
			}
			if (de != null)
			{
				_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
			}
		}

		private List<PointF> GetCustomControlPoints()
		{
			PointF pt0;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.Tip, out pt0)))
				return null;
			PointF pt;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.LineBasePoint, out pt)))
				return null;
			PointF pt2;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.BezierControlPoint, out pt2)))
				return null;
			// The order is base point, tip, then Bezier control point; null is returned if any of
			// the three is missing.
			List<PointF> list = new List<PointF>() { pt, pt0, pt2 };
			return list;
		}
	}
}
