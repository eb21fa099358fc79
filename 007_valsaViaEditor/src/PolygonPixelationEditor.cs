/*
 * Draws the drag preview of a polygon pixelation shape on a dummy shape from SpecialShapeHelper
 * instead of on the real shape.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing.Imaging;

namespace valsaVia.Editor
{
    /// <summary>
    /// 多边形马赛克图形的编辑器。
    /// </summary>
    internal class PolygonPixelationEditor : PolygonEditor
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public PolygonPixelationEditor()
        {
         }

        #region Override ShapeEditor

        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
                return;

            // Nothing is drawn until the drag has moved; the dummy then takes the move or
            // control-point change, is drawn and is disposed when the using block ends.
            using (IShape vDraggedShape = SpecialShapeHelper.CreateDummyShape(this._shape))
            {
                if (_dragShape.DragOperation == DragOperation.Move)
                    MoveShape(vDraggedShape);
                else
                    MoveControlPoint(vDraggedShape, _currentControlPoint);


                vDraggedShape.Draw(g, _imageSpaceConverter);        
            }
        }
        #endregion // Override ShapeEditor
    }
}
