/*
 * Flips a set of shapes, and undoes the flip by restoring state saved beforehand rather than by
 * flipping again. SetData stores the shapes and the flip and takes a backup of each shape right
 * away, so it must run before Execute changes anything. Shapes that ShapeTypeInfo.SupportFlip
 * rejects are skipped by flipping, backup and restore alike. In both directions
 * CheckUpdateImageForModifiers then runs over the shapes, and the shapes are selected if Init has
 * supplied a controller.
 */
using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class CommandFlipShape : Command
    {
        List<IShape> _shapes;
        /// <summary>
        /// Backup for each flippable shape, filled by SetData and read on undo.
        /// </summary>
        Dictionary<IShape, ShapeFlipBackupData> _backupData;

        ShapeModifyController _modifyController;
        FlipResult _flip;

        public CommandFlipShape(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandFlipShapes_Name;
            _backupData = new Dictionary<IShape, ShapeFlipBackupData>();
            _shapes = new List<IShape>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public override void Execute()
        {
            if (_shapes == null)
            { 
                return;
            }

            foreach (IShape shape in _shapes)
            {
                if (ShapeTypeInfo.SupportFlip(shape))
                {
                    shape.FlipShape(_flip);
                }
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            if (_modifyController != null)
            {
                _modifyController.SetSelectedShapes(_shapes, false);
            }
        }

        public override void Unexecute()
        {
            if (_shapes == null)
            { 
                return;
            }
            RestoreShapesData();

            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            if (_modifyController != null)
            {
                _modifyController.SetSelectedShapes(_shapes, false);
            }
        }

        public void SetData(List<IShape> shapes, FlipResult flip)
        {
            _flip = flip;

            //1, keep shapes
            _shapes.Clear();
            // The list is copied, so later changes to the caller's list do not change which shapes
            // this command touches.
            _shapes.AddRange(shapes);

            //2, backup data of each shape
            BackupShapesData();
        }

        /// <summary>
        /// The backup is rebuilt from scratch, so only shapes from the latest SetData can be
        /// restored.
        /// </summary>
        private void BackupShapesData()
        {
            //1, clear old backup data
            _backupData.Clear();

            //2, backup data for shapes
            foreach (IShape shape in _shapes)
            {
                // A shape listed twice gets one backup, taken before any flip.
                if (ShapeTypeInfo.SupportFlip(shape)
                    && !_backupData.ContainsKey(shape))
                {
                    ShapeFlipBackupData backup = ShapeFlipBackupDataHelper.GetDataForShape(shape);
                    _backupData.Add(shape, backup);
                }
            }
        }

        private void RestoreShapesData()
        {
            foreach (IShape shape in _shapes)
            {
                if (ShapeTypeInfo.SupportFlip(shape)
                    && _backupData.ContainsKey(shape))
                {
                    ShapeFlipBackupDataHelper.UpdateShape(shape, _backupData[shape]);
                }
            }
        }
    }
}
