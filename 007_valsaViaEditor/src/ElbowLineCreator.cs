/*
 * Drags out an elbow line using the base rectangle logic, turning the dragged corners (_left,
 * _top) and (_right, _bottom) into the elbow line's two end points.
 */
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class ElbowLineCreator : RectangleCreator
    {
        private ElbowLineType _elbowType;

        public ElbowLineCreator()
        {
        }

        public ElbowLineCreator(ElbowLineType elbowType)
        {
            _elbowType = elbowType;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeElbowLine();
                ((ShapeElbowLine) _shape).ElbowLineData.ElbowType = _elbowType;
                SetDefaultSettingsForShape();
            }
        }

        protected override void UpdateShapeData()
        {
            // Starts from a copy of the current elbow data so the elbow type and the other
            // settings survive; only the two end points change before the new data is passed to
            // the shape.
            ShapeElbowLine shape = _shape as ShapeElbowLine;
            ElbowLineData data = new ElbowLineData();
            data.CopyFrom(shape.ElbowLineData);
            data.Point1 = new System.Drawing.PointF(_left, _top);
            data.Point2 = new System.Drawing.PointF(_right, _bottom);

            shape.UpdateShapeData(data);
        }
    }
}
