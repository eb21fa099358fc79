/*
 * Base creator for block arrows. It holds the requested direction and, on each box update, passes
 * the box to the shape and sets the shape's direction mirrored to match how the box is flipped.
 */
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    internal class BlockArrowCreator : RectangleCreator
    {
        protected ArrowDirection _direction;

        public BlockArrowCreator()
        {
        }

        public BlockArrowCreator(ArrowDirection direction)
        {
            _direction = direction;
        }

        protected override void UpdateShapeData()
        {
            ShapeBlockArrow shape = (ShapeBlockArrow)_shape;

            shape.SetData(_left, _top, _right, _bottom);
            FlipResult flipInfo = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);
            // Flips always start from _direction, not from the shape's current direction, so
            // repeated updates never compound.
            shape.Direction = UtilFlip.FlipArrow(_direction, flipInfo);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeBlockArrow(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }
}
