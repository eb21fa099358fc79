/*
 * Draws the drag preview of an oval pixelation shape on a dummy shape from SpecialShapeHelper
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
    /// 椭圆马赛克形状的编辑器。
    /// </summary>
    internal class OvalPixelationEditor : OvalEditor
    {   
        public OvalPixelationEditor()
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
