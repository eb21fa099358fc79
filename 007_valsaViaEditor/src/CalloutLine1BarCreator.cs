/*
 * Creates a borderless callout with a single bar, laid out horizontally or vertically. The bar's
 * side and position are fixed once, when the shape is created. On each update the box is set and a
 * tip is placed from the tip rates inherited from CalloutLineCreator (length rate 0.5, x rate
 * 0.25).
 */
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Windows.Forms;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout shape with line and a single bar as base.
    /// </summary>
    internal class CalloutLine1BarCreator : CalloutLineCreator
    {
        /// <summary>
        /// The orientation of the bar.
        /// </summary>
        private LineOrientation _orientation;

        /// <summary>
        /// The base constructor first sets _hasBorder to true, and this assignment overrides it.
        /// _orientation keeps the enum's default value.
        /// </summary>
        public CalloutLine1BarCreator()
        {
            _hasBorder = false;
        }

        public CalloutLine1BarCreator(LineOrientation orientation)
        {
            _hasBorder = false;
            _orientation = orientation;
        }

        /// <summary>
        /// Returns without effect if _shape is not a ShapeCalloutBoxRectLine1Bar.
        /// </summary>
        protected override void UpdateShapeData()
        {
            ShapeCalloutBoxRectLine1Bar calloutBoxLine1Bar = _shape as ShapeCalloutBoxRectLine1Bar;
            if (calloutBoxLine1Bar == null)
            {
                return;
            }

            calloutBoxLine1Bar.SetBox(_left, _top, _right, _bottom);
            float tipX;
            float tipY;

            switch (_orientation)
            {
                // Places the tip below the box. Example: for a box from (0,0) to (100,40), tipX =
                // 0 + 100·0.25 = 25 and tipY = 40 + 40·0.5 = 60.
                case LineOrientation.Horizontal:
                    {
                        tipX = _left + (float)((_right - _left) * _tipXPosRate);
                        tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);
                        calloutBoxLine1Bar.SetTip(tipX, tipY);
                        break;
                    }
                // Places the tip to the left of and below the box, with the roles of the two rates
                // swapped. For the same box, tipX = 0 − 100·0.5 = −50 and tipY = 40 + 40·0.25 =
                // 50.
                case LineOrientation.Vertical:
                    {
                        tipX = _left - (float)((_right - _left) * _tipLengthRate);
                        tipY = _bottom + (float)((_bottom - _top) * _tipXPosRate);
                        calloutBoxLine1Bar.SetTip(tipX, tipY);
                        break;
                    }
            }

            // For an orientation outside the two cases above no tip is set, but the base position
            // is still applied.
            calloutBoxLine1Bar.BoxBasePoint.Position = _basePosition;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                ShapeCalloutBoxRectLine1Bar shapeCalloutLine_1Bar = new ShapeCalloutBoxRectLine1Bar();
                _shape = shapeCalloutLine_1Bar;
                SetDefaultSettingsForShape();
                // Set after SetDefaultSettingsForShape so that it overrides the default fill; with
                // no border, the box gets no fill either.
                shapeCalloutLine_1Bar.StyleSettings.FillSettings.FillType = FillType.None;
                ((ShapeCalloutBoxRectLine1Bar)_shape).BarOrientation = _orientation;
                switch (_orientation)
                {
                    case LineOrientation.Horizontal:
                        {
                            // A horizontal bar is attached on the right side at position 1.0.
                            shapeCalloutLine_1Bar.BoxBasePoint.Side = BoxSide.Right;
                            shapeCalloutLine_1Bar.BaseBarPosition = 1.0;
                            break;
                        }
                    case LineOrientation.Vertical:
                        {
                            // A vertical bar is attached on the upper side at position 0.
                            shapeCalloutLine_1Bar.BoxBasePoint.Side = BoxSide.Up;
                            shapeCalloutLine_1Bar.BaseBarPosition = 0;
                            break;
                        }
                }
            }
        }
    }
}
