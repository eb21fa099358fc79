/*
 * Creates an oval callout with a straight line to a tip placed below the oval's box.
 */
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout-line shape with tip and a oval.
    /// </summary>
    internal class CalloutOvalLineCreator : CalloutOvalCreator
    {
        public CalloutOvalLineCreator()
        {
            // With these rates the tip lies 0.8 box heights below the bottom edge, a quarter of
            // the width in from the left.
            _tipLengthRate = 0.8;
            _tipXPosRate = 0.25;
        }

        /// <summary>
        /// Returns without effect if _shape is not a ShapeCalloutBoxOvalLine.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ShapeCalloutBoxOvalLine calloutBoxLine = _shape as ShapeCalloutBoxOvalLine;
            if (calloutBoxLine == null)
            {
                return;
            }

            // Example: for a box from (0,0) to (100,40), the tip is (25, 40 + 40·0.8 = 72).
            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);

            calloutBoxLine.SetBox(_left, _top, _right, _bottom);
            calloutBoxLine.SetTip(tipX, tipY);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxOvalLine();
                SetDefaultSettingsForShape();
            }
        }
    }
}
