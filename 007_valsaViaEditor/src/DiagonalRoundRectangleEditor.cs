/*
 * Edits a rectangle with two rounded corners through two handles on the top edge, one placed in
 * from the left side and one in from the right. SetCustomControlPoints places the handles from the
 * shape's two stored radii, and the two MoveCustomControlPointTo overloads turn a handle's x
 * position back into a radius. The overload that takes a shape writes the radius straight onto it,
 * while the other packs both radii into a data item and raises an AskToModifyShape event instead.
 * Frame resizes go through the base class, and the shape is then flipped if the drag calls for it.
 */
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Round Rectangle
	/// </summary>
	internal class DiagonalRoundRectangleEditor : RoundRectangleEditor
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DiagonalRoundRectangleEditor()
			: base()
		{
		}

		#endregion

		#region Overrides Method

		/// <summary>
		/// Draws only the two corner-radius handle types.
		/// </summary>
		public override void DrawControlPoints(Graphics g)
		{
			EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundRect_Round1);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.RoundRect_Round2);
		}

		/// <summary>
		/// Draws the same two handle types, passing the shape center so they follow the shape's
		/// transformation.
		/// </summary>
		public override void DrawControlPointsWithTransformation(Graphics g)
		{
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundRect_Round1);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.RoundRect_Round2);
		}

		protected override void SetCustomControlPoints()
		{
            PointF pt1, pt2;
            // Both points are derived from the current radii, so rebuilding the control points
            // after a radius change moves the handles to match.
            ConstructRoundCornerControlPoint(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.RoundRect_Round1, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.RoundRect_Round2, pt2);
		}

		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
		{
            ShapeDiagonalRoundRectangle rectangle = shape as ShapeDiagonalRoundRectangle;
			if (rectangle == null)
			{
				return;
			}

            // Only the x coordinate of the drag is used, so vertical movement has no effect on
            // either radius.
            RectangleF bodyBox = rectangle.GetData();
			double temp;
			double radius;
			float bodyRadiusX1 = bodyBox.Left;
            // The last pixel column is used so this measurement matches where
            // ConstructRoundCornerControlPoint places the second handle.
            float bodyRadiusX2 = bodyBox.Right - 1;//because right = left + width - 1;

			switch (ptControl.Type)
			{
                case ControlPointType.RoundRect_Round1:
					// The distance is measured from the left edge: with Left 10, a drag to x 30
					// gives 20, which CalculateCornerRadius turns into the stored radius for this
					// box.
					temp = x - bodyRadiusX1;
					radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
					rectangle.RoundCornerRadius = radius;
					break;
				case ControlPointType.RoundRect_Round2:
                    // The distance is measured inward from the right: with Right 110 the edge is
                    // 109, so a drag to x 89 gives 20. A drag past the edge gives a negative
                    // distance, which is handed to CalculateCornerRadius unchanged.
                    temp = bodyRadiusX2 - x;
					radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    rectangle.RoundCornerRadius2 = radius;
					break;
			}
		}

		/// <summary>
		/// This variant leaves the shape untouched. The new radii travel in a ShapeDataItem through
		/// _editNotifier, and whoever handles the event applies the change.
		/// </summary>
		protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
		{
            ShapeDiagonalRoundRectangle rectangle = _shape as ShapeDiagonalRoundRectangle;
            if (rectangle == null)
            {
                return;
            }
            RectangleF bodyBox = rectangle.GetData();
            ShapeDataItem data = null;
            double temp;
            double radius;
            float bodyRadiusX1 = bodyBox.Left;
            float bodyRadiusX2 = bodyBox.Right - 1;//because right = left + width - 1;

            switch (ptControl.Type)
            {
                case ControlPointType.RoundRect_Round1:
                    temp = x - bodyRadiusX1;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    // The corner data always carries both radii, so the radius that is not being
                    // dragged is copied from the shape.
                    data = ShapeDataItemHelper.CreateRectangleCornerData(radius, rectangle.RoundCornerRadius2);//only the 1st radius need to change;
                    _editNotifier.FireEvent_AskToModifyShape(_shape, data);
                    break;
                case ControlPointType.RoundRect_Round2:
                    temp = bodyRadiusX2 - x;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    data =  ShapeDataItemHelper.CreateRectangleCornerData(rectangle.RoundCornerRadius, radius);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, data);
                    break;
            }
		}

        protected override void MoveFrameControlPointTo(IShape shape,
            ControlPointType type,
            float x,
            float y)
        {
            // The old body box must be read before the base call changes it, because
            // DetermineFlipForBoxResize compares it with the handle's new position.
            ShapeDiagonalRoundRectangle r = shape as ShapeDiagonalRoundRectangle;
            RectangleF bodyBoxOld = (shape as ShapeDiagonalRoundRectangle).BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(bodyBoxOld, type, x, y);
            r.FlipShape(flipResult);
        }

		#endregion

		#region private methods

        /// <summary>
        /// Both handles sit on the top edge: the first at the left edge plus the first physical
        /// radius, the second at the last column minus the second radius. For example, a box with X
        /// 10, width 100 and physical radii 20 and 15 gives x 30 and x 94.
        /// </summary>
        private void ConstructRoundCornerControlPoint(out PointF pt1, out PointF pt2)
        {
            ShapeDiagonalRoundRectangle rect = _shape as ShapeDiagonalRoundRectangle;
            RectangleF data = rect.GetData();
			
            float round1 = rect.CalculatePhysicalCornerRadius(rect.RoundCornerRadius);
            float round2 = rect.CalculatePhysicalCornerRadius(rect.RoundCornerRadius2);

            float x = data.X;
            float right = data.Right - 1;//because right = left + width -1

            pt1 = new PointF(x + round1, data.Y);//pt1 is on the right of left_top
            pt2 = new PointF(right - round2, data.Y);//pt2 is on the left of top_right
        }

		#endregion
	}
}
