using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command is used to modify round corners effects for shape
    /// </summary>
    internal class CommandShapeRoundCorners : Command
    {
        private List<IShape> _shapes = null;
        private ISettingBucket _dataNew = null;
        private ISettingBucketMap _dataOldMap = null;
        private ShapeModifyController _modifyController = null;


        /// <summary>
        /// Constructor with specified document
        /// </summary>
        /// <param name="doc"></param>
        public CommandShapeRoundCorners(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandEffectsRoundCorners_Name;
        }

        /// <summary>
        /// Init info for this Command 
        /// </summary>
        /// <param name="modifyController"></param>
        public void Init(ShapeModifyController modifyController)
        {
            _modifyController = modifyController;
        }

        /// <summary>
        /// Set command info
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="dataNew"></param>
        /// <param name="dataOld"></param>
        public void SetData(IShape shape, ISettingBucket dataNew, ISettingBucket dataOld)
        {
            _shapes = new List<IShape>();
            _shapes.Add(shape);
            // The settings are cloned, unlike the other effect commands, so later edits by the
            // dialog cannot change what redo or undo applies.
            _dataNew = dataNew.Clone() as ISettingBucket;
            _dataOldMap = new SettingBucketMap();
            _dataOldMap.Add(shape, (dataOld.Clone() as ISettingBucket));
        }

        /// <summary>
        /// Set command info
        /// </summary>
        /// <param name="shapes"></param>
        /// <param name="dataNew"></param>
        /// <param name="dataOldMap"></param>
        public void SetData(List<IShape> shapes, ISettingBucket dataNew, ISettingBucketMap dataOldMap)
        {
            _shapes = shapes;
            _dataNew = (dataNew.Clone() as ISettingBucket);
            // The whole map is cloned so the stored old settings stay fixed after the command is
            // recorded.
            _dataOldMap = (dataOldMap.Clone() as ISettingBucketMap);
        }


        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            // Traversal calls the handler for each simple shape, so groups are handled through
            // their members.
            ShapeTraverse.ProcessShapes(_shapes, ChangeRoundCornersSettingsForSimpleShape);
            
            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            ShapeTraverse.ProcessShapes(_shapes, RestoreRoundCornersSettingsForSimpleShape);
            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }



        #region Helper methods

        /// <summary>
        /// Update round corners setting for shape
        /// </summary>
        /// <param name="shape"></param>
        private void ChangeRoundCornersSettingsForSimpleShape(IShape shape)
        {
            if (shape == null) { return; }
            // The new settings are read once per shape; every shape gets the same round corner
            // values.
            RoundCornersSettings dataSetting = (RoundCornersSettings)_dataNew.GetDataSettings((int)ShapeSettingsType.RoundCorners);
            shape.StyleSettings.EffectSettings.RoundCorners.CopyFrom(dataSetting);
            // Corner points are rebuilt after the copy, or the shape would still draw with the old
            // corners.
            shape.UpdateRoundCornerPoints();
        }

        /// <summary>
        /// Restore round corners setting for shape
        /// </summary>
        /// <param name="shape"></param>
        private void RestoreRoundCornersSettingsForSimpleShape(IShape shape)
        {
            if (shape == null) { return; }
            ISettingBucket dataSetting = _dataOldMap.GetSettingBucket(shape);
            // Shapes with no saved settings keep their current corners on undo.
            if (dataSetting == null) { return; }
            RoundCornersSettings orgDataSetting = (RoundCornersSettings)dataSetting.GetDataSettings((int)ShapeSettingsType.RoundCorners);
            shape.StyleSettings.EffectSettings.RoundCorners.CopyFrom(orgDataSetting);
            shape.UpdateRoundCornerPoints();
        }

        #endregion
    }
}
