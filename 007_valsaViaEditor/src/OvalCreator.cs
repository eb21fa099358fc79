/*
 * Reuses the rectangle tool's press, drag and release handling and hands the dragged bounds to an
 * oval shape, which also gets the 120 by 90 default when the mouse never moved.
 */
using valsaVia.Utility;
using valsaVia.Render;
namespace valsaVia.Editor
{
    internal class OvalCreator : RectangleCreator
    {
        #region construct

        public OvalCreator()
        {
        }

        #endregion

        #region override function

        protected override void UpdateShapeData()
        {
            ((ShapeOval)_shape).SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeOval();
                SetDefaultSettingsForShape();
            }
        }

        #endregion
    }
}
