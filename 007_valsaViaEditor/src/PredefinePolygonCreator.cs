/*
 * Builds a ShapePolygon from fractional vertices that subclasses put in _vPoints, by stretching
 * them over the rectangle the user drags. Each update rescales the whole list into the current
 * box.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class PredefinePolygonCreator : RectangleCreator
    {
        protected List<Point2D> _vPoints;
    
        /// <summary>
        /// Update shape data passing in current rectangle
        /// </summary>
        protected override void UpdateShapeData()
        {
            // Width and height stay signed, so dragging up or left gives negative sizes and the
            // outline is mirrored rather than normalized.
            var rBody = new RectangleF(_left, _top, _right - _left, _bottom - _top);
            ConstructShape(rBody);
        }

        /// <summary>
        /// Check if shape object is not null, if null, then create shape and set default value
        /// </summary>
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePolygon();
                SetDefaultSettingsForShape();
            }
        }

        private void ConstructShape(RectangleF rBody)
        {
            // Without vertex data the shape keeps whatever points it already had.
            if (_vPoints == null)
                return;

            double width = rBody.Width;
            double height = rBody.Height;
            double left = rBody.Left;
            double top = rBody.Top;

            var shape = _shape as ShapePolygon;
            var pp = new List<PointF>();
            foreach (var pt in _vPoints)
            {
                var p = new PointF();
                // Example: vertex (0.25, 0.5) in a box from left 100, top 40 to right 20, bottom
                // 120 gives width -80, so X = 0.25*-80+100 = 80 and Y = 0.5*80+40 = 80.
                p.X = (float)(pt.X * width + left);
                p.Y = (float)(pt.Y * height + top);
                pp.Add(p);             
            }
            shape.SetData(pp);
        }
    }
}
