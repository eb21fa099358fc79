/*
 * Creates arrow-head shapes while drawing, on top of the block-arrow creation steps. Each new
 * shape gets a head width of 0.7, and a fixed 90 by 120 box when the mouse never moved.
 */
namespace valsaVia.Editor
{
    using valsaVia.Interface;
    using valsaVia.Render;

    internal class ArrowHeadCreator : BlockArrowCreator
    {
        private const double DefaultHeadWidth = 0.7;

        private const float DefaultWidth_InCreation = 90F;

        private const float DefaultHeight_InCreation = 120F;

        public ArrowHeadCreator()
        {
            _direction = ArrowDirection.Left;
        }

        public ArrowHeadCreator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The head width is assigned before the default settings are applied.
                _shape = new ShapeArrowHead(_direction);
                ((ShapeArrowHead)_shape).HeadWidth = DefaultHeadWidth;
                SetDefaultSettingsForShape();
            }
        }

        protected override void CheckShapeSize()
        {
            if (_shape == null)
            {
                return;
            }

            if (_mouseMoved)
            {
                return;
            }

            // Example: a press at (10, 20) without a drag gives the box (10, 20) to (100, 140).
            _left = _xImageOrg;
            _top = _yImageOrg;
            _right = _left + DefaultWidth_InCreation;
            _bottom = _top + DefaultHeight_InCreation;
            UpdateShapeData();
        }
    }
}
