/*
 * Edits a group shape through its frame. Frame drawing uses the editor's body box converted to
 * view space, and only frame corners can be constrained. During a drag, a temporary copy of the
 * group takes the move or control-point change and is drawn. The copy is built child by child:
 * special-effect children become dummy shapes, and the rest are copied without their effect
 * resources.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// 组合图形的编辑器。
    /// </summary>
    internal class GroupShapeEditor : ShapeEditor
    {
        public GroupShapeEditor()
        {
            
        }

        protected override void DrawFrame(Graphics g)
        {
            // Unlike DrawFrameWithTransformation, this draws whatever _supportBoundary holds.
            RectangleF rcbox = this.GetBodyBox();

            // 将box的坐标转换为计算机坐标
            rcbox = CoordConverterHelper.Image2View(_imageSpaceConverter, rcbox);

            _selectedShapeDrawer.DrawFrame(g, rcbox);
        }

        // 绘制图形变形的边框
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

        public override bool IsCurrentControlPointNormalizable()
        {
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            // Every handle goes through the corner constraint here, while
            // IsCurrentControlPointNormalizable reports true only for frame corners.
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        public override void DrawShapeDragged(Graphics g)
        {
            if (!_dragShape.IsMoved)
                return;
 	         
            // The copy is disposed when the using block ends; a null copy, from a shape that is
            // not a ShapeGroup, draws nothing.
            using (IShape vDraggedShape=this.CreateShapeCopy(_shape as ShapeGroup))
            {
                if (vDraggedShape != null)
                {
                     if (_dragShape.DragOperation == DragOperation.Move)
                        MoveShape(vDraggedShape);
                     else
                        MoveControlPoint(vDraggedShape, _currentControlPoint);

                    vDraggedShape.Draw(g,_imageSpaceConverter);
                 }
            }
        }
      
        /// <summary>
        /// 复制当前的组合图形。
        /// </summary>
        /// <param name="shape">组合图形形状。</param>
        /// <returns>复制的形状。</returns>
        private IShape CreateShapeCopy(ShapeGroup shape)
        {
            if(shape == null)
                return null;

            ShapeGroup vShapeCopy=new ShapeGroup();
            // Auto update stays suspended while children and box are set and resumes only after
            // BodyBox and PicBox are in place.
            vShapeCopy.SuspendAutoUpdate();

            if (shape.Count > 0)
            {
                foreach (ChildShapeInfo vItem in shape)
                {
                    ChildShapeInfo vItemCopy = new ChildShapeInfo();

                    // 如果图形是特效图形，复制为虚拟的图形。
                    if (SpecialShapeHelper.IsSpecialShape(vItem.Shape))
                    {
                        vItemCopy.Shape = SpecialShapeHelper.CreateDummyShape(vItem.Shape);
                        // The dummy gets the child's rotation copied explicitly.
                        vItemCopy.Rotation = vItem.Rotation;
                    }
                    else
                    {
                        vItemCopy.CopyWithoutEffectResourcesFrom(vItem);
                    }

                    vShapeCopy.AddShape(vItemCopy);
                }
            }

            vShapeCopy.CopyCommonDataFrom(shape);
            vShapeCopy.Rotation = shape.Rotation;
            // Rotation and BodyBox are set after the children are added and the common data is
            // copied.
            vShapeCopy.BodyBox = shape.BodyBox;
            vShapeCopy.PicBox = _picBox;

            vShapeCopy.ResumeAutoUpdate();

            return vShapeCopy;
        }
    }
}
