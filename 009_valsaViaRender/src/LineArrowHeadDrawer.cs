/*
 * Draws an arrow head shape at the end of a line and computes where a line or arc should stop so
 * the head sits at its end. DrawArrowHead changes the arrow's shape for one draw (colour, size,
 * outline, position, rotation) and restores a snapshot taken beforehand in a finally block, so the
 * shape's stored properties are unchanged afterwards even if drawing throws. The endpoint helpers
 * pull a line end back toward its start by an offset scaled by zoom, or for arcs intersect the
 * arc's circle with a circle of that radius around the arc end. Points passed in are in view
 * space, while the shape is placed in image space.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
	/// <summary>
	/// LineArrowHeadDrawer is the helper for LineRenderer to draw arrow head.
	/// </summary>
	internal class LineArrowHeadDrawer
	{
		#region DrawArrowHead
		public static void DrawArrowHead(Graphics g, Color cr, double lineThickness,
			PointF ptFromInView, PointF ptToInView,
			LineArrowHead arrow,
			IImageSpaceConverter imageSpaceConverter)
		{
			// The head points along the direction from ptFromInView to ptToInView and sits at
			// ptToInView.
			double lineAngle = UtilGraphic.CalcLineAngleDegree(ptFromInView, ptToInView);
			DrawArrowHead(g, cr, lineThickness, ptToInView, lineAngle, arrow, imageSpaceConverter);
		} // DrawArrowHead

		public static void DrawArrowHead(Graphics g, Color cr, double lineThickness,
			PointF ptToInView, double lineAngle,
			LineArrowHead arrow,
			IImageSpaceConverter imageSpaceConverter)
		{
			IShape arrowShape = (arrow == null ? null : arrow.ArrowShape);
			if (arrowShape == null) return;

			// Taken before any change so the finally block can undo every change made below.
			LineArrowHeadShapeBasicProperties oldProperties = GetPropertiesForShape(arrowShape);
			// The shape is positioned in image coordinates, so the tip is converted back; a null
			// converter leaves it as given.
			PointF ptToInImage = CoordHelper.ConvertPointFromViewToImage(imageSpaceConverter, ptToInView);

			try
			{
				ConfigColor(arrow, cr);

				// Body box and outline thickness both grow with line thickness.
				if (arrow.IncreasedWithLineThickness)
				{
					ResiezeArrowShape(arrowShape, lineThickness, arrow.IncreaseRate);
					ResizeOutlineThickness(arrowShape, lineThickness, arrow.IncreaseRate);
				} // if

				// Placed before rotating; rotation then adds the line angle to the shape's own
				// angle, and the finally block restores it so angles do not pile up across draws.
				TranslateArrowShape(arrow, ptToInImage, lineAngle);

				if (arrow.RotateWithLine)
				{
					arrowShape.Rotation = lineAngle + arrowShape.Rotation;
				} // if

				arrowShape.Draw(g, imageSpaceConverter);
			}
			finally
			{
				ApplyPropertiesToShape(arrowShape, oldProperties);
			} // try
		} // DrawArrowHead

		#endregion

		#region ConstructEndPoint

		public static PointF ConstructEndPoint(PointF ptFrom, PointF ptTo, LineArrowHead arrow,
			IImageSpaceConverter imageSpaceConverter)
		{
			if ((arrow == null) || (imageSpaceConverter == null)) return ptTo;

			// EndPointOffset is in image units and is scaled by zoom to match the view-space
			// points.
			double endPointOffset = arrow.EndPointOffset * imageSpaceConverter.ZoomFactor;
			return ConstructEndPoint(ptFrom, ptTo, endPointOffset);
		} // ConstructEndPoint

		public static PointF ConstructEndPoint(PointF ptFrom, PointF ptTo, double endPointOffset)
		{
			// A non-positive offset keeps ptTo; an offset at least as long as the line collapses
			// to ptFrom, which also covers a zero-length line and avoids dividing by zero.
			if (endPointOffset <= 0) return ptTo;

			double len = UtilGraphic.CalcDistance(ptFrom.X, ptFrom.Y, ptTo.X, ptTo.Y);

			if (endPointOffset >= len) return ptFrom;

			// Interpolates from ptTo toward ptFrom: from (0,0) to (10,0) with offset 4, t = 0.4
			// and the result is (6,0).
			double t = endPointOffset / len;
			double x = ptTo.X - (ptTo.X - ptFrom.X) * t;
			double y = (ptFrom.Y - ptTo.Y) * t + ptTo.Y;
			return new PointF((float)x, (float)y);
		} // ConstructEndPoint

		/// <summary>
		/// Shortens the arc at its start point; without arrow or converter the unshortened start is
		/// returned.
		/// </summary>
		public static PointF ConstructEndPointForArc1(RectangleF r, double angleStart, double angleSweep,
			LineArrowHead arrow, IImageSpaceConverter imageSpaceConverter)
		{
			PointF ptStart, ptEnd;
			UtilGraphic.CalcArcEndPoints(r, angleStart, angleSweep, out ptStart, out ptEnd);

			if ((arrow == null) || (imageSpaceConverter == null)) return ptStart;

			double endPointOffset = arrow.EndPointOffset * imageSpaceConverter.ZoomFactor;

			return ConstructEndPointForArc1(r, angleStart, angleSweep,
				ptStart, ptEnd, endPointOffset);
		} // ConstructEndPointForArc1

		/// <summary>
		/// Intersects the arc's circle with a circle of radius endPointOffset around the arc start
		/// and keeps an intersection lying within the arc's angle range; if none fits, the start
		/// itself is kept.
		/// </summary>
		public static PointF ConstructEndPointForArc1(RectangleF rArc, double angleStart, double angleSweep,
			PointF ptArcStart, PointF ptArcEnd, double endPointOffset)
		{
			PointF pt = ptArcStart;

			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rArc);

			angleStart = UtilAngleValue.NormalizeRotation(angleStart);

			if (endPointOffset <= 0) return ptArcStart;
			float dim = (float)(endPointOffset * 2);
			RectangleF rCircle = UtilGraphic.CreateRectangleFAtCenter(ptArcStart, dim, dim);

			PointF ptInter0, ptInter1;

			CalcIntersectionCircleArc(rArc, rCircle, out ptInter0, out ptInter1);

			bool bFitAngle0 = UtilGraphic.IsPointWithinArcRange(ptCenter, angleStart, angleSweep, ptInter0);
			bool bFitAngle1 = UtilGraphic.IsPointWithinArcRange(ptCenter, angleStart, angleSweep, ptInter1);

			if (bFitAngle0 && bFitAngle1)
			{
				double angle0 = UtilGraphic.CalcLineAngleDegree(ptCenter, ptInter0);
				double angle1 = UtilGraphic.CalcLineAngleDegree(ptCenter, ptInter1);

				// Angles below the normalised start are raised by 360 so they count forward from
				// it: with start 350, points at 355 and 5 become 355 and 365, and 355 is chosen.
				if (angle0 < angleStart) angle0 += 360;
				if (angle1 < angleStart) angle1 += 360;

				// The smaller unwrapped angle is the intersection nearest the start along the
				// sweep.
				pt = (angle0 < angle1 ? ptInter0 : ptInter1);
			}
			else if (bFitAngle0)
			{
				pt = ptInter0;
			}
			else if (bFitAngle1)
			{
				pt = ptInter1;
			} // if

			return pt;
		} // ConstructEndPointForArc1

		/// <summary>
		/// Same as the Arc1 pair but shortens the arc at its end point.
		/// </summary>
		public static PointF ConstructEndPointForArc2(RectangleF r, double angleStart, double angleSweep,
			LineArrowHead arrow, IImageSpaceConverter imageSpaceConverter)
		{
			PointF ptStart, ptEnd;
			UtilGraphic.CalcArcEndPoints(r, angleStart, angleSweep, out ptStart, out ptEnd);

			if ((arrow == null) || (imageSpaceConverter == null)) return ptEnd;

			double endPointOffset = arrow.EndPointOffset * imageSpaceConverter.ZoomFactor;

			return ConstructEndPointForArc2(r, angleStart, angleSweep,
				ptStart, ptEnd, endPointOffset);
		} // ConstructEndPointForArc2

		public static PointF ConstructEndPointForArc2(RectangleF rArc, double angleStart, double angleSweep,
			PointF ptArcStart, PointF ptArcEnd, double endPointOffset)
		{
			PointF pt = ptArcEnd;

			PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rArc);

			angleStart = UtilAngleValue.NormalizeRotation(angleStart);

			if (endPointOffset <= 0) return ptArcEnd;
			float dim = (float)(endPointOffset * 2);
			RectangleF rCircle = UtilGraphic.CreateRectangleFAtCenter(ptArcEnd, dim, dim);

			PointF ptInter0, ptInter1;

			CalcIntersectionCircleArc(rArc, rCircle, out ptInter0, out ptInter1);

			bool bFitAngle0 = UtilGraphic.IsPointWithinArcRange(ptCenter, angleStart, angleSweep, ptInter0);
			bool bFitAngle1 = UtilGraphic.IsPointWithinArcRange(ptCenter, angleStart, angleSweep, ptInter1);

			if (bFitAngle0 && bFitAngle1)
			{
				double angle0 = UtilGraphic.CalcLineAngleDegree(ptCenter, ptInter0);
				double angle1 = UtilGraphic.CalcLineAngleDegree(ptCenter, ptInter1);

				if (angle0 < angleStart) angle0 += 360;
				if (angle1 < angleStart) angle1 += 360;

				// Here the larger unwrapped angle wins, the intersection farther from the start
				// and so nearer the arc end.
				pt = (angle0 < angle1 ? ptInter1 : ptInter0);
			}
			else if (bFitAngle0)
			{
				pt = ptInter0;
			}
			else if (bFitAngle1)
			{
				pt = ptInter1;
			} // if

			return pt;
		} // ConstructEndPointForArc2

		#endregion

		#region TranslateArrowShape

		private static void TranslateArrowShape(LineArrowHead arrow, PointF endPoint, double lineAngle)
		{
			IShape shape = arrow.ArrowShape;
			RectangleF rShape = UtilShape.CalcBodyBoxExtentsWithRotation(shape);

			// XCenterOffset and YCenterOffset are percentages of the rotated body box, e.g. width
			// 20 at 50 gives dx = 10; the vector is then rotated by the line angle so it follows
			// the line direction.
			double dx = rShape.Width * arrow.XCenterOffset / 100;
			double dy = rShape.Height * arrow.YCenterOffset / 100;

			SimpleTransformer trans = new SimpleTransformer(lineAngle, 0, 0);
			trans.TransformPoint(ref dx, ref dy);
			UtilShape.CenterShapeAt(shape, (float)(endPoint.X + dx), (float)(endPoint.Y + dy));
		} // TranslateArrowShape

		#endregion

		#region Property Operations

		private static void ConfigColor(LineArrowHead arrow, Color crLine)
		{
			IShape shape = arrow.ArrowShape;

			// Colours are replaced only when the flags ask for it; the snapshot restores them
			// after drawing.
			if (arrow.OutlineSameColorAsLine)
				ShapeSettingsHelper.SetShapeOutlineColor(shape, crLine);
			if (arrow.FilledWithLineColor)
				ShapeSettingsHelper.SetShapeFillColor(shape, crLine);
		} // ConfigColor

		/// <summary>
		/// Records rotation, fill and line colours, outline thickness, original body box and
		/// center, the properties that DrawArrowHead changes.
		/// </summary>
		private static LineArrowHeadShapeBasicProperties GetPropertiesForShape(IShape shape)
		{
			if (shape == null) return null;

			LineArrowHeadShapeBasicProperties data = new LineArrowHeadShapeBasicProperties();

			data.Rotation = shape.Rotation;
			data.FillColor.CopyFrom(shape.StyleSettings.FillSettings.Color);
			data.LineColor.CopyFrom(shape.StyleSettings.LineSettings.Color);
			data.OutlineThickness = shape.StyleSettings.LineSettings.Thickness;
			data.BodyBox = UtilShape.GetShapeOriginalBodyBox(shape);
			data.Center = shape.Center;

			return data;
		} // GetPropertiesForShape

		private static void ApplyPropertiesToShape(IShape shape, LineArrowHeadShapeBasicProperties data)
		{
			if ((shape == null) || (data == null)) return;

			shape.Rotation = data.Rotation;
			shape.StyleSettings.FillSettings.Color.CopyFrom(data.FillColor);
			shape.StyleSettings.LineSettings.Color.CopyFrom(data.LineColor);
			shape.StyleSettings.LineSettings.Thickness = data.OutlineThickness;
			UtilShape.SetShapeBodyBox(shape, data.BodyBox);
			ShapeHelper.CenterShapeAt(shape, data.Center.X, data.Center.Y);
		} // ApplyPropertiesToShape

		private static void ResiezeArrowShape(IShape shape, double lineThickness, double increaseRate)
		{
			// Grows from the original body box, not the current one, and keeps its center in
			// place.
			RectangleF r = UtilShape.GetShapeOriginalBodyBox(shape);
			PointF center = UtilGraphic.GetRectangleCenter(r);

			if (lineThickness > 0)
			{
				r.Width = (float)IncreaseValueByRate(r.Width, lineThickness, increaseRate);
				r.Height = (float)IncreaseValueByRate(r.Height, lineThickness, increaseRate);
				UtilGraphic.AlignRectangleFCenterAt(center, ref r);
				UtilShape.SetShapeBodyBox(shape, r);
			} // if
		} // ResiezeArrowShape

		private static void ResizeOutlineThickness(IShape shape, double lineThickness, double increaseRate)
		{
			if (lineThickness > 0)
			{
				shape.StyleSettings.LineSettings.Thickness = IncreaseValueByRate(shape.StyleSettings.LineSettings.Thickness,
					lineThickness, increaseRate);
			} // if
		}

		/// <summary>
		/// Grows value by increaseRate percent for each unit of thickness above 1: value 10,
		/// thickness 3, rate 50 gives 2 × 0.5 × 10 + 10 = 20. Thickness up to 1 or a non-positive
		/// rate leaves value unchanged.
		/// </summary>
		private static double IncreaseValueByRate(double value, double lineThickness, double increaseRate)
		{
			if ((lineThickness <= 1) || (increaseRate <= 0)) return value;

			increaseRate /= 100;
			return ((lineThickness - 1) * increaseRate * value) + value;
		} // IncreaseValueByRate

		/// <summary>
		/// Each rectangle is taken as a circle with radius half its smaller side, so for an arc in
		/// a non-square rectangle the radius comes from the shorter side.
		/// </summary>
		private static int CalcIntersectionCircleArc(RectangleF rCircle0, RectangleF rCircle1, out PointF pt0, out PointF pt1)
		{
			double x0, y0;
			UtilGraphic.CalcRectangleFCenter(rCircle0, out x0, out y0);

			double x1, y1;
			UtilGraphic.CalcRectangleFCenter(rCircle1, out x1, out y1);

			double r0 = (rCircle0.Width > rCircle0.Height) ? rCircle0.Height / 2 : rCircle0.Width / 2;
			double r1 = (rCircle1.Width > rCircle1.Height) ? rCircle1.Height / 2 : rCircle1.Width / 2;

			return UtilIntersection.FindCircleCircleIntersections(
				x0, y0, r0, x1, y1, r1,
				out pt0, out pt1);
		} // CalcIntersectionCircleArc

		#endregion
	} // end of LineArrowHeadDrawer
} // end of namespace
