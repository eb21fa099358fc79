/*
 * Creates a flat arrow in a given direction on top of the block-arrow creation logic.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a flat arrow.
    /// </summary>
    internal class FlatArrowCreator : BlockArrowCreator
    {
        /// <summary>
        /// Leaves _direction as set by BlockArrowCreator.
        /// </summary>
        public FlatArrowCreator()
        {
        }

        public FlatArrowCreator(ArrowDirection direction)
        {
            _direction = direction;
        }
        
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The shape reads _direction once, here, when it is first created.
                _shape = new ShapeFlatArrow(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
