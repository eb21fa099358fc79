using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a callout-curve shape with tip and a oval.
    /// </summary>
    internal class CalloutOvalCurveCreator : CalloutOvalCreator
    {
              
        /// <summary>
        /// The angle of base point. It should be in [0.0, 360.0]
        /// </summary>
        protected double _basePointAngle = 150;

        public CalloutOvalCurveCreator()
        {
            _tipLengthRate = 1.0f;
            _tipXPosRate = 0.25f;
        }

        /// <summary>
        /// Example: box 0..100 by 0..40 puts the tip at (25, 80); the control point takes the X of
        /// the ellipse point at 150 degrees and the tip's Y.
        /// </summary>
        protected override void UpdateShapeData()
        {
            float tipX = _left + (float)((_right - _left) * _tipXPosRate);
            float tipY = _bottom + (float)((_bottom - _top) * _tipLengthRate);

            ShapeCalloutBoxOvalCurve oval = (_shape as ShapeCalloutBoxOvalCurve);
            oval.SetBox(_left, _top, _right, _bottom);
            oval.SetTip(tipX, tipY);

            //Computes physical position of bezier curve control point.
            PointF ptControl = new PointF(UtilGraphic.CalcPointOnEllipse(new RectangleF(_left, _top, _right - _left, _bottom - _top), _basePointAngle).X, tipY);
            oval.BezierControlPoint = ptControl;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeCalloutBoxOvalCurve();
                SetDefaultSettingsForShape();
            }
        }
    }
}
