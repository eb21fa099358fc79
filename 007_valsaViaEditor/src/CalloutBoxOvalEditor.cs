/*
 * Lets the user edit an oval callout through two extra handles: the tip itself and a cone-angle
 * handle on the ellipse of the body box. SetCustomControlPoints places both handles from the
 * shape's current values, and the drawing methods render only those two types. Each
 * MoveCustomControlPointTo overload turns a dragged handle back into a tip point or a
 * ConeAngleForTipBase value. One overload writes to the shape passed in; the other only requests
 * the change through _editNotifier.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;


namespace valsaVia.Editor
{
	/// <summary>
	/// 月形框编辑器
	/// </summary>
	internal class CalloutBoxOvalEditor : CalloutBoxRectEditor
	{

		public CalloutBoxOvalEditor()
		{
		}

		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxOval balloon = (ShapeCalloutBoxOval)_shape;

			PointF posTip = balloon.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, posTip);

			// The cone handle is not stored on the shape; it is derived each time from the oval
			// base points.
			PointF posCone = CalcConeAnglePoint(balloon);
			_controlPointManager.AddControlPoint(ControlPointType.ConeAngle, posCone);
		}

		public override void DrawControlPoints(Graphics g)
		{
			EditorHelper.DrawControlPoints2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer,
				new ControlPointType[] { ControlPointType.Tip, ControlPointType.ConeAngle });
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
			EditorHelper.DrawControlPointsWithTransformation2(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center,
				new ControlPointType[] { ControlPointType.Tip, ControlPointType.ConeAngle });
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxOval balloon = shape as ShapeCalloutBoxOval;

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					{
						PointF pt = new PointF(x, y);
						balloon.SetTip(pt);
					}
					break;

				case ControlPointType.ConeAngle:
					{
						PointF pt = new PointF(x, y);
						// The drop position is converted to an angle measured against the tip
						// direction, not kept as a point.
						double coneAngle = CalcConeAngle(balloon, pt);
						balloon.ConeAngleForTipBase = coneAngle;
					}
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxOval balloon = _shape as ShapeCalloutBoxOval;
			ShapeDataItem item;
			PointF pt;

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					{
						pt = new PointF(x, y);
						item = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
					}
					break;

				case ControlPointType.ConeAngle:
					{
						pt = new PointF(x, y);
						double coneAngle = CalcConeAngle(balloon, pt);
						item = new ShapeDataItem(ShapePropertyType.ConeAngleForTipBase, coneAngle);
					}
					break;

				// Other handle types return before any event is raised, since item would be left
				// unset.
				default:
					return;
			}

			_editNotifier.FireEvent_AskToModifyShape(_shape, item);
		}

		private PointF CalcConeAnglePoint(ShapeCalloutBoxOval shape)
		{
			double posBegin, posTip;
			ShapeCalloutBoxOval.CalcOvalBasePoints(shape, out posBegin, out posTip);

			//index greater by 90 degree
			PointF pt = UtilGraphic.CalcPointOnEllipse(shape.BodyBox, posBegin + 90);
			return pt;
		}

		private double CalcConeAngle(ShapeCalloutBoxOval shape, PointF pt)
		{
			RectangleF rect = shape.BodyBox;
			PointF ptBoxCenter = new PointF();
			ptBoxCenter.X = (rect.Left + rect.Right) / 2;
			ptBoxCenter.Y = (rect.Top + rect.Bottom) / 2;

			double angle = UtilGraphic.CalcLineAngleDegree(ptBoxCenter, pt);
			double angleBase = UtilGraphic.CalcLineAngleDegree(ptBoxCenter, shape.Tip);

			// The offset from the tip direction is doubled: a tip at 30 degrees and a handle at 60
			// give (60 − 30) × 2 = 60 before ClampAngle.
			double angleCone = (angle - angleBase) * 2;

			UtilValueRange.ClampAngle(ref angleCone);
			// Anything still above 180 after ClampAngle is treated as no cone and reset to 0, so
			// the returned value never exceeds 180.
			if (angleCone > 180)
			{
				angleCone = 0;
			}

			return angleCone;
		}

	}

}
