/*
 * Applies copied formatting to shapes and undoes it from per-shape backups. SetData keeps the
 * shapes and a private copy of the formatting. Execute first captures the current formatting of
 * each formattable simple shape, then paints the stored formatting onto every simple shape that
 * ShapeTraverse.ProcessShapes visits, refreshes modifier images and reselects the shapes.
 * Unexecute paints the captured formatting back onto the shapes that have a backup, then empties
 * the backup.
 */
using valsaVia.Interface;
using valsaVia.Render;
using System;
using System.Collections.Generic;
using System.Linq;

namespace valsaVia.Editor
{
    class CommandPasteFormatting : Command
    {
        List<IShape> _shapes;
        Dictionary<IShape, FormatPainterData> _backup;
        ShapeModifyController _modifyController;
        FormatPainterData _data;

        public CommandPasteFormatting(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandPasteFormatting_Name;

            _data = new FormatPainterData();
            _backup = new Dictionary<IShape, FormatPainterData>();
            _shapes = new List<IShape>();
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        public override void Execute()
        {
            if (_shapes == null) { return; }

            //1, backup data of each shape
            BackupData();

            //2, paint formatting on each shape
            ShapeTraverse.ProcessShapes(
                _shapes,
                delegate(IShape simpleShape)
                {
                    ShapePropertiesHelper.UpdateShapeWithFormatPainterData(simpleShape, _data);
                }
            );

            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            //3, select updated shape
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        public override void Unexecute()
        {
            if (_shapes == null || _shapes.Count <= 0) { return; }

            //1, restore data of each shape
            ShapeTraverse.ProcessShapes(
                _shapes,
                delegate(IShape simpleShape)
                {
                    // Only shapes captured by BackupData are restored; all others are left as they
                    // are.
                    if (_backup.ContainsKey(simpleShape))
                    {
                        ShapePropertiesHelper.UpdateShapeWithFormatPainterData(simpleShape, _backup[simpleShape]);
                    }
                }
            );

            CommandHelper.CheckUpdateImageForModifiers(_shapes);

            //2, select updated shape
            _modifyController.SetSelectedShapes(_shapes, false);
            // Clearing after undo keeps no stale entries, and the next Execute captures the
            // formatting again.
            _backup.Clear();
        }

        public void SetData(List<IShape> shapes, FormatPainterData data)
        {
            _shapes.Clear();
            _shapes.AddRange(shapes);
            // CopyFrom keeps a private copy, so the caller may change its FormatPainterData
            // afterwards without affecting this command.
            _data.CopyFrom(data);
        }
        
        private void BackupData()
        {
            // The backup is rebuilt on every Execute, so a redo captures the formatting as it is
            // just before repainting.
            _backup.Clear();

            ShapeTraverse.ProcessShapes(
                _shapes,
                delegate(IShape simpleShapeHandler)
                {
                    if (simpleShapeHandler != null
                        && ShapeTypeInfo.SupportFormatting(simpleShapeHandler.Type))
                    {
                        FormatPainterData data = new FormatPainterData();
                        ShapePropertiesHelper.GetFormatPainterDataFromShape(simpleShapeHandler, data);
                        // A shape visited twice overwrites its entry; both captures happen before
                        // any painting, so they hold the same values.
                        if (_backup.ContainsKey(simpleShapeHandler))
                        {
                            _backup[simpleShapeHandler] = data;
                        }
                        else
                        {
                            _backup.Add(simpleShapeHandler, data);
                        }
                    }
                }
            );
        }        
    }
}
