/*
 * Three RectangleCreator variants that differ in the shape they build from the dragged rectangle.
 * Each creates its shape lazily with the default settings. The jagged rectangle relies on the base
 * UpdateShapeData, while the stadium and the semi-stadium override it to pass the four edges
 * straight to their shape; the semi-stadium also sets which way it faces.
 */
namespace valsaVia.Editor
{
    using System.Windows.Forms;

    using valsaVia.Document;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class JaggedRectCreator : RectangleCreator
    {
        public JaggedRectCreator()
            : base()
        {
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeJaggedRectangle();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class SemiStadiumCreator : RectangleCreator
    {
        public SemiStadiumCreator()
            : base()
        {
        }

        /// <summary>
        /// The facing is recomputed on every update from the current edges, so it follows the drag
        /// instead of staying fixed at the first click.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeSemiStadium)_shape).SetData(_left, _top, _right, _bottom);
            ((ShapeSemiStadium)_shape).Direction = UtilFlip.DetermineHorizontalDirection(
                _left,
                _top,
                _right,
                _bottom,
                HorizontalDirection.Left);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeSemiStadium();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class StadiumCreator : RectangleCreator
    {
        public StadiumCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ((ShapeStadium)_shape).SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeStadium();
                SetDefaultSettingsForShape();
            }
        }
    }
}
