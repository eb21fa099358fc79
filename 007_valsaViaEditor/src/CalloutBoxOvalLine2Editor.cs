/*
 * Edits an oval callout whose tip line has three handles: the tip, a midpoint and a base point on
 * the body. SetCustomControlPoints reads all three from the shape, and GetCustomControlPoints
 * hands them back for drawing. Dragging sets Tip, MidPoint or BasePointAngle directly in one
 * MoveCustomControlPointTo overload and raises a modify request in the other.
 * ConstrainCurrentControlPoint normalizes the tip and the midpoint about the vertex before each,
 * with rotated shapes handled by NormalizeTipLineVertex.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;


namespace valsaVia.Editor
{

	/// <summary>
	/// Callout2的编辑器。
	/// </summary>
	internal class CalloutBoxOvalLine2Editor : CalloutBoxOvalEditor
	{

		public CalloutBoxOvalLine2Editor() : base()
        {
        }

        public override void DrawControlPoints(Graphics g)
		{
			List<PointF> lstPoints = GetCustomControlPoints();
			EditorHelper.DrawControlPoints(g, _imageSpaceConverter, _selectedShapeDrawer, lstPoints);
		}

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            List<PointF> lstPoints = GetCustomControlPoints();
            EditorHelper.DrawControlPointsWithTransformation(g, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, lstPoints);
        }

        protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxOvalLine2 balloon = (ShapeCalloutBoxOvalLine2)_shape;

			PointF posTip = balloon.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, posTip);

			// The base handle is placed at the shape's physical base position, but a drag on it is
			// stored back only as an angle around the body centre.
			PointF posBase = balloon.GetBasePointPhysicalPosition();
			_controlPointManager.AddControlPoint(ControlPointType.PhysicalTipBase, posBase);

			PointF posMidTipLine = balloon.MidPoint;
			_controlPointManager.AddControlPoint(ControlPointType.MidTipLine, posMidTipLine);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
            ShapeCalloutBoxOvalLine2 balloon = shape as ShapeCalloutBoxOvalLine2;

            PointF pt = new PointF(x, y);

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					balloon.Tip = pt;
					break;

				case ControlPointType.MidTipLine:
					balloon.MidPoint = pt;
					break;

				case ControlPointType.PhysicalTipBase:
					{
						PointF ptCenter = UtilGraphic.CalcRectangleFCenter(balloon.BodyBox);
						// A drop exactly on the centre has no direction, so the angle is left
						// unchanged.
						if (pt != ptCenter)
						{
							double angle = UtilGraphic.CalcLineAngleDegree(ptCenter, pt);
							// The stored angle is the centre-to-point line angle plus 90, so a
							// line angle of 0 is stored as 90.
							angle += 90;
							balloon.BasePointAngle = angle;
						}
					}
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeDataItem item = null;
            ShapeCalloutBoxOvalLine2 balloon = _shape as ShapeCalloutBoxOvalLine2;

            PointF pt = new PointF(x, y);

			ControlPointType type = ptControl.Type;
			switch (type)
			{
				case ControlPointType.Tip:
					item = new ShapeDataItem(ShapePropertyType.TipPoint, pt);
					break;

				case ControlPointType.MidTipLine:
					item = new ShapeDataItem(ShapePropertyType.TipMidPoint, pt);
					break;

				case ControlPointType.PhysicalTipBase:
					{
						PointF ptCenter = UtilGraphic.CalcRectangleFCenter(balloon.BodyBox);
						// As in the direct overload, a drop on the centre raises no request,
						// because item stays null.
						if (pt != ptCenter)
						{
							double angle = UtilGraphic.CalcLineAngleDegree(ptCenter, pt);
							angle += 90;
							item = new ShapeDataItem(ShapePropertyType.BasePointAngle, angle);
						}
					}
					break;
			}

			if (item != null)
			{
				_editNotifier.FireEvent_AskToModifyShape(balloon, item);
			}
		}

		public override bool IsCurrentControlPointNormalizable()
		{
			if (_currentControlPoint == null)
			{
				return false;
			}

			return UtilEditShape.IsFrameCorner(_currentControlPoint)
				|| _currentControlPoint.Type == ControlPointType.MidTipLine
				|| _currentControlPoint.Type == ControlPointType.Tip;
		}

		public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
		{
			// The outputs start as the raw input so that every early return leaves the point where
			// it was.
			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			if (_currentControlPoint == null)
			{
				return;
			}
			ShapeCalloutBoxOvalLine2 balloon = _shape as ShapeCalloutBoxOvalLine2;
			if (balloon == null)
			{
				return;
			}

			if (UtilEditShape.IsFrameCorner(_currentControlPoint))
			{
				ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
				return;
			}

			PointF ptNormalized;
			ControlPointType type = _currentControlPoint.Type;
			switch (type)
			{
				// Each vertex is normalized about the one before it on the line: the tip about the
				// midpoint, and the midpoint about the base position.
				case ControlPointType.Tip:
					ptNormalized = balloon.MidPoint;
					NormalizeTipLineVertex(ptNormalized, ref xImagePosNew, ref yImagePosNew);
					break;

				case ControlPointType.MidTipLine:
					ptNormalized = balloon.GetBasePointPhysicalPosition();
					NormalizeTipLineVertex(ptNormalized, ref xImagePosNew, ref yImagePosNew);
					break;
			}
		}

		protected List<PointF> GetCustomControlPoints()
		{
			PointF ptTip;
			// Returns null if any of the three handles is absent; otherwise the list runs base,
			// midpoint, tip, from the body out to the tip.
			if (!_controlPointManager.GetControlPoint(ControlPointType.Tip, out ptTip))
			{
				return null;
			}

			PointF ptMidTipLine;
			if (!_controlPointManager.GetControlPoint(ControlPointType.MidTipLine, out ptMidTipLine))
			{
				return null;
			}

			PointF ptBase;
			if (!_controlPointManager.GetControlPoint(ControlPointType.PhysicalTipBase, out ptBase))
			{
				return null;
			}

			return new List<PointF>()
			{
				ptBase, ptMidTipLine, ptTip
			};
		}

		protected void NormalizeTipLineVertex(PointF pt, ref float xImagePosNew, ref float yImagePosNew)
		{
			// For a rotated shape the point is rotated by Rotation about Center, normalized about
			// pt, then rotated by -Rotation, so only the normalization remains as a net change.
			if (_shape.InRotation)
			{
				RotatePointInImageCoord(_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}

			RotationNormalizer.GetInstance().NormalizeRotation(pt.X, pt.Y, ref xImagePosNew, ref yImagePosNew);

			if (_shape.InRotation)
			{
				RotatePointInImageCoord(-_shape.Rotation, _shape.Center, ref xImagePosNew, ref yImagePosNew);
			}
		}

	}

}
