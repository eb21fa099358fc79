/*
 * Creates a box callout whose leader runs from the box through a mid point to a tip. Both points
 * are derived from the box edges using width and height rates. The border flag is fixed when the
 * shape is constructed; without a border, the fill is turned off as well.
 */
using valsaVia.Render;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Utility;
using valsaVia.Interface;
using System.Drawing.Drawing2D;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout shape with 2 lines.
    /// </summary>
    internal class CalloutLine2Creator : CalloutLineCreator
    {
        /// <summary>
        /// The rate of the mid-point. It should be in [0.0, 1.0].
        /// </summary>
        protected double _midLengthRate = 0.3;

        /// <summary>
        /// The position rate of mid-point. It should be in [0.0, 1.0].
        /// </summary>
        protected double _midXPosRate = 0.75;

        /// <summary>
        /// These values override the defaults of CalloutLineCreator and the initializer of
        /// _midLengthRate, so the effective mid length rate is 0.25.
        /// </summary>
        public CalloutLine2Creator()
        {
            _tipLengthRate = 0.8;
            _tipXPosRate = 0.25;
            _midLengthRate = 0.25;
            _basePosition = 0.75;
            _hasBorder = true;
        }

        /// <summary>
        /// The base constructor sets _hasBorder to true first; the value passed here replaces it.
        /// </summary>
        public CalloutLine2Creator(bool hasBorder)
        {
            _tipLengthRate = 0.8;
            _tipXPosRate = 0.25;
            _midLengthRate = 0.25;
            _basePosition = 0.75;
            _hasBorder = hasBorder;
        }

        protected override void UpdateShapeData()
        {
            ShapeCalloutBoxRectLine2 calloutBoxLine2 = _shape as ShapeCalloutBoxRectLine2;
            if (calloutBoxLine2 == null)
            {
                return;
            }

            // Example: for a box from (0,0) to (100,40), the tip is (25, 40 + 40·0.8 = 72) and the
            // mid point is (75, 40 + 40·0.25 = 50), so the leader goes down to the right, then
            // back to the left.
            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);
            float midX = _left + (float)((_right - _left) * _midXPosRate);
            float midY = _bottom + (float)((_bottom - _top) * _midLengthRate);

            calloutBoxLine2.SetBox(_left, _top, _right, _bottom);
            calloutBoxLine2.SetTip(tipX, tipY);
            calloutBoxLine2.MidPoint = new PointF(midX, midY);
            calloutBoxLine2.BoxBasePoint.Position = _basePosition;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxRectLine2(_hasBorder);
                SetDefaultSettingsForShape();
                // Must come after SetDefaultSettingsForShape, otherwise the defaults would restore
                // the fill.
                if(!_hasBorder)
                    _shape.StyleSettings.FillSettings.FillType = FillType.None;
            }
        }
    }
}
