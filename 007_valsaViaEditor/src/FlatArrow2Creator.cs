/*
 * Creates a flat arrow whose head is as wide as its line. Only the shape type differs from
 * FlatArrowCreator.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;
using ArrowDirection = valsaVia.Interface.ArrowDirection;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of flat arrow whose head is same with line width.
    /// </summary>
    internal class FlatArrow2Creator : FlatArrowCreator
    {
        /// <summary>
        /// The default constructor leaves _direction at the value the base constructors give it.
        /// </summary>
        public FlatArrow2Creator()
        {
        }

        public FlatArrow2Creator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The direction is passed in only when the shape is created.
                _shape = new ShapeFlatArrow2(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
