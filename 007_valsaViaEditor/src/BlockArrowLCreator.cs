/*
 * Creates an L-shaped block arrow and feeds it the four box edges kept by the base creator.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of L-shape arrow, which appears an 'L'.
    /// </summary>
    internal class BlockArrowLCreator : BlockArrowCreator
    {
        public BlockArrowLCreator()
        {
        }

        /// <summary>
        /// Casts without a check, so _shape must be the ShapeBlockArrowL made in CheckShapeObject.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeBlockArrowL)_shape).SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeBlockArrowL();
                SetDefaultSettingsForShape();
            }
        }
    }
}
