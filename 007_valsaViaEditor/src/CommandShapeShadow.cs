using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command is used to modify shadow effects for shape
    /// </summary>
    internal class CommandShapeShadow : Command
    {
        private List<IShape> _shapes = null;
        private ISettingBucket _dataNew = null;
        private ISettingBucketMap _dataOldMap = null;
        private ShapeModifyController _modifyController = null;





        /// <summary>
        /// Constructor with specified document
        /// </summary>
        /// <param name="doc"></param>
        public CommandShapeShadow(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandEffectsShadow_Name;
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
            if (_shapes == null) { return; }
            // Shapes are visited through the traversal, so a group applies the shadow to its
            // members.
            ShapeTraverse.ProcessShapes(_shapes, 
                (shape) =>
                {
                    UpdateSingleShapeWithSettings(shape, _dataNew);
                });

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            if (_shapes == null) { return; }
            ShapeTraverse.ProcessShapes(_shapes, 
                (shape) =>
                {
                    RestoreSingleShapeWithSettings(shape);
                });

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }



        private void RestoreSingleShapeWithSettings(IShape shape)
        {
            if (shape != null)
            {
                // The shadow saved before the change is looked up by shape; shapes not in the map
                // are skipped.
                ISettingBucket removedSetting = _dataOldMap.GetSettingBucket(shape);
                if (removedSetting != null)
                {
                    ShapePropertiesHelper.UpdateShapeShadowSettings(shape, removedSetting);
                }
            }
        }

        private void UpdateSingleShapeWithSettings(IShape shape, ISettingBucket setting)
        {
            if (shape == null || setting == null) { return; }
            ShapePropertiesHelper.UpdateShapeShadowSettings(shape, setting);
        }
    }
}
