/*
 * Base editor for rectangular callouts with a straight pointer line, handling a tip handle and a
 * base point on the nearest side of the body box. The base point is stored as a side plus a
 * fraction along that side. GetCloseBoxSide measures the distance from the dragged point to each
 * of the four edge segments, and CalcBasePoint turns the point into that fraction. Subclasses
 * override the handle set, the move logic and CalcBasePoint, and reuse NormalizeTipLineVertex to
 * snap line vertices while accounting for the shape's rotation.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
	internal class CalloutBoxLineEditor : CalloutBoxRectEditor
	{
		/// <summary>
		/// Drawing relies on the virtual GetCustomControlPoints, so a subclass changes which
		/// handles are drawn just by overriding that list.
		/// </summary>
		public override void DrawControlPoints(Graphics g)
		{
			List<PointF> list = GetCustomControlPoints();
			EditorHelper.DrawControlPoints(g, _imageSpaceConverter, _selectedShapeDrawer, list);
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
			List<PointF> list = GetCustomControlPoints();
			EditorHelper.DrawControlPointsWithTransformation(g, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, list);
		}

		protected override void SetCustomControlPoints()
		{
			ShapeCalloutBoxRectLine shape = (ShapeCalloutBoxRectLine)_shape;
			PointF tip = shape.Tip;
			_controlPointManager.AddControlPoint(ControlPointType.Tip, tip);

			PointF ptPosition = shape.GetBasePointPhysicalPosition();
			_controlPointManager.AddControlPoint(ControlPointType.LineBasePoint, ptPosition);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine shapeCalloutBox = shape as ShapeCalloutBoxRectLine;			
			PointF pt = new PointF(x, y);
			switch (ptControl.Type)
			{
				case ControlPointType.Tip:
					shapeCalloutBox.Tip = pt;
					break;
				case ControlPointType.LineBasePoint:
					{
						// A dragged base point may land on a different side than before; the
						// freshly computed BoxBasePoint is copied into the shape's existing one.
						BoxBasePoint bbp = CalcBasePoint(shapeCalloutBox, pt);
						shapeCalloutBox.BoxBasePoint.CopyFrom(bbp);
					}
					break;
			}
		}

		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
			ShapeCalloutBoxRectLine shapeCalloutBox = _shape as ShapeCalloutBoxRectLine;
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
						// This is the same calculation as the direct overload, but the result goes
						// out as a BoxBasePoint request instead of being written to the shape.
						BoxBasePoint bbp = CalcBasePoint(shapeCalloutBox, pt);
						ShapeDataItem de = new ShapeDataItem(ShapePropertyType.BoxBasePoint, bbp);
						_editNotifier.FireEvent_AskToModifyShape(shapeCalloutBox, de);
					}
					break;
			}
		}

		public override bool IsCurrentControlPointNormalizable()
		{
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
			// Outputs default to the raw position; only frame corners and the tip ever change
			// them.
			xImagePosNew = xImagePos;
			yImagePosNew = yImagePos;

			if (_currentControlPoint == null)
				return;
			ShapeCalloutBoxRectLine shape = _shape as ShapeCalloutBoxRectLine;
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
						// The tip is snapped relative to the base point, the fixed end of the
						// line.
						PointF ptPosition = shape.GetBasePointPhysicalPosition();
						NormalizeTipLineVertex(ptPosition, ref xImagePosNew, ref yImagePosNew);
					}
					break;
			}
		}

		protected virtual List<PointF> GetCustomControlPoints()
		{
			PointF pt0;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.Tip, out pt0)))
				return null;
			PointF pt;
			if (!(_controlPointManager.GetControlPoint(ControlPointType.LineBasePoint, out pt)))
				return null;
			// The base point comes first, then the tip; null is returned if either handle has not
			// been registered.
			List<PointF> list = new List<PointF>() { pt, pt0 };
			return list;
		}

		/// <summary>
		/// With BodyBox (0, 0, 100, 50) and a point at (10, 20), the nearest side is Left, so
		/// Position is 20 / 50 = 0.4. A zero height or width leaves Position at 0. Points beyond
		/// the ends of a side give values outside 0..1.
		/// </summary>
		protected virtual BoxBasePoint CalcBasePoint(ShapeCalloutBoxRectLine shape, PointF pt)
		{
			RectangleF rect = shape.BodyBox;

			double position = 0.0;
			BoxSide side = GetCloseBoxSide(rect, pt);
			switch (side)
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
				Side = side,
				Position = position
			};
			return bbp;
		}

		/// <summary>
		/// Gives the distance from pt to the vertical segment at x running from yStart to yEnd. If
		/// pt lies above or below the segment, this is the distance to the nearer endpoint;
		/// otherwise it is the horizontal gap. A point past a corner therefore measures to the
		/// corner, not to the infinite line.
		/// </summary>
		private double CalcDistanceToVerticalLine(double x, double yStart, double yEnd, PointF pt)
		{
			double dis = 0;
			if (pt.Y < yStart)
				dis = UtilGraphic.CalcDistance(x, yStart, pt.X, pt.Y);
			else if (pt.Y > yEnd)
				dis = UtilGraphic.CalcDistance(x, yEnd, pt.X, pt.Y);
			else
				dis = System.Math.Abs(pt.X - x);
			return dis;
		}

		private double CalcDistanceToHorizontalLine(double y, double xStart, double xEnd, PointF pt)
		{
			double dis = 0;
			if (pt.X < xStart)
				dis = UtilGraphic.CalcDistance(xStart, y, pt.X, pt.Y);
			else if (pt.X > xEnd)
				dis = UtilGraphic.CalcDistance(xEnd, y, pt.X, pt.Y);
			else
				dis = System.Math.Abs(pt.Y - y);
			return dis;
		}

		/// <summary>
		/// Strict comparisons decide ties: equal left and right distances choose Right, and equal
		/// top and bottom distances choose Bottom. A tie between the vertical and horizontal
		/// winners chooses the top or bottom side.
		/// </summary>
		protected BoxSide GetCloseBoxSide(RectangleF r, PointF pt)
		{
			double disLeft = CalcDistanceToVerticalLine(r.Left, r.Top, r.Bottom, pt);
			double disRight = CalcDistanceToVerticalLine(r.Right, r.Top, r.Bottom, pt);
			double disTop = CalcDistanceToHorizontalLine(r.Top, r.Left, r.Right, pt);
			double disBottom = CalcDistanceToHorizontalLine(r.Bottom, r.Left, r.Right, pt);
			BoxSide side1 = disLeft < disRight ? BoxSide.Left : BoxSide.Right;
			double dis1 = disLeft < disRight ? disLeft : disRight;
			BoxSide side2 = disTop < disBottom ? BoxSide.Top : BoxSide.Bottom;
			double dis2 = disTop < disBottom ? disTop : disBottom;
			return (dis1 < dis2) ? side1 : side2;
		}

		/// <summary>
		/// When the shape is rotated, the candidate point is first rotated by the shape's angle
		/// about its center. The shared RotationNormalizer instance then adjusts it around pt, and
		/// the point is rotated back by the negative angle. Skipping that second rotation would
		/// leave the result in the rotated frame.
		/// </summary>
		protected void NormalizeTipLineVertex(PointF pt, ref float xImagePosNew, ref float yImagePosNew)
		{			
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
