/*
 * Creates a block arrow with a pentagon-shaped head in a chosen direction.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of pentagon-arrow, whose head looks like a regular pentagon.
    /// </summary>
    internal class PentagonArrowCreator : BlockArrowCreator
    {
        public PentagonArrowCreator()
        {
            // The default constructor uses an upward arrow.
            _direction = ArrowDirection.Up;
        }

        public PentagonArrowCreator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The shape receives _direction only when it is created; later changes do not
                // reach it.
                _shape = new ShapePentagonArrow(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
