/*
 * Creates a diagonal stripe inside the dragged box and records which corner the stripe is anchored
 * to.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a diagonal stripe.
    /// </summary>
    internal class DiagonalStripeCreator : RectangleCreator
    {
        public DiagonalStripeCreator()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeDiagonalStripe diagonalStripe = (ShapeDiagonalStripe)_shape;
            diagonalStripe.SetData(_left, _top, _right, _bottom);
            // The corner is recomputed from the current edges on every update, with
            // RectCorner.TopLeft passed as the reference corner, so it follows the box as the drag
            // changes.
            diagonalStripe.Corner = UtilFlip.DetermineCornerPosition(_left, _top, _right, _bottom, RectCorner.TopLeft);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeDiagonalStripe();
                SetDefaultSettingsForShape();
            }
        }
    }
}
