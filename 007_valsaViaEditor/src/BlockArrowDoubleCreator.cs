/*
 * Creates a double-headed block arrow. The direction is fixed when the shape is constructed, and
 * the bounding box edges kept by the base creator are handed to the shape on each update.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of double-arrow.
    /// </summary>
    internal class BlockArrowDoubleCreator : BlockArrowCreator
    {
        public BlockArrowDoubleCreator()
        {
            // The default constructor uses a right-pointing arrow.
            _direction = ArrowDirection.Right;
        }

        public BlockArrowDoubleCreator(ArrowDirection direction)
        {
            _direction = direction;
        }

        /// <summary>
        /// Requires CheckShapeObject to have created a ShapeBlockArrowDouble, since the cast throws
        /// for any other shape type.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeBlockArrowDouble)_shape).SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The shape takes _direction only here, so changing _direction later does not
                // affect a shape that already exists.
                _shape = new ShapeBlockArrowDouble(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
