/*
 * Changes the z-order of a collection's shapes within the document's active layer, either one step
 * or all the way to the back or front, as an undoable command. Init sets the controller and the
 * option and picks the command's display name; SetData supplies the shapes. Execute builds a list
 * of target indices from the shapes in store order and applies them one by one through the
 * document. Unexecute reapplies the index pairs that the collection reports in its store order.
 * Both directions refresh the modifier images and reselect the shapes.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Change z-order of shape (or selected shapes).
    /// </summary>
    internal class CommandChangeOrder : Command
    {
        private ShapesCollection _shapes = null;
        private ShapeModifyController _modifyController = null;

        // op
        private ReorderShapeOption _option = (ReorderShapeOption)(-1);

        public CommandChangeOrder(IPicDocument doc)
            : base(doc)
        {
            // The name stays empty until Init sets it from the option; an unknown option leaves it
            // empty.
            _name = "";
        }

        public void  Init(ShapeModifyController modifyController, ReorderShapeOption option)
        {
            _modifyController = modifyController;
            _option = option;
            DetermineCommandName();
        }

        // redo
        public override void Execute()
        {
            // With nothing to move an empty list comes back, so Execute still refreshes and
            // reselects.
            List<ShapeIndex> newIndex = DetermineNewIndex();
            if (newIndex == null)
            {
                return;
            }

            // 设置ZOrder
            foreach (ShapeIndex item in newIndex)
            {
                _doc.SetShapeIndex(item.Shape, item.Index);
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        public override void Unexecute()
        {
            // 恢复原来的顺序
            foreach (ShapeIndex item in  _shapes.GetShapesInStoreOrder())
            {
                // Unexecute uses nothing saved by Execute; it relies entirely on the indices the
                // collection holds for its shapes.
                _doc.SetShapeIndex(item.Shape, item.Index);
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes);
        }

        public void SetData(ShapesCollection shapes)
        {
            _shapes = shapes;
        }

        // 当前图像中图元的数量
        // 先得到图像中'指定图元'的索引以及'指定图元'的数量（通常情况下不是全部）
        private List<ShapeIndex> DetermineNewIndex()
        {
            List<ShapeIndex> shapeIndexs = new List<ShapeIndex>();

            // The cases below treat the first entry as the rearmost selected shape and the last
            // entry as the frontmost.
            List<IShape> shapesData = _shapes.GetShapesListInStoreOrder();

            int shapeCount = 0;
            int shapeActiveLayerCount = _doc.ActiveLayerShapeCount;
            int shapeIndex = 0;

            shapeCount = shapesData == null ? 0 : shapesData.Count;
            // With no shapes or an empty active layer the result is an empty list and nothing
            // moves.
            if (shapeCount <= 0 || shapeActiveLayerCount <= 0)
            {
                return shapeIndexs;
            }

            switch (_option)
            {
                case ReorderShapeOption.SendBackward:  // index - 1 (index 0 is drawn first, at the back)
                    shapeIndex = _doc.GetShapeIndex((shapesData)[0]);
                    // Only the first shape is checked: if it already has index 0, no shape moves,
                    // so the group keeps its spacing. Example: indices 2 and 5 become 1 and 4.
                    if (shapeIndex > 0)
                    {
                        for (int i = 0; i < shapeCount; i++)
                        {
                            shapeIndex = _doc.GetShapeIndex((shapesData)[i]);
                            shapeIndexs.Add(new ShapeIndex(shapeIndex - 1, shapesData[i]));
                        }
                    }
                    break;

                case ReorderShapeOption.BringForward:  // index + 1
                    shapeIndex = _doc.GetShapeIndex((shapesData)[shapeCount - 1]);
                    // Mirrors SendBackward: stops if the last shape already sits at the last index
                    // of the active layer. Built from the top shape down, so that moving one shape
                    // up never pushes a neighbour that is moved next.
                    if (shapeIndex < shapeActiveLayerCount - 1)
                    {
                        for (int i = shapeCount - 1; i >= 0; i--)
                        {
                            shapeIndex = _doc.GetShapeIndex((shapesData)[i]);
                            shapeIndexs.Add(new ShapeIndex(shapeIndex + 1, shapesData[i]));
                        }
                    }
                    break;

                case ReorderShapeOption.SendToBack:  // index = 0 (the back)
                    // The shapes take indices 0, 1, 2 and so on in store order, so they end up
                    // together at the back in their previous relative order.
                    for (int i = 0; i < shapeCount; i++)
                    {
                        shapeIndexs.Add(new ShapeIndex(i, shapesData[i]));
                    }
                    break;

                case ReorderShapeOption.BringToFont:  // index = shapeCurLayerCount - 1 (the front)
                    int j = 0;
                    // Filled from the last shape backwards. Example: an active layer of 10 with
                    // three shapes gives indices 9, 8 and 7 to the last, middle and first shape,
                    // so they keep their relative order at the front.
                    for (int i = shapeCount - 1; i >= 0; i--)
                    {
                        shapeIndexs.Add(new ShapeIndex(shapeActiveLayerCount - j - 1, shapesData[i]));
                        ++j;
                    }
                    break;

                default:
                    // dismiss any invalid operation
                    break;
            }

            return shapeIndexs;
        }

        /// <summary>
        /// Picks the resource name shown for this command; Init calls it because the name depends
        /// on the option.
        /// </summary>
        private void DetermineCommandName()
        {
            switch (_option)
            {
                case ReorderShapeOption.BringForward:
                    _name = Properties.Resources.CommandBringForward_Name;
                    break;
                case ReorderShapeOption.BringToFont:
                    _name = Properties.Resources.CommandBringToFront_Name;
                    break;

                case ReorderShapeOption.SendBackward:
                    _name = Properties.Resources.CommandSendBackward_Name;
                    break;
                case ReorderShapeOption.SendToBack:
                    _name = Properties.Resources.CommandSendToBack_Name;
                    break;

                default:
                    // dismiss invalid operation
                    break;
            }
        }
    }
}
