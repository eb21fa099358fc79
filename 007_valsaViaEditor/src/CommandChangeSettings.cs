/*
 * Applies one set of shape settings to a single shape and restores another set on undo, as an
 * undoable command. Init supplies the controller, and SetData supplies the shape and both
 * settings. Each direction updates the shape, refits auto-size text using a graphics context from
 * the controller's control, then refreshes the modifier image and selects the shape.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Change properties(s) of a/some shape(s) through the properties UI.
    /// </summary>
    internal class CommandChangeSettings : Command
    {
        // only support one shape
        private IShape _shape = null;
        private ShapeDataSettings _dataOld;
        private ShapeDataSettings _dataNew;

        private ShapeModifyController _modifyController;

        public CommandChangeSettings(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandChangeSettings_Name;
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        // Execute
        public override void Execute()
        {
            if (_shape != null)
            {
                ShapeSettingsUpdater.UpdateShapeWithSettings(_shape, _dataNew);
                // A new font, size or bold resizes an auto-size text shape, as the properties
                // dialog's command (CommandChangeProperties) does.
                using (Graphics g = _modifyController.CreateGraphicsFromControl())
                {
                    UtilShape.CheckShapeAutoSizeForText(g, _shape);
                }
            }

            CommandHelper.CheckUpdateImageForModifier(_shape);
            _modifyController.SetSelectedShape(_shape);
        }

        // Unexecute
        public override void Unexecute()
        {
            if (_shape != null)
            {
                ShapeSettingsUpdater.UpdateShapeWithSettings(_shape, _dataOld);
                // The text is refitted again after restoring, because otherwise the shape would
                // keep the size computed for the new settings.
                using (Graphics g = _modifyController.CreateGraphicsFromControl())
                {
                    UtilShape.CheckShapeAutoSizeForText(g, _shape);
                }
            }

            CommandHelper.CheckUpdateImageForModifier(_shape);
            _modifyController.SetSelectedShape(_shape);
        }

        /// <summary>
        /// Call this before Execute or Unexecute; the new settings are used for redo and the old
        /// settings for undo.
        /// </summary>
        public void SetData(IShape shape, ShapeDataSettings settingsNew, ShapeDataSettings settingsOld)
        {
            _shape = shape;
            _dataNew = settingsNew;
            _dataOld = settingsOld;
        }
    }
}
