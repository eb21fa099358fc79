/*
 * Creates arrow callout shapes while drawing, reusing the block-arrow creation steps and replacing
 * only the shape object built at the start.
 */
namespace valsaVia.Editor
{
    using valsaVia.Interface;
    using valsaVia.Render;

    internal class ArrowCalloutCreator : BlockArrowCreator
    {
        public ArrowCalloutCreator()
        {
            _direction = ArrowDirection.Top;
        }

        public ArrowCalloutCreator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            // The shape is built once per creator, and later calls keep the existing shape.
            if (_shape == null)
            {
                _shape = new ShapeArrowCallout(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
