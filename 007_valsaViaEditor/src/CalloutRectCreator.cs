/*
 * Rectangular callout variant of the rectangle tool: the dragged corners set the box, and the tip
 * is recomputed from them on every update.
 */
using valsaVia.Render;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    internal class CalloutRectCreator : RectangleCreator
    {
        #region construct

        public CalloutRectCreator()
        {

        }

        #endregion

        #region attribute

        protected double  _tipLengthRate   = 0.25;
        protected double _tipXPosRate =  0.25;
      

        #endregion

        #region Override function

        protected override void UpdateShapeData()
        {
            float  xTip = _left + (float)((_right - _left) * _tipXPosRate);
            // Example: box 100,50 to 300,130 puts the tip at 150,150; an upward drag makes the
            // height negative, which places the tip above the bottom edge.
            float yTip = _bottom + (float)((_bottom - _top) * _tipLengthRate);
          ((ShapeCalloutBoxRect)_shape).SetBox( _left,  _top, _right, _bottom);
          ((ShapeCalloutBoxRect)_shape).SetTip(xTip, yTip);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxRect();
                SetDefaultSettingsForShape();
            }
        }

        #endregion
    }
}
