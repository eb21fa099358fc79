using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout shape with line.
    /// </summary>
    internal class CalloutLineCreator : RectangleCreator
    {
        /// <summary>
        /// The rate of the height of base to the box. It should be in [0.0, 1.0].
        /// </summary>
        protected double _tipLengthRate = 0.5;

        /// <summary>
        /// The position rate of tip. It should be in [0.0, 1.0].
        /// </summary>
        protected double _tipXPosRate = 0.25;

        /// <summary>
        /// The base position of base line. It should be in [0.0, 1.0].
        /// </summary>
        protected double _basePosition = 0.75;

        /// <summary>
        /// true if the box has border.
        /// </summary>
        protected bool _hasBorder = true;

        public CalloutLineCreator()
        {
            _hasBorder = true;
        }

        public CalloutLineCreator(bool hasBorder)
        {
            _hasBorder = hasBorder;
        }

        /// <summary>
        /// Tip below the box. Example: box 0..100 by 0..40 with defaults gives (25, 60); the base
        /// sits at 0.75 along the box side.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ShapeCalloutBoxRectLine calloutBoxLine = _shape as ShapeCalloutBoxRectLine;
            if (calloutBoxLine == null)
            {
                return;
            }

            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);

            calloutBoxLine.SetBox(_left, _top, _right, _bottom);
            calloutBoxLine.SetTip(tipX, tipY);
            calloutBoxLine.BoxBasePoint.Position = _basePosition;
        }

        /// <summary>
        /// The border flag is read only when the shape is first created.
        /// </summary>
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxRectLine(_hasBorder);
                SetDefaultSettingsForShape();
                // A borderless callout also gets no fill.
                if (!_hasBorder)
                    _shape.StyleSettings.FillSettings.FillType = Interface.FillType.None;
            }
        }
    }
}
