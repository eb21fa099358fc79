using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout shape with 2 lines and a oval.
    /// </summary>
    internal class CalloutOvalLine2Creator : CalloutOvalCreator
    {
        /// <summary>
        /// The rate of the tail of callout line to top of the rectangle that's in the box.
        /// </summary>
        protected double _midLengthRate;

        /// <summary>
        /// The angle of base point. It should be in [0.0, 360.0]
        /// </summary>
        protected double _basePointAngle = 180;

        public CalloutOvalLine2Creator()
        {
            _tipLengthRate = 0.8;
            _tipXPosRate = 0.25;
            _midLengthRate = 0.5;
        }

        protected override void UpdateShapeData()
        {
            ShapeCalloutBoxOvalLine2 calloutOvalLine2 = _shape as ShapeCalloutBoxOvalLine2;
            if (calloutOvalLine2 == null)
            {
                return;
            }

            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);
            calloutOvalLine2.SetBox(_left, _top, _right, _bottom);
            // The angle must be set before the tip and before the base position is read, because
            // that position depends on it.
            calloutOvalLine2.BasePointAngle = _basePointAngle;
            calloutOvalLine2.SetTip(tipX, tipY);

            PointF ptBasePoint = calloutOvalLine2.GetBasePointPhysicalPosition();
            float xMid = ptBasePoint.X;
            // The mid point lies below the base point by half the box height when the rate is 0.5.
            float yMid = ptBasePoint.Y + (float)((_bottom - _top) * _midLengthRate);

            calloutOvalLine2.MidPoint = new PointF(xMid, yMid);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxOvalLine2();
                SetDefaultSettingsForShape();
            }
        }
    }
}
