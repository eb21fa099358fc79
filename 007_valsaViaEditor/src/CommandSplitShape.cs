/*
 * Command that replaces one shape in the document with the up to two shapes produced by
 * SplitShapeHelper.SplitShape, and can put the original back. Execute disposes any shapes left
 * from an earlier run, splits again, removes the original while remembering its index and inserts
 * the new shapes at that index. Unexecute deletes the new shapes, reinserts the original at its
 * old index, selects it and disposes the split shapes.
 */
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    /// <summary>
    /// To split a shape into two shapes.
    /// </summary>
    internal class CommandSplitShape : Command
    {
        public CommandSplitShape(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandSplitShape_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(IShape shape, SplitShapeOperation operationData)
        {
            // Undo
            _originalShape = shape;
            _operationData = operationData;
        }

        // Executing
        public override void Execute()
        {
            // Clean up
            CleanUpNewShapes();

            // Each Execute, including a redo, splits afresh into new objects, which is why
            // leftover shapes are disposed just before.
            SplitShapeHelper.SplitShape(_originalShape, _operationData, out _newShape1, out _newShape2);
            // If the split yields no shape, the original stays in the document and Unexecute later
            // finds nothing to undo.
            if (_newShape1 == null && _newShape2 == null)
            {
                return;
            }

            // Remove original shape
            _originalShapeIndex = _doc.GetShapeIndex(_originalShape);
            // The index recorded just before this deletion is where the new shapes, and on undo
            // the original, are inserted.
            _doc.DeleteShape(_originalShape);

            // Add new created shapes
            AddShapes(_newShape1, _newShape2);
        }


        // Unexecute
        public override void Unexecute()
        {
            if (_originalShape == null || (_newShape1 == null && _newShape2 == null))
            {
                return;
            }

            // Delete new created shapes
            _doc.DeleteShape(_newShape1);
            _doc.DeleteShape(_newShape2);

            // Restore original shape
            _doc.AddShapeAt(_originalShape, _originalShapeIndex);

            _modifyController.SetSelectedShape(_originalShape);

            CleanUpNewShapes();
        }

        private void CleanUpNewShapes()
        {
            if (_newShape1 != null)
            {
                _newShape1.Dispose();
                _newShape1 = null;
            }
            if (_newShape2 != null)
            {
                _newShape2.Dispose();
                _newShape2 = null;
            }
        }

        private void AddShapes(IShape shape1, IShape shape2)
        {
            List<IShape> shapes = new List<IShape>();
            if (shape1 != null)
            {
                shapes.Add(shape1);
            }
            if (shape2 != null)
            {
                shapes.Add(shape2);
            }

            int count = shapes.Count;
            // Shapes go in at consecutive positions starting from the original index: with the
            // original at index 3, the first new shape lands at 3 and the second at 4.
            int index = _originalShapeIndex;
            for (int i = 0; i < count; i++)
            {
                _doc.AddShapeAt(shapes[i], index);
                index++;
            }

            // Update shape selection
            _modifyController.SetSelectedShapes(shapes, false);
        }

        private IShape _originalShape;
        /// <summary>
        /// Stays -1 until Execute records the original's position.
        /// </summary>
        private int _originalShapeIndex = -1;

        private ShapeModifyController _modifyController;
        private SplitShapeOperation _operationData;

        // Created shapes
        private ShapeJaggedRectangle _newShape1;
        private ShapeJaggedRectangle _newShape2;
    }
}
