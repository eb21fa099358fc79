/*
 * Command that sets the same block text on a list of shapes and can undo it. Execute stores each
 * changed shape's previous BlockText in _shapeData. It changes a top-level shape itself when that
 * shape is updated at group level, and otherwise changes each simple shape reached by traversing
 * it. Unexecute follows the same path and copies the saved text back. Both directions then
 * re-check the auto size of the shapes for their text, and Unexecute also reselects them.
 */
using valsaVia.Editor.Properties;
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace valsaVia.Editor
{
    internal class CommandSetText : Command
    {
        public CommandSetText(IPicDocument doc)
            : base(doc)
        {
            _name = Resources.CommandSetText_Name;
            _shapeData = new Dictionary<IShape, BlockText>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public void SetData(List<IShape> shapes, string text)
        {
            _shapes = shapes;
            _text = text;
        }

        public override void Execute()
        {
            // An empty or missing list makes the command a no-op.
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            // Cleared before each run so a redo backs up the text as it is now.
            _shapeData.Clear();
            foreach (IShape shape in _shapes)
            {
                // A top-level shape that cannot hold block text is skipped entirely, without its
                // children being visited.
                if (CanChangeText(shape) && !_shapeData.ContainsKey(shape))
                {
                    if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                    {
                        BackupAndChangeText(shape, _text);
                    }
                    else
                    {
                        // Traverse the shapes
                        ShapeTraverse.ProcessShape(
                            shape, 
                            (simpleShape) =>
                            {
                                // The duplicate check uses simpleShape, so a shape reached twice
                                // is backed up and changed only once.
                                if (CanChangeText(simpleShape) && !_shapeData.ContainsKey(simpleShape))
                                {
                                    BackupAndChangeText(simpleShape, _text);
                                }
                            });
                    }
                }
            }

            // Update shape size
            UpdateShapeSizeForText(_shapes);
        }

        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0)
            {
                return;
            }

            {
                foreach (IShape shape in _shapes)
                {
                    // The same CanChangeText and group-level checks as in Execute choose the path,
                    // so restore visits the shapes that Execute changed; RestoreText leaves any
                    // shape without a backup alone.
                    if (CanChangeText(shape))
                    {
                        if (ShapeSettingsHelper.ShouldUpdateOnGroupLevel(shape))
                        {
                            RestoreText(shape);
                        }
                        else
                        {
                            // Traverse the shapes
                            ShapeTraverse.ProcessShape(
                                shape,
                                (simpleShape) =>
                                {
                                    RestoreText(simpleShape);
                                });
                        }
                    }
                }
            }

            // Update shape size
            UpdateShapeSizeForText(_shapes);

            _modifyController.SetSelectedShapes(_shapes, false);
        }

        private void UpdateShapeSizeForText(List<IShape> shapes)
        {
            // Check the size of the shapes
            using (Graphics g = _modifyController.CreateGraphicsFromControl())
            {
                // The Graphics comes from the controller's control and is disposed when the using
                // block ends.
                UtilShape.CheckShapesAutoSizeForText(
                    g,
                    _shapes
                    );
            }
        }

        private void BackupAndChangeText(IShape shape, string text)
        {
            BlockText settingsOld = new BlockText();
            settingsOld.CopyFrom(shape.BlockText);
            // The old text is saved before the shape's text is overwritten, and callers check
            // ContainsKey first because Dictionary.Add throws on a duplicate key.
            _shapeData.Add(shape, settingsOld);

            shape.BlockText.Text = _text;
        }

        private bool CanChangeText(IShape shape)
        {
            return shape != null && ShapeTraverseHelper.SupportBlockText(shape);
        }

        private void RestoreText(IShape shape)
        {
            if (shape == null || !_shapeData.ContainsKey(shape))
            {
                return;
            }

            shape.BlockText.CopyFrom(_shapeData[shape]);
        }

        private List<IShape> _shapes;
        private ShapeModifyController _modifyController;
        private Dictionary<IShape, BlockText> _shapeData;
        private string _text;
    }
}
