using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command is used to modify wavy line effects for shape
    /// </summary>
    internal class CommandShapeWavyLine : Command
    {
        private List<IShape> _shapes = null;
        private ISettingBucket _dataNew = null;
        private ISettingBucketMap _dataOldMap = null;
        private ShapeModifyController _modifyController = null;


        /// <summary>
        /// Constructor with specified document
        /// </summary>
        /// <param name="doc"></param>
        public CommandShapeWavyLine(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandEffectsWavyLine_Name;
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
            _dataNew = dataNew;
            _dataOldMap = new SettingBucketMap();
            _dataOldMap.Add(shape, dataOld);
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
            _dataNew = dataNew;
            _dataOldMap = dataOldMap;
        }


        /// <summary>
        /// Execute this command
        /// </summary>
        public override void Execute()
        {
            // Unlike shadow, there is no null check here, so SetData must have been called before
            // execute.
            ShapeTraverse.ProcessShapes(_shapes, ChangeWavyLineSettingsForSimpleShape);
            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            ShapeTraverse.ProcessShapes(_shapes, RestoreWavyLineSettingsForSimpleShape);
            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }



        #region Helper methods

        /// <summary>
        /// Update wavy line setting for shape
        /// </summary>
        /// <param name="shape"></param>
        private void ChangeWavyLineSettingsForSimpleShape(IShape shape)
        {
            if (shape == null) { return; }
            // Every visited shape gets the same wavy line values from the new bucket.
            WavyLineSettings dataSetting = (WavyLineSettings)_dataNew.GetDataSettings((int)ShapeSettingsType.WavyLine);
            shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(dataSetting);
            // The wavy line resource is rebuilt after the copy so the drawn line matches the new
            // settings.
            shape.UpdateWavyLineResource();
        }

        /// <summary>
        /// Restore wavy line setting for shape
        /// </summary>
        /// <param name="shape"></param>
        private void RestoreWavyLineSettingsForSimpleShape(IShape shape)
        {
            if (shape == null) { return; }
            ISettingBucket dataSetting = _dataOldMap.GetSettingBucket(shape);
            // Shapes with no saved settings keep their current wavy line on undo.
            if (dataSetting == null) { return; }
            WavyLineSettings orgDataSetting = (WavyLineSettings)dataSetting.GetDataSettings((int)ShapeSettingsType.WavyLine);
            shape.StyleSettings.EffectSettings.WavyLineSettings.CopyFrom(orgDataSetting);
            shape.UpdateWavyLineResource();
        }

        #endregion
    }
}
