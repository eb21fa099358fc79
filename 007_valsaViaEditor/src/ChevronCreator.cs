/*
 * Creates a chevron arrow. Its direction is chosen at construction, and the base creator supplies
 * the box data.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a chevron arrow.
    /// </summary>
    internal class ChevronCreator : BlockArrowCreator
    {
        public ChevronCreator()
        {
            // The default constructor uses an upward chevron.
            _direction = ArrowDirection.Up;
        }

        public ChevronCreator(ArrowDirection direction)
        {
            _direction = direction;
        }
        
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The shape takes _direction only here, so a later change to _direction does not
                // reach an existing shape.
                _shape = new ShapeChevron(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
