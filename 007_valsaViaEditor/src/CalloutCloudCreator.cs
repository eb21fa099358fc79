/*
 * Creates a cloud callout whose tip is placed below the box in proportion to the box's width and
 * height.
 */
using valsaVia.Utility;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a cloud shape with tip.
    /// </summary>
    internal class CalloutCloudCreator : RectangleCreator
    {
        /// <summary>
        /// The tip lies this fraction of the box height below the bottom edge.
        /// </summary>
        protected double _tipLengthRate = 0.25;
        /// <summary>
        /// The tip's x position is this fraction of the box width, measured from the left edge.
        /// </summary>
        protected double _tipXPosRate = 0.25;

        public CalloutCloudCreator()
        {
        }

        protected override void UpdateShapeData()
        {
            // Example: for a box from (0,0) to (100,40), tipX = 0 + 100·0.25 = 25 and tipY = 40 +
            // 40·0.25 = 50, so the tip sits just under the box.
            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);

            ((ShapeCalloutCloud)_shape).SetBox(_left, _top, _right, _bottom);
            ((ShapeCalloutCloud)_shape).SetTip(tipX, tipY);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutCloud();
                SetDefaultSettingsForShape();
            }
        }
    }
}
