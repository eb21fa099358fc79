/*
 * Changes the font size of each simple shape reached through a shape collection, either by one
 * point or to the next size in the environment's list, clamped to the environment's minimum and
 * maximum, as an undoable command. Init supplies the controller, and SetData supplies the shapes
 * and the operation. Execute records each shape's original size in a dictionary before changing
 * it. Unexecute writes those sizes back and then empties the dictionary, so the saved sizes always
 * belong to the latest redo.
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
    /// Change font size for all selected shapes,
    /// or default font size for creating new shape.
    /// </summary>
    internal class CommandChangeFontSize : Command
    {
        private ShapeModifyController _modifyController;
        private ShapesCollection _shapes = null;
        /// <summary>
        /// Filled during Execute with each shape's size before the change; only the first size seen
        /// for a shape is kept.
        /// </summary>
        private Dictionary<IShape, float> _orgShapeFontSize = null;
        private ChangeFontSizeOperation _operation = (ChangeFontSizeOperation)(-1);
        // font size
        private readonly float _minFontSize;
        private readonly float _maxFontSize;
        private readonly float[] _fontSizeList;

        public CommandChangeFontSize(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandChangeFontSize_Name;

            _orgShapeFontSize = new Dictionary<IShape, float>();

            // font size
            SystemEnv env = SystemEnv.GetInstance();
            
            _minFontSize = env.MinFontSize;
            _maxFontSize = env.MaxFontSize;
            _fontSizeList = env.GetFontSizeList();          
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;  
        }

        public void SetData(ShapesCollection shapes, ChangeFontSizeOperation operation)
        {
            _shapes = shapes;
            _operation = operation;
        }

        // redo
        public override void Execute() 
        {
            if (_shapes == null)
            {
                return;
            }

            // Cleared so that sizes saved by an earlier redo cannot mix with this one.
            _orgShapeFontSize.Clear();

            // change font size for shapes
            ShapeTraverse.ProcessShapes(_shapes, ChangeFontSizeForSimpleShape);

            // redraw shapes, controls
            _modifyController.SetSelectedShapes(_shapes);
        }

        // undo
        public override void Unexecute()
        {
            if (_shapes == null)
            {
                return;
            }

            // change font size for shapes
            ShapeTraverse.ProcessShapes(_shapes, RestoreFontSizeForSimpleShape);

            // redraw shapes, controls
            _modifyController.SetSelectedShapes(_shapes);

            _orgShapeFontSize.Clear();
        }

        private void ChangeFontSizeForSimpleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            if (!_orgShapeFontSize.ContainsKey(shape))
            {
                _orgShapeFontSize.Add(shape, shape.StyleSettings.FontSettings.Size);
            }  

            float newSize = CalcFontSize(shape.StyleSettings.FontSettings.Size, _operation);

            shape.StyleSettings.FontSettings.Size = newSize;
        }

        private void RestoreFontSizeForSimpleShape(IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            if (_orgShapeFontSize.ContainsKey(shape))
            {
                // Shapes that were not recorded during Execute keep their current size.
                shape.StyleSettings.FontSettings.Size = _orgShapeFontSize[shape];
            }
        }

        /// <summary>
        /// Example with Increase and limits 8 to 72: 12 becomes 13, while 72 becomes 73 and is
        /// clamped back to 72. An unknown operation leaves the size unchanged, though it is still
        /// clamped.
        /// </summary>
        private float CalcFontSize(float currentSize, ChangeFontSizeOperation operation)
        {
            float newSize = currentSize;

            switch (operation)
            {
                case ChangeFontSizeOperation.Increase:
                    newSize += 1.0f;
                    break;
                case ChangeFontSizeOperation.Decrease:
                    newSize -= 1.0f;
                    break;
                case ChangeFontSizeOperation.IncreaseToNextStop:
                    newSize = FindNextLargerFont(currentSize);
                    break;
                case ChangeFontSizeOperation.DecreaseToNextStop:
                    newSize = FindNextSmallerFont(currentSize);
                    break;
                default:
                    // dismiss invalid operation
                    break;
            }

            UtilValueRange.ClampFloat(ref newSize, _minFontSize, _maxFontSize);
            return newSize;
        }

        /// <summary>
        /// Takes the first list entry larger than the current size, in list order. Example: with
        /// the list 8, 10, 12, a size of 11 gives 12; a size of 14 finds no larger entry and gives
        /// 24 before clamping.
        /// </summary>
        private float FindNextLargerFont(float currentSize)
        {
            float newSize = currentSize;

            int count = _fontSizeList.Length;
            int i = 0;
            for (; i < count; ++i)
            {
                if (_fontSizeList[i] > currentSize)
                {
                    newSize = _fontSizeList[i];
                    break;
                }
            }

            if (i >= count)
            {
                newSize = currentSize + 10.0f;
            }

            return newSize;
        }

        /// <summary>
        /// Scans from the end and takes the first entry smaller than the current size; if none is
        /// smaller, the size drops by one point. Example: with the list 8, 10, 12, a size of 11
        /// gives 10 and a size of 8 gives 7, which clamping may raise again.
        /// </summary>
        private float FindNextSmallerFont(float currentSize)
        {
            float newSize = currentSize;

            int i = _fontSizeList.Length - 1;
            for (; i >= 0; --i)
            {
                if (_fontSizeList[i] < currentSize)
                {
                    newSize = _fontSizeList[i];
                    break;
                }
            }

            if (i < 0)
            {
                newSize = currentSize - 1.0f;
            }

            return newSize;
        }
    }
}
