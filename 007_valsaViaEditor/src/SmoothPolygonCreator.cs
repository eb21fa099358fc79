/*
 * Builds a smooth polygon click by click through the PolygonCreator flow, replacing the shape
 * class and the helpers that add, move and trim points.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class SmoothPolygonCreator : PolygonCreator
    {
        public SmoothPolygonCreator()
        {
            _minRequiredVertices = 3;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeSmoothPolygon();
                SetDefaultSettingsForShape();
            }
        }

        protected override void MoveLastPointTo(float xImage, float yImage)
        {
            // retrieve last point, we know that Count >= 2
            int nCnt = ((ShapeSmoothPolygon) _shape).PointCount;
            ((ShapeSmoothPolygon) _shape).MovePointTo(nCnt - 1, xImage, yImage);
        }

        /// <summary>
        /// Adding each click twice keeps one copy fixed at the click, while the second copy, being
        /// last, is the one MoveLastPointTo moves afterward.
        /// </summary>
        protected override void AddPointToShape(PointF pt)
        {
            ((ShapeSmoothPolygon)_shape).AddPoint(pt);
            ((ShapeSmoothPolygon)_shape).AddPoint(pt);
        }

        /// <summary>
        /// Delegated wholly to the shape's own RemoveRedundantVertices.
        /// </summary>
        protected override void RemoveRedundantVertices()
        {
            ((ShapeSmoothPolygon)_shape).RemoveRedundantVertices();
        }
    }
}
