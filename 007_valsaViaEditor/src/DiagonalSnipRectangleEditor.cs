/*
 * Edits a rectangle with two snipped corners through two handles, one on the top edge and one on
 * the bottom edge, both placed in from the left side. SetCustomControlPoints places them from the
 * shape's two stored radii, and both MoveCustomControlPointTo overloads turn the dragged x back
 * into the matching radius. One overload sets the radius directly on the given shape; the other
 * sends both radii in a data item through an AskToModifyShape event. Frame resizes go through the
 * base class, and the shape is then flipped when the drag requires it.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
	/// <summary>
	/// Edit tool for modifying Round Rectangle
	/// </summary>
	internal class DiagonalSnipRectangleEditor : RoundRectangleEditor
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DiagonalSnipRectangleEditor()
			: base()
		{
		}

		#endregion

		#region Private Method

		/// <summary>
		/// Draws only the two snip handle types.
		/// </summary>
		public override void DrawControlPoints(Graphics g)
		{
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.DiagonalSnipRecr_Round1);
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.DiagonalSnipRecr_Round2);
		}

		public override void DrawControlPointsWithTransformation(Graphics g)
		{
            // Draws the same two snip handle types, passing the shape center so the handles follow
            // the shape's transformation.
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.DiagonalSnipRecr_Round1);
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.DiagonalSnipRecr_Round2);
		}

		protected override void SetCustomControlPoints()
		{
            PointF pt1, pt2;
            // The handle positions are computed from the current radii, so they move whenever the
            // control points are rebuilt after a radius change.
            ConstructSnipCornerControlPoint(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.DiagonalSnipRecr_Round1, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.DiagonalSnipRecr_Round2, pt2);
		}

		#endregion

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeDiagonalSnipRectangle rectangle = shape as ShapeDiagonalSnipRectangle;
            if (rectangle == null)
            {
                return;
            }

            // Only the drag's x coordinate matters, and both handles measure it from the left
            // edge, unlike the round-corner editor, which measures its second handle from the
            // right.
            RectangleF bodyBox = rectangle.GetData();
            double temp;
            double radius;
            float bodyRadiusX1 = bodyBox.Left;

            switch (ptControl.Type)
            {
                case ControlPointType.DiagonalSnipRecr_Round1:
                    // With Left 10, a drag to x 30 gives a distance of 20, which
                    // CalculateCornerRadius converts into the first radius for this box.
                    temp = x - bodyRadiusX1;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    rectangle.RoundCornerRadius = radius;
                    break;
                case ControlPointType.DiagonalSnipRecr_Round2:
                    // The bottom handle also uses the distance from the left edge, so a drag to x
                    // 22 with Left 10 gives 12 for the second radius.
                    temp = x - bodyRadiusX1;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    rectangle.RoundCornerRadius2 = radius;
                    break;
            }
        }

        /// <summary>
        /// This variant does not modify the shape itself; it reports the new radii through
        /// _editNotifier so the event handler applies them.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeDiagonalSnipRectangle rectangle = _shape as ShapeDiagonalSnipRectangle;
            if (rectangle == null)
            {
                return;
            }

            RectangleF bodyBox = rectangle.GetData();
            ShapeDataItem data = null;
            double temp;
            double radius;
            float bodyRadiusX1 = bodyBox.Left;

            switch (ptControl.Type)
            {
                case ControlPointType.DiagonalSnipRecr_Round1:
                    temp = x - bodyRadiusX1;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    // The data item always holds both radii, so the one not being dragged is taken
                    // from the shape's current value.
                    data = ShapeDataItemHelper.CreateRectangleCornerData(radius, rectangle.RoundCornerRadius2);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, data);
                    break;
                case ControlPointType.DiagonalSnipRecr_Round2:
                    temp = x - bodyRadiusX1;
                    radius = ShapeHelper.CalculateCornerRadius(bodyBox, temp);
                    data = ShapeDataItemHelper.CreateRectangleCornerData(rectangle.RoundCornerRadius, radius);
                    _editNotifier.FireEvent_AskToModifyShape(_shape, data);
                    break;
            }
        }

        protected override void MoveFrameControlPointTo(IShape shape, 
            ControlPointType type, 
            float x, 
            float y)
        {
            // The body box is captured before the base resize changes it, so
            // DetermineFlipForBoxResize can compare the old box with the new handle position
            // before FlipShape applies the result.
            ShapeDiagonalSnipRectangle r = shape as ShapeDiagonalSnipRectangle;
            RectangleF bodyBoxOld = (shape as ShapeDiagonalSnipRectangle).BodyBox;

            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flipResult = UtilEditShape.DetermineFlipForBoxResize(bodyBoxOld, type, x, y);
            r.FlipShape(flipResult);
        }

        /// <summary>
        /// The first handle sits on the top edge and the second on the last row, each at the left
        /// edge plus its physical radius. For example, X 10, Y 5, height 50 and radii 20 and 12
        /// give (30, 5) and (22, 54).
        /// </summary>
        private void ConstructSnipCornerControlPoint(out PointF pt1, out PointF pt2)
        {
            ShapeDiagonalSnipRectangle rect = _shape as ShapeDiagonalSnipRectangle;
            RectangleF data = rect.GetData();
			
            float round1 = rect.CalculatePhysicalCornerRadius (rect.RoundCornerRadius);
            float round2 = rect.CalculatePhysicalCornerRadius(rect.RoundCornerRadius2);

            float x = data.X;
            float bottom = data.Bottom - 1;//because bottom = top + height -1

            pt1 = new PointF(x + round1, data.Y);//pt1 is on the right of left_top
            pt2 = new PointF(x + round2, bottom);//pt2 is on the bottom of left_bottom
        }
    }
}
