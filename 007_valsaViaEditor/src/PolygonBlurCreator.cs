/*
 * Lets the user draw a polygon that blurs the covered area. A highlight-styled ShapePolygon
 * collects the vertices as a preview. When the operation finishes, its points go through
 * UtilData.ClonePoints into a separate ShapePolygonBlur, which is the shape handed to
 * FinishCreatingGraphic.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creator of a polygon that blurs the area forming a rectangle.
    /// </summary>
    class PolygonBlurCreator : PolygonCreator
    {
        /// <summary>
        /// The blur shape that is finally kept. It gets the picture box when it is created.
        /// </summary>
        ShapePolygonBlur _shapeReal;

        public PolygonBlurCreator()
        {
        }

        /// <summary>
        /// Both the preview and the blur polygon are owned here, so both are disposed and cleared.
        /// </summary>
        public override void ReleaseResource()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }

            if (_shapeReal != null)
            {
                _shapeReal.Dispose();
                _shapeReal = null;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePolygon();
                // The preview uses highlight styling instead of the default shape settings.
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }

            if (_shapeReal == null)
            {
                _shapeReal = new ShapePolygonBlur();
                _shapeReal.PicBox = _picBox;
            }
        }

        /// <summary>
        /// Does nothing unless a polygon is being edited.
        /// </summary>
        public override void FinishOperation()
        {
            if (this.IsEditing)
            {
                // Redundant vertices are removed before the points are read, so the blur polygon
                // receives the cleaned vertex list.
                RemoveRedundantVertices();
                // The points pass through UtilData.ClonePoints before they are given to the blur
                // shape.
                List<PointF> ptsClone = UtilData.ClonePoints(((ShapePolygon)_shape).GetData());
                ((ShapePolygon)_shapeReal).SetData(ptsClone);
                FinishCreatingGraphic(_shapeReal);
            }
        }
    }
}
