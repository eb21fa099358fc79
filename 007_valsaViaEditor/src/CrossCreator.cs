/*
 * Creates a cross shape that fills the dragged box.
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a cross shape.
    /// </summary>
    internal class CrossCreator : RectangleCreator
    {
        public CrossCreator()
        {
        }

        /// <summary>
        /// The cast requires the ShapeCross made in CheckShapeObject to be a ShapeBlock; for any
        /// other shape type it throws.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeBlock)_shape).SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCross();
                SetDefaultSettingsForShape();
            }
        }
    }
}
