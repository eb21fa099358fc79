/*
 * Builds a polygon outline with the base polygon creator and, on finishing, turns it into a
 * ShapePolygonPixelation tied to the picture box; the outline itself is not the result.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class PolygonPixelationCreator : PolygonCreator
    {
        private ShapePolygonPixelation _shapeReal;

        public PolygonPixelationCreator()
        {
        }

        #region Resource release

        /// <summary>
        /// Disposes both shapes and clears the fields, so the next CheckShapeObject creates fresh
        /// ones.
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

        #endregion

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePolygon();
                EditorHelper.ConfigHighlightStyleForShape(_shape);
            }
            if (_shapeReal == null)
            {
                _shapeReal = new ShapePolygonPixelation();
                _shapeReal.PicBox = _picBox;
            }
        }

        public override void FinishOperation()
        {
            if (IsEditing)
            {
                // Redundant vertices are stripped first, so the pixelation shape gets only the
                // cleaned vertex list, passed through UtilData.ClonePoints.
                RemoveRedundantVertices();

                List<PointF> pts = UtilData.ClonePoints(((ShapePolygon) _shape).GetData());

                _shapeReal.SetData(pts);
                
                FinishCreatingGraphic(_shapeReal);
            }
        }
    }
}
