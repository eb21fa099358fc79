/*
 * Edits a rectangular pixelation shape: its frame is drawn only while _supportBoundary is set, and
 * its drag preview is drawn on a dummy shape from SpecialShapeHelper.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing.Imaging;

namespace valsaVia.Editor
{
    /// <summary>
    /// 矩形马赛克的编辑器。
    /// </summary>
    internal class RectangularPixelationEditor : RectangleEditor
    {
        public RectangularPixelationEditor()
        {
 
        }

        #region Override ShapeEditor
 
        protected override void DrawFrame(Graphics g)
        {
            // With boundary support off, no frame is drawn at all.
            if (_supportBoundary)
            {
                RectangleF rcbox = this.GetBodyBox();

                // 将box的坐标转换为计算机坐标
                rcbox = CoordConverterHelper.Image2View(_imageSpaceConverter, rcbox);

                _selectedShapeDrawer.DrawFrame(g, rcbox);
            }
        }

        protected override void DrawFrameWithTransformation(Graphics g)
        {
            if (_supportBoundary)
            {
                RectangleF rcbox = this.GetBodyBox();

                // 将box的坐标转换为计算机坐标
                rcbox = CoordConverterHelper.Image2View(_imageSpaceConverter, rcbox);

                PointF ptCenter = _shape.Center;
                ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

                // The view-space box is made relative to the view-space centre before drawing.
                UtilGraphic.RelateToPoint(ref rcbox, ptCenter);

                _selectedShapeDrawer.DrawFrame(g, rcbox);
            }
        }

        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
                return;

            // Same preview steps as the other pixelation editors: wait until the drag has moved,
            // change the dummy, draw it, then dispose it.
            using (IShape vDraggedShape =SpecialShapeHelper.CreateDummyShape(this._shape))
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
