using System.Collections.Generic;
using valsaVia.Render;
using valsaVia.Interface;
using valsaVia.Editor.Properties;


namespace valsaVia.Editor
{
    /// <summary>
    /// This command is used to modify glow effects for shape
    /// </summary>
    internal class CommandShapeGlow : Command
    {
        private List<IShape> _shapes = null;
        private ISettingBucket _dataNew = null;
        private ISettingBucketMap _dataOldMap = null;
        private ShapeModifyController _modifyController = null;

        /// <summary>
        /// Constructor with specified document
        /// </summary>
        /// <param name="doc"></param>
        public CommandShapeGlow(IPicDocument doc) : base(doc)
        {
            _name = Resources.CommandEffectsGlow_Name;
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
            // For a single shape the old bucket is keyed by that shape, so undo can look it up the
            // same way as in the multi-shape form.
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
            // These references are stored without copying, so the caller must not change them
            // after the command is recorded.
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
            foreach (var shape in _shapes)
            {
                // A group is not given glow itself; the setting goes to each direct child.
                if (shape is ShapeGroup)
                {
                    UpdateGroupShapeWithSettings(shape as ShapeGroup, _dataNew);
                }
                else
                {
                    UpdateSingleShapeWithSettings(shape, _dataNew);
                }
            }

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }

        /// <summary>
        /// Un execute this command
        /// </summary>
        public override void Unexecute()
        {
            if (_shapes == null) { return; }
            foreach (var shape in _shapes)
            {
                if (shape is ShapeGroup)
                {
                    // Group children are restored from the map by child, so the map must hold an
                    // entry for each child that was changed.
                    UpdateGroupShapeWithSettings(shape as ShapeGroup, _dataOldMap);
                }
                else
                {
                    // A shape with no entry in the map gets a null bucket and is left unchanged.
                    ISettingBucket dataOld = _dataOldMap.GetSettingBucket(shape);
                    UpdateSingleShapeWithSettings(shape, dataOld);
                }
            }

            //Update each shape since image location like shadow or mask may be changed
            _modifyController.SetSelectedShapes(_shapes, false);
        }



        private void UpdateSingleShapeWithSettings(IShape shape, ISettingBucket setting)
        {
            // A null setting is skipped silently, so missing old data leaves the glow as it is.
            if (shape == null || setting == null) { return; }
            ShapePropertiesHelper.UpdateShapeGlowSettings(shape, setting);
        }

        private void UpdateGroupShapeWithSettings(ShapeGroup shape, ISettingBucket setting)
        {
            if (shape == null || setting == null) { return; }
            foreach (var childInfo in shape)
            {
                var childShape = childInfo.Shape;
                UpdateSingleShapeWithSettings(childShape, setting);
            }
        }

        private void UpdateGroupShapeWithSettings(ShapeGroup shape, ISettingBucketMap settings)
        {
            if (shape == null || settings == null) { return; }
            foreach (var childInfo in shape)
            {
                var childShape = childInfo.Shape;
                ISettingBucket setting = settings.GetSettingBucket(childShape);
                UpdateSingleShapeWithSettings(childShape, setting);
            }
        }
    }
}
