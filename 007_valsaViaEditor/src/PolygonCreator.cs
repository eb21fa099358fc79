/*
 * Polyline tool variant that builds a polygon shape instead of a polyline and raises the minimum
 * vertex count to three.
 */
using valsaVia.Utility;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Render;
namespace valsaVia.Editor
{
    internal class PolygonCreator : PolylineCreator
    {
        #region construct

        public PolygonCreator()
        {
            _minRequiredVertices = 3;
        }

        #endregion

        #region override function

       protected override  void CheckShapeObject()
       {
           if (_shape == null)
           {
               _shape = new ShapePolygon();
               SetDefaultSettingsForShape();
           }
       }

       protected override void MoveLastPointTo(float xImage, float yImage)
       {
           int index = ((ShapePolygon)_shape).PointCount;
           ((ShapePolygon)_shape).MovePointTo(index - 1, xImage, yImage);
       }

        /// <summary>
        /// Each click adds the point twice, so the second copy is the last point, which
        /// MoveLastPointTo then moves with the mouse while the first copy stays where it was
        /// clicked.
        /// </summary>
        protected override  void AddPointToShape(PointF pt)
       {
           ((ShapePolygon)_shape).AddPoint(pt);
           ((ShapePolygon)_shape).AddPoint(pt);         
       }

        protected override void RemoveRedundantVertices()
        {
            ((ShapePolygon)_shape).RemoveRedundantVertices();
        }

        #endregion
    }
}
