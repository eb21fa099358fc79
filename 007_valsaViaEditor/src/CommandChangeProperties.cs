using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// Change properties(s) of a/some shape(s) through the view UI.
    /// </summary>
    internal class CommandChangeProperties : Command
    {
        private List<IShape> _shapes = null;

        private ISettingBucket _dataNew;
        private ISettingBucketMap _dataOldMap;

        private ShapeModifyController _modifyController;

        public CommandChangeProperties(IPicDocument doc)
            : base(doc)
        {
            _name = Properties.Resources.CommandChangeProperties_Name;    
        }

        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        // redo
        public override void Execute()
        {
            if (_shapes == null)
            {
                return;
            }

            // The graphics object is needed to measure text for auto-sizing and is disposed after
            // both steps.
            using (Graphics g = _modifyController.CreateGraphicsFromControl())
            {
                // update for simple shape only.
                ShapeTraverse.ProcessShapes(_shapes, 
                    (shape) => { ChangePropertyForSimpleShape(g, shape); }, ChangePropertyForGroupShape);
                // This method is useful when closing one shape, but is not always useful.
                UtilShape.CheckShapesAutoSizeForText(g, _shapes);
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        public override void Unexecute()
        {
            if (_shapes == null)
            {
                return;
            }

            using (Graphics g = _modifyController.CreateGraphicsFromControl())
            {
                // restore for simple shape only.
                ShapeTraverse.ProcessShapes(_shapes,
                    (shape) => { RestorePropertyForSimpleShape(g, shape); }, RestorePropertyForGroupShape);
            }

            CommandHelper.CheckUpdateImageForModifiers(_shapes);
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        // Call it before executing/unexecuting this command.
        // See ChangeConnectorEnd().
        public void SetData(IShape shape, ISettingBucket dataNew, ISettingBucket dataOld)
        {
            _shapes = new List<IShape>();
            _shapes.Add(shape);

            // Settings are cloned so later changes by the caller do not alter redo or undo.
            _dataNew = dataNew.Clone() as ISettingBucket;
            _dataOldMap = new SettingBucketMap();
            _dataOldMap.Add(shape, dataOld.Clone() as ISettingBucket);
        }

        // See ChangeScaleBarProperty().
        public void SetData(IShape shape, ISettingBucket dataNew, ISettingBucketMap dataOldMap)
        {
            _shapes = new List<IShape>();
            _shapes.Add(shape);

            _dataNew = dataNew.Clone() as ISettingBucket;
            _dataOldMap = dataOldMap.Clone() as ISettingBucketMap;
        }

        // See TextService.ChangeSelectedShapesTextProperty().
        public void SetData(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOldMap)
        {
            _shapes = shapes;

            _dataNew = dataNew.Clone() as ISettingBucket;
            _dataOldMap = dataOldMap.Clone() as ISettingBucketMap;
        }

        private void ChangePropertyForSimpleShape(Graphics g, IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // update shape with settings
            ShapePropertiesHelper.UpdateShapeWithSettings(shape, _dataNew);

            // exception: ScaleBar
            if (shape is ShapeScaleBar)
            {
                ScaleBarSettings newSettings = _dataNew.GetDataSettings((int)ShapeSettingsType.ScaleBar) as ScaleBarSettings;
                ScaleBarSettings oldSettings = null;
                
                ISettingBucket dataOld = _dataOldMap.GetSettingBucket(shape);
                if (dataOld != null)
                {
                    oldSettings = dataOld.GetDataSettings((int)ShapeSettingsType.ScaleBar)
                        as ScaleBarSettings;
                }

                // Scale bar text is regenerated only when the unit actually changed; other edits
                // keep the current text.
                if (newSettings != null && oldSettings != null && !UnitHelper.SameUnit(newSettings.UnitID, oldSettings.UnitID))
                {
                    ((ShapeScaleBar)shape).AutoUpdateText();
                }
            }

            // expand size of a shape if its content is changed.
            // 这是由于如下原因而为图元扩展大小：
            // 1. 富文本设置字体，导致宽和高增加；
            // 2. 添加新的文本，需要为图元添加更多空间。
            UtilShape.CheckSimpleShapeAutoSizeForText(g, shape);
        }

        // return true if want to break the loop, or else return false.
        private bool ChangePropertyForGroupShape(IShape shape)
        {
            bool breakLoop = false; 

            // Group-level settings are applied to the group itself and its children are skipped.
            if (shape is ShapeGroup && _dataNew.IsGroupLevel)
            {
                ShapePropertiesHelper.UpdateShapeWithSettings(shape, _dataNew);
                breakLoop = true;  // break
            }

            return breakLoop;
        }

        private void RestorePropertyForSimpleShape(Graphics g, IShape shape)
        {
            if (shape == null)
            {
                return;
            }

            // Every shape the traversal reaches needs an entry in the old map; a missing one
            // passes null to the updater.
            ISettingBucket dataOld = _dataOldMap.GetSettingBucket(shape);

            // update shape with settings
            ShapePropertiesHelper.UpdateShapeWithSettings(shape, dataOld);
            UtilShape.CheckSimpleShapeAutoSizeForText(g, shape);

            // exception: ScaleBar
            // We do not want to restore content of scale bar because its unit may changed
            // by shape size.
            // If you restore text for scale bar, the text will not be the same as you observed.
            if (shape is ShapeScaleBar)
            {
                // Restores the saved text after sizing; a missing text entry leaves the current
                // text.
                BlockText blockTextMap = dataOld.GetDataSettings((int)ShapeSettingsType.BlockText) as BlockText;
                if (blockTextMap != null)
                {
                    shape.BlockText.Text = blockTextMap.Text;
                }
            }
        }

        // return true if want to break the loop, or else return false.
        private bool RestorePropertyForGroupShape(IShape shape)
        {
            if (!(shape is ShapeGroup))
            {
                return false;
            }

            ISettingBucket dataOld = _dataOldMap.GetSettingBucket(shape);
            ShapePropertiesHelper.UpdateShapeWithSettings(shape, dataOld);
            // Always false, so undo always descends into children, even for group-level changes.
            return false;
        }
    }
}
