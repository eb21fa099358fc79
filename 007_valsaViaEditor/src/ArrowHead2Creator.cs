/*
 * Creates the second arrow-head shape while drawing, on top of the block-arrow creation steps. The
 * shape is built once with the chosen direction. A click without a drag still yields a 90 by 120
 * box anchored at the press point.
 */
namespace valsaVia.Editor
{
    using valsaVia.Interface;
    using valsaVia.Render;

    internal class ArrowHead2Creator : BlockArrowCreator
    {
        private const double DefaultHeadWidth = 0.7;

        private const float DefaultWidth_InCreation = 90F;

        private const float DefaultHeight_InCreation = 120F;

        public ArrowHead2Creator()
        {
            _direction = ArrowDirection.Left;
        }

        public ArrowHead2Creator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeArrowHead2(_direction);
                SetDefaultSettingsForShape();
            }
        }

        protected override void CheckShapeSize()
        {
            if (_shape == null)
            {
                return;
            }

            // After a drag, the dragged box is kept; the fixed size covers only a plain click.
            if (_mouseMoved)
            {
                return;
            }

            _left = _xImageOrg;
            _top = _yImageOrg;
            _right = _left + DefaultWidth_InCreation;
            _bottom = _top + DefaultHeight_InCreation;
            UpdateShapeData();
        }
    }
}
